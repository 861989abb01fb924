using System;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Reporting
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ProductImagesReportEntryRequestDTO
    {
        #region Properties

        /// <summary>
        /// Both ProductId and Quantity are nullable, so an entry may carry only a Name.
        /// </summary>
        public Guid? ProductId { get; set; }
        public string Name { get; set; }
        public int? Quantity { get; set; }

        #endregion
    }
}
