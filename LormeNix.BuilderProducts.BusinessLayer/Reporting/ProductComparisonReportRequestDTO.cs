/*
 * Mutable request for a comparison report over several products. It carries the region, an
 * optional material species filter, an optional percent-difference threshold, an optional start
 * page number and customer information.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.Reporting
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ProductComparisonReportRequestDTO
    {
        #region Properties

        public IEnumerable<Guid> ProductIds { get; set; }
        public DesignRegion Region { get; set; }
        public string MaterialSpeciesFilter { get; set; }
        /// <summary>
        /// PercentDiffThreshold and StartPageNumber are nullable, so an unset value is distinct
        /// from zero.
        /// </summary>
        public decimal? PercentDiffThreshold { get; set; }
        public int? StartPageNumber { get; set; }
        public CustomerInfoRequestDTO CustomerInfo { get; set; }

        #endregion
    }
}
