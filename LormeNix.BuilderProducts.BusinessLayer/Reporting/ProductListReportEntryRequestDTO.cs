using System;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Reporting
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ProductListReportEntryRequestDTO
    {
        #region Properties

        public Guid ProductId { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// Null when no price is sent. Quantity has no range check here.
        /// </summary>
        public decimal? Price { get; set; }
        public string Comment { get; set; }

        #endregion
    }
}
