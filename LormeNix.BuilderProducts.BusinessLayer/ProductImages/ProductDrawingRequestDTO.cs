using System;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductImages
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ProductDrawingRequestDTO
    {
        #region Properties

        /// <summary>
        /// This is the only input, and no validation is done on it here.
        /// </summary>
        public Guid ProductId { get; set; }

        #endregion
    }
}
