using System;
using System.Diagnostics.CodeAnalysis;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class DualSpecificationRequestDTO
    {
        #region Properties
        /// <summary>
        /// Settable properties with no validation; callers must check ProductId and CurrentRegion
        /// before use.
        /// </summary>
        public Guid ProductId { get; set; }

        public DesignRegion CurrentRegion { get; set; }

        #endregion
    }
}
