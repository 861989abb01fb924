/*
 * Runs the product search service against the shared test server. It covers paged searches with an
 * empty term, a filter by connector group and a description search. It also covers name
 * suggestions, lookups by name and the list of searchable material categories. Pages are numbered
 * from zero, and the page checks rely on the empty term returning products in a fixed order.
 */
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.MaterialTypes;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.BusinessLayer
{
    public class ProductSearchServiceTests
    {
        private readonly IProductSearchService _service = TestServer.Resolve<IProductSearchService>();

        [Fact]
        public void SearchPagesFeaturedProductsAndFiltersByGroup()
        {
            // Pages start at 0: with two items a page, page 0 holds the first two products and
            // page 1 the next two.
            var first = _service.PerformProductSearch(new ProductSearchRequestDTO { Page = 0, ItemsPerPage = 2, Region = DesignRegion.US, SearchTerm = "" });
            var second = _service.PerformProductSearch(new ProductSearchRequestDTO { Page = 1, ItemsPerPage = 2, Region = DesignRegion.US, SearchTerm = "" });
            Assert.Equal(new[] { "LFH26", "LTG26" }, first.Products.Select(x => x.Name));
            Assert.Equal(new[] { "LFH410", "LGB525" }, second.Products.Select(x => x.Name));
            // The second page reports its own page number and size, and the same total page count
            // as the first page.
            Assert.Equal((1, 2, first.TotalPages), (second.CurrentPage, second.ResultsPerPage, second.TotalPages));
            // Each result carries its competitor reference name, and LFH26 pairs with APX JH26.
            Assert.Equal("APX JH26", first.Products.First().ReferenceName);

            // Page is left at its default of 0, and the glulam group holds a single product.
            var glulam = _service.PerformProductSearch(new ProductSearchRequestDTO { ItemsPerPage = 10, Region = DesignRegion.US, SearchTerm = "", SelectedConnectorGroup = ConnectorGroup.GlulamBeamConnectors });
            Assert.Equal("Glulam Beam Connectors", Assert.Single(glulam.Products).ConnectorGroupName);
        }

        [Fact]
        public void DescriptionSearchSendsTheWholeTerm()
        {
            var request = new ProductSearchRequestDTO { ItemsPerPage = 10, Region = DesignRegion.US, SearchTerm = "deck and fence", SelectedSearchTermType = SearchTermType.Description };
            // The whole phrase deck and fence is sent as one term and matches only LCT5.
            Assert.Equal("LCT5", Assert.Single(_service.PerformProductSearch(request).Products).Name);

            // The same request object is reused, with only the term changed.
            request.SearchTerm = "deck & fence";
            // With an ampersand in place of and, nothing matches.
            Assert.Empty(_service.PerformProductSearch(request).Products);
        }

        [Fact]
        public void SuggestLeavesOutObsoleteAndFindByNameGivesOnlyLormeNixProducts()
        {
            var suggestions = _service.SuggestConnectorsByName(new ProductSuggestionRequestDTO { SearchTerm = "26", MaxResults = 8 });
            // Suggestions are sorted by name and mix a competitor product, flagged false, with
            // LormeNix ones.
            Assert.Equal(new[] { ("APX JH26", false), ("LFH26", true), ("LTG26", true) }, suggestions.Select(x => (x.Name, x.IsLormenixManufactured)));

            // The lookup ignores surrounding spaces and case, and returns the same id as the LFH26
            // suggestion.
            Assert.Equal(suggestions.ElementAt(1).Id, _service.FindConnectorByName(" lfh26 "));
            // LU26 contains 26 and is found by name here, yet it is absent from the suggestions
            // above.
            Assert.NotNull(_service.FindConnectorByName("LU26"));
            // A competitor name gives null, and so does the partial name LFH, so the lookup needs
            // the whole name of a LormeNix product.
            Assert.Null(_service.FindConnectorByName("APX JH26"));
            Assert.Null(_service.FindConnectorByName("LFH"));
        }

        [Fact]
        public void SearchableCategoriesAreThoseOfTheOfferedProducts()
        {
            // Hangers and Straps must be present, while Lumber must not.
            var categories = _service.GetSearchableCategories().Select(x => x.MaterialCategoryType);
            Assert.Contains(MaterialCategoryType.Hangers, categories);
            Assert.Contains(MaterialCategoryType.Straps, categories);
            Assert.DoesNotContain(MaterialCategoryType.Lumber, categories);
        }
    }
}
