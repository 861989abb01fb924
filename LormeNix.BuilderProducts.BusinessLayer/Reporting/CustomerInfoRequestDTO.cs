using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Reporting
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class CustomerInfoRequestDTO
    {
        #region Properties

        /// <summary>
        /// All fields are free text and optional here; none is checked or formatted.
        /// </summary>
        public string CustomerName { get; set; }
        public string ProjectAddress { get; set; }
        public string ContactName { get; set; }
        public string ContactNumber { get; set; }

        #endregion
    }
}
