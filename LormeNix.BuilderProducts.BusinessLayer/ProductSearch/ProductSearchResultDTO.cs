using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductSearch
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ProductSearchResultDTO
    {
        #region Constructors

        /// <summary>
        /// The page figures are stored as passed. CurrentPage is not checked against TotalPages,
        /// nor the product count against ResultsPerPage.
        /// </summary>
        public ProductSearchResultDTO(int totalPages, int currentPage, int resultsPerPage, IEnumerable<ProductDTO> products)
        {
            TotalPages = totalPages;
            CurrentPage = currentPage;
            ResultsPerPage = resultsPerPage;
            // Products is never null.
            Products = products ?? Enumerable.Empty<ProductDTO>();
        }

        #endregion

        #region Properties

        public int TotalPages { get; }

        public int CurrentPage { get; }

        public int ResultsPerPage { get; }

        public IEnumerable<ProductDTO> Products { get; }

        #endregion
    }
}
