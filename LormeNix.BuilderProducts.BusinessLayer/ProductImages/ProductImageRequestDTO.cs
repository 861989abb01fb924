using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductImages
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ProductImageRequestDTO
    {
        #region Properties

        public bool IncludeAllProductImages { get; set; }
        /// <summary>
        /// Unlike the read-only DTOs, this is not defaulted, so ProductIds can be null when unsent.
        /// </summary>
        public IEnumerable<Guid> ProductIds { get; set; }

        #endregion
    }
}
