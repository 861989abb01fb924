/*
 * Collects what the installation report needs for a single product: region and species filter
 * labels, the product's details, all of its images, and its schedule items filtered by material
 * species. PopulateModelFromRequest fills the fields behind the properties and reports whether an
 * installation item could be built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;

namespace LormeNix.BuilderProducts.Reporting.ProductInstallation
{
    public sealed class ProductInstallationReportModel
    {
        private readonly IReportItemBuilder _reportItemBuilder;
        private readonly IReportLabelBuilder _reportLabelBuilder;
        private readonly IProductDetailsService _productDetailsService;
        private readonly IProductImageService _productImageService;

        private ProductInstallationItem _productInstallationItem;
        private string _region;
        private string _speciesFilterLabel;

        public ProductInstallationReportModel(IReportItemBuilder reportItemBuilder, IReportLabelBuilder reportLabelBuilder, IProductDetailsService productDetailsService, IProductImageService productImageService)
        {
            _reportItemBuilder = reportItemBuilder ?? throw new ArgumentNullException(nameof(reportItemBuilder));
            _reportLabelBuilder = reportLabelBuilder ?? throw new ArgumentNullException(nameof(reportLabelBuilder));
            _productDetailsService = productDetailsService ?? throw new ArgumentNullException(nameof(productDetailsService));
            _productImageService = productImageService ?? throw new ArgumentNullException(nameof(productImageService));
        }

        public string Region => _region;
        public string SpeciesFilterLabel => _speciesFilterLabel;
        public ProductInstallationItem ProductInstallationItem => _productInstallationItem;

        public bool PopulateModelFromRequest(ProductInstallationReportRequestDTO reportRequest)
        {
            if (reportRequest == null)
                throw new ArgumentNullException(nameof(reportRequest));

            // The item is cleared first, so a failed call never leaves the item from an earlier
            // request. The region and species labels are still replaced even when the call then
            // fails.
            _productInstallationItem = null;

            _region = _reportLabelBuilder.CreateRegionLabel(reportRequest.Region);
            _speciesFilterLabel = _reportLabelBuilder.CreateSpeciesFilterLabel(reportRequest.MaterialSpeciesFilter);

            var productDetailsRequest = new ProductDetailsRequestDTO
            {
                ProductId = reportRequest.ProductId,
                DesignRegion = reportRequest.Region
            };
            var productDetailsResult = _productDetailsService.GetProductDetails(productDetailsRequest);
            // Without details, no images or schedules are fetched and the method returns false.
            if (productDetailsResult != null)
            {
                // Every image of the product is requested here, not just one as in the images
                // report.
                var productImagesRequestDTO = new ProductImageRequestDTO
                {
                    ProductIds = new List<Guid> { reportRequest.ProductId },
                    IncludeAllProductImages = true
                };
                var productImagesResult = _productImageService.GetProductImages(productImagesRequestDTO);

                // The species filter is passed through here, whereas the images report passes
                // null.
                var productscheduleItems = _reportItemBuilder.GetProductSchedules(reportRequest.ProductId, reportRequest.Region, reportRequest.MaterialSpeciesFilter);
                if (productscheduleItems != null)
                {
                    // A null image result becomes an empty sequence, so missing images don't block
                    // the item; only missing details or schedules do.
                    _productInstallationItem = new ProductInstallationItem(productDetailsResult, productImagesResult ?? Enumerable.Empty<ProductImageDTO>(), productscheduleItems);
                }
            }

            return _productInstallationItem != null;
        }
    }
}
