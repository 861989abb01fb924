using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductSearch
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ProductSuggestionRequestDTO
    {
        #region Properties

        public string SearchTerm { get; set; }
        /// <summary>
        /// Null means no limit was sent; no default is applied here.
        /// </summary>
        public int? MaxResults { get; set; }
        public bool IncludeObsolete { get; set; }

        #endregion
    }
}
