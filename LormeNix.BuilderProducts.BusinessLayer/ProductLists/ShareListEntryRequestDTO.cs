using System;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductLists
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ShareListEntryRequestDTO
    {
        #region Properties

        public Guid ProductId { get; set; }
        /// <summary>
        /// No range check; zero or negative quantities pass through unchanged.
        /// </summary>
        public int Quantity { get; set; }

        #endregion
    }
}
