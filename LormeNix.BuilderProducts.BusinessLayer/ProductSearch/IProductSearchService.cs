/*
 * Contract for product search, looking up a connector Guid by name, suggesting names, and listing
 * the searchable categories.
 */
using System;
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductSearch
{
    public interface IProductSearchService
    {
		ProductSearchResultDTO PerformProductSearch(ProductSearchRequestDTO productSearchRequest);

		Guid? FindConnectorByName(string searchValue);

		IEnumerable<ProductSuggestionDTO> SuggestConnectorsByName(ProductSuggestionRequestDTO productSuggestionInputDTO);

		IEnumerable<ProductSearchCategoryDTO> GetSearchableCategories();
    }
}
