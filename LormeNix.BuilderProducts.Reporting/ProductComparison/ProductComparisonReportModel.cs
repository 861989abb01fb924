using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.Reporting.ProductComparison
{
    public sealed class ProductComparisonReportModel
    {
        private readonly IReportLabelBuilder _reportLabelBuilder;
        private readonly IProductConversionService _productConversionService;
        private readonly List<ProductComparisonItem> _productComparisonItems = new List<ProductComparisonItem>();

        private string _regionLabelText;
        private DesignRegion _region;
        private string _materialSpeciesFilter;
        private decimal? _percentDiffThreshold;

        public DesignRegion Region => this._region;
        public string RegionLabelText => this._regionLabelText;
        public string MaterialSpeciesFilter => this._materialSpeciesFilter;
        public decimal? PercentDiffThreshold => this._percentDiffThreshold;
        /// <summary>
        /// Exposes the live list, so its contents change on the next populate call.
        /// </summary>
        public IEnumerable<ProductComparisonItem> ProductComparisonItems => this._productComparisonItems;

        public ProductComparisonReportModel(
            IReportLabelBuilder reportLabelBuilder,
            IProductConversionService productConversionService)
        {
            this._reportLabelBuilder = reportLabelBuilder ?? throw new ArgumentNullException(nameof(reportLabelBuilder));
            this._productConversionService = productConversionService ?? throw new ArgumentNullException(nameof(productConversionService));
        }

        /// <summary>
        /// Refills the model from a request and returns true only when at least one comparison item
        /// was built.
        /// </summary>
        public bool PopulateModelFromRequest(ProductComparisonReportRequestDTO reportRequest)
        {
            if (reportRequest == null)
            {
                throw new ArgumentNullException(nameof(reportRequest));
            }

            // The label is built before any field is set, so a throwing label builder leaves
            // earlier state unchanged.
            this._regionLabelText = this._reportLabelBuilder.CreateRegionLabel(reportRequest.Region);
            this._region = reportRequest.Region;
            this._materialSpeciesFilter = reportRequest.MaterialSpeciesFilter;
            this._percentDiffThreshold = reportRequest.PercentDiffThreshold;

            // Cleared on every call so repeated requests never accumulate items.
            this._productComparisonItems.Clear();
            // A null or empty product list leaves the model empty and returns false.
            if (reportRequest.ProductIds?.Any() == true)
            {
                foreach (var productId in reportRequest.ProductIds)
                {
                    var dualSpecRequest = new DualSpecificationRequestDTO
                    {
                        ProductId = productId,
                        CurrentRegion = reportRequest.Region
                    };

                    var dualSpecification = this._productConversionService.GetDualSpecification(dualSpecRequest);
                    // Products without a dual specification or connector are skipped rather than
                    // reported.
                    if (dualSpecification != null && dualSpecification.Connector != null)
                    {
                        this._productComparisonItems.Add(
                            new ProductComparisonItem(dualSpecification, this._materialSpeciesFilter, reportRequest.Region));
                    }
                }
            }

            return this._productComparisonItems.Any();
        }
    }
}
