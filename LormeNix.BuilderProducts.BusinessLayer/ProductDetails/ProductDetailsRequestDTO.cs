using System;
using System.Diagnostics.CodeAnalysis;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductDetails
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ProductDetailsRequestDTO
    {
        #region Properties

        /// <summary>
        /// Mutable request shape with no validation; the consumer must check ProductId and
        /// DesignRegion.
        /// </summary>
        public Guid ProductId { get; set; }
        public DesignRegion DesignRegion { get; set; }

        #endregion
    }
}
