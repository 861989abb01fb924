/*
 * Builds the data for a two-product similarity report from a request. PopulateModelFromRequest
 * clears earlier results and sets the region and species labels. When the request holds exactly
 * two distinct product ids, it fetches images in one batch and fetches details and schedules per
 * product. The items are kept only if both products yield details and schedules, so
 * ProductDetailsItems ends up with exactly two items or none, and the return value says which.
 * ProductSimilarityReport reads Region and ProductDetailsItems after this call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;

namespace LormeNix.BuilderProducts.Reporting.ProductSimilarity
{
    public sealed class ProductSimilarityReportModel
    {
        private static readonly int _requiredProductCount = 2;
        
        private readonly IReportLabelBuilder _reportLabelBuilder;
        private readonly IProductImageService _productImageService;
        private readonly IProductDetailsService _productDetailsService;
        private readonly IReportItemBuilder _reportItemBuilder;
        
        private string _speciesFilterLabel;

        private string _region;

        /// <summary>
        /// Reused across calls and cleared at the start of each PopulateModelFromRequest, so
        /// results from different requests never mix.
        /// </summary>
        private readonly List<ProductDetailsItem> _productDetailsItems = new List<ProductDetailsItem>();
        
        public ProductSimilarityReportModel(IReportLabelBuilder reportLabelBuilder, IProductImageService productImageService, IProductDetailsService productDetailsService, IReportItemBuilder reportItemBuilder)
        {
            _reportLabelBuilder = reportLabelBuilder ?? throw new ArgumentNullException(nameof(reportLabelBuilder));
            _productImageService = productImageService ?? throw new ArgumentNullException(nameof(productImageService));
            _productDetailsService = productDetailsService ?? throw new ArgumentNullException(nameof(productDetailsService));
            _reportItemBuilder = reportItemBuilder ?? throw new ArgumentNullException(nameof(reportItemBuilder));
        }

        public string Region => _region;

        public string SpeciesFilterLabel => _speciesFilterLabel;

        public IEnumerable<ProductDetailsItem> ProductDetailsItems => _productDetailsItems;

        public bool PopulateModelFromRequest(ProductSimilarityReportRequestDTO reportRequest)
        {
            if (reportRequest is null)
            {
                throw new ArgumentNullException(nameof(reportRequest));
            }

            _productDetailsItems.Clear();
            // The labels are set before the product count check, so Region and SpeciesFilterLabel
            // are filled even when no items result.
            _region = _reportLabelBuilder.CreateRegionLabel(reportRequest.Region);
            _speciesFilterLabel = _reportLabelBuilder.CreateSpeciesFilterLabel(reportRequest.MaterialSpeciesFilter);

            // Guid's are value types so we wont get a null reference exception from distinct. Ok to check count.
            var products = reportRequest.ProductIds?.Distinct() ?? Enumerable.Empty<Guid>();

            // Example: ids [A, A, B] reduce to {A, B} and proceed; [A, A] or [A, B, C] skip all
            // lookups, leave the list empty and return false.
            if (products.Count() == _requiredProductCount)
            {
                var reportDetails = new List<ProductDetailsItem>();
                var productImageRequest = new ProductImageRequestDTO
                {
                    ProductIds = products,
                    IncludeAllProductImages = false
                };

                // ToDictionary throws if the image service returns two entries with the same
                // ProductId. A null result leaves productImages null, and every item then gets an
                // empty image URI.
                var productImages = _productImageService.GetProductImages(productImageRequest)?.ToDictionary(x => x.ProductId);
                // Dictionary values are all reference types so we can return and check for null
                var index = 0; 

                foreach (var productId in products)
                {
                    var productDetailsRequest = new ProductDetailsRequestDTO()
                    {
                        ProductId = productId,
                        DesignRegion = reportRequest.Region
                    };

                    // A product with no details, or with no schedules, is skipped rather than
                    // failing the whole call.
                    var productDetails = _productDetailsService.GetProductDetails(productDetailsRequest);

                    if (productDetails != null)
                    {
                        var productSchedules = _reportItemBuilder.GetProductSchedules(productId, reportRequest.Region, reportRequest.MaterialSpeciesFilter);

                        if (productSchedules != null)
                        {
                            var imageUri = string.Empty;

                            if (productImages != null && productImages.TryGetValue(productId, out var productImageDTO))
                            {
                                // A product missing from the image results keeps the empty URI set
                                // just above.
                                imageUri = productImageDTO.MediumUri.AbsoluteUri;
                            }

                            // index advances only when an item is added, so when both products
                            // succeed they get 0 and 1 in request order.
                            reportDetails.Add(new ProductDetailsItem(productDetails, imageUri, productSchedules, index++));
                        }
                    }
                }

                // All or nothing: if one product was skipped, reportDetails holds one item and
                // nothing is added. Callers can therefore take the first two items by position
                // whenever any exist.
                _productDetailsItems.AddRange(reportDetails.Count == _requiredProductCount ? reportDetails : Enumerable.Empty<ProductDetailsItem>());
            }

            // True means exactly two items are present; false means none are.
            return _productDetailsItems.Any();
        }
    }
}
