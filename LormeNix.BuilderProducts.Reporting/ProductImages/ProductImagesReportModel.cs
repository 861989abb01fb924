/*
 * Turns a product images report request into entry items for the report. Entries without an id are
 * first resolved by name, and any unresolved name stops the build and is listed in InvalidNames.
 * Resolved entries are merged per product with their quantities combined. Each product then needs
 * details, one image and schedule items, and it is dropped if any of these lookups returns
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;

namespace LormeNix.BuilderProducts.Reporting.ProductImages
{
    public sealed class ProductImagesReportModel
    {
        /// <summary>
        /// Any quantity below 1 in a product's entries makes that product's quantity null, and
        /// totals above 9999 are capped at 9999.
        /// </summary>
        private static readonly int _minimumImagesEntryQuantity = 1;
        private static readonly int _maximumImagesEntryQuantity = 9999;

        private readonly IReportItemBuilder _reportItemBuilder;
        private readonly IReportLabelBuilder _reportLabelBuilder;
        private readonly IProductImageService _productImageService;
        private readonly IProductDetailsService _productDetailsService;
        private readonly IProductSearchService _productSearchService;

        private string _region;
        private readonly List<ProductImagesEntryItem> _productImagesEntryItems = new List<ProductImagesEntryItem>();
        private readonly List<string> _invalidNames = new List<string>();
        
        public ProductImagesReportModel(IReportItemBuilder reportItemBuilder, IReportLabelBuilder reportLabelBuilder, IProductImageService productImageService, IProductDetailsService productDetailsService, IProductSearchService productSearchService)
        {
            _reportItemBuilder = reportItemBuilder ?? throw new ArgumentNullException(nameof(reportItemBuilder));
            _reportLabelBuilder = reportLabelBuilder ?? throw new ArgumentNullException(nameof(reportLabelBuilder));
            _productImageService = productImageService ?? throw new ArgumentNullException(nameof(productImageService));
            _productDetailsService = productDetailsService ?? throw new ArgumentNullException(nameof(productDetailsService));
            _productSearchService = productSearchService ?? throw new ArgumentNullException(nameof(productSearchService));
        }

        public string Region => _region;
        public IEnumerable<ProductImagesEntryItem> ProductImagesEntryItems => _productImagesEntryItems;
        public IEnumerable<string> InvalidNames => _invalidNames;

        public bool PopulateModelFromRequest(ProductImagesReportRequestDTO reportRequest)
        {
            if (reportRequest == null)
                throw new ArgumentNullException(nameof(reportRequest));

            _region = _reportLabelBuilder.CreateRegionLabel(reportRequest.Region);
            // Earlier results are cleared so that repeated calls don't pile up items or names.
            _productImagesEntryItems.Clear();
            _invalidNames.Clear();

            if (reportRequest.ProductImageEntries?.Any() == true)
            {
                foreach (var entry in reportRequest.ProductImageEntries.Where(x => !x.ProductId.HasValue))
                {
                    // The resolved id is written back onto the request entry, and that is what
                    // lets the grouping below include it.
                    if (!string.IsNullOrWhiteSpace(entry.Name))
                        entry.ProductId = _productSearchService.FindConnectorByName(entry.Name);

                    if (!entry.ProductId.HasValue)
                        _invalidNames.Add(entry.Name ?? string.Empty);
                }

                if (!_invalidNames.Any())
                {
                    // Entries for the same product are merged: two entries with quantities 2 and 3
                    // for one id become one item with quantity 5.
                    foreach (var imagesEntryRequest in reportRequest.ProductImageEntries.Where(x => x.ProductId.HasValue).GroupBy(x => x.ProductId.Value).Select(x => new { Id = x.Key, Quantity = ClampImagesEntryRequestDTOQuantities(x) }))
                    {
                        var details = _productDetailsService.GetProductDetails(new ProductDetailsRequestDTO { ProductId = imagesEntryRequest.Id, DesignRegion = reportRequest.Region });
                        if (details != null)
                        {
                            var productImagesResult = _productImageService.GetProductImages(new ProductImageRequestDTO { ProductIds = new List<Guid> { imagesEntryRequest.Id }, IncludeAllProductImages = false });
                            // SingleOrDefault throws if the service returns more than one image
                            // for the id.
                            var productImage = productImagesResult?.SingleOrDefault();
                            if (productImage != null)
                            {
                                var productScheduleItems = _reportItemBuilder.GetProductSchedules(imagesEntryRequest.Id, reportRequest.Region, null);
                                if (productScheduleItems != null)
                                {
                                    _productImagesEntryItems.Add(new ProductImagesEntryItem(details, productImage, productScheduleItems, imagesEntryRequest.Quantity));
                                }
                            }
                        }
                    }
                }
            }

            // The result is true only when at least one item was built and every name was
            // resolved. Products skipped by failed lookups don't make it false on their own.
            return _productImagesEntryItems.Any() && !_invalidNames.Any();
        }

        private int? ClampImagesEntryRequestDTOQuantities(IEnumerable<ProductImagesReportEntryRequestDTO> requestDTOs)
        {
            int? result = null;

            // A null quantity fails the lifted >= comparison, so 2 and null give null, as does 0.
            // Quantities of 6000 and 5000 sum to 11000, which is clamped to 9999.
            if (requestDTOs.All(x => x.Quantity >= _minimumImagesEntryQuantity))
                result = Math.Min(requestDTOs.Sum(x => x.Quantity.Value), _maximumImagesEntryQuantity);

            return result;
        }
    }
}
