/*
 * Mutable request for an images report built from a sequence of entries, each with an optional
 * product id, name and quantity. It also carries the region, an optional start page number and
 * customer information.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.Reporting
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ProductImagesReportRequestDTO
    {
        #region Properties

        /// <summary>
        /// ProductImageEntries has no default value, so it stays null unless assigned.
        /// </summary>
        public IEnumerable<ProductImagesReportEntryRequestDTO> ProductImageEntries { get; set; }
        public DesignRegion Region { get; set; }
        public int? StartPageNumber { get; set; }
        public CustomerInfoRequestDTO CustomerInfo { get; set; }

        #endregion
    }
}
