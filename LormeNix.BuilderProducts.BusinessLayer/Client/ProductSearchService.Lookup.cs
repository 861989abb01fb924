using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    public sealed partial class ProductSearchService
    {
        #region Fields and Constants

        private static readonly string _categoriesRoute = "categories";
        #endregion

        #region Methods
        /// <summary>
        /// Resolves a connector name to its id. Returns null for blank input, for a failed
        /// suggestion call, or when no exact match is found.
        /// </summary>
        public Guid? FindConnectorByName(string searchValue)
        {
            if (string.IsNullOrWhiteSpace(searchValue))
            {
                return null;
            }

            // Obsolete products are included so that their names still resolve.
            var suggestions = SuggestConnectorsByName(new ProductSuggestionRequestDTO()
            {
                SearchTerm = searchValue.Trim(),
                MaxResults = 50,
                IncludeObsolete = true
            });

            // Only the first 50 suggestions are searched. An exact, case-insensitive name match on
            // a product whose IsLormenixManufactured flag is set is required; the first such match
            // wins.
            return suggestions?.FirstOrDefault(x => x.IsLormenixManufactured && string.Equals(x.Name, searchValue.Trim(), StringComparison.OrdinalIgnoreCase))?.Id;
        }

        /// <summary>
        /// Returns null if discovery, the token or the request fails.
        /// </summary>
        public IEnumerable<ProductSearchCategoryDTO> GetSearchableCategories()
        {
            IEnumerable<ProductSearchCategoryDTO> categories = null;

            var discoveryRequest = new ServiceInfoRequestDTO()
            {
                Name = _serviceName,
                Version = _serviceVersion
            };
            var connectorService = _discoveryService.GetServiceInformation(discoveryRequest);

            if (connectorService != null)
            {
                string apiAccessToken = this._authenticationService.GetApiAccessToken();
                if (!string.IsNullOrWhiteSpace(apiAccessToken))
                {
                    var authenticationHeader = new AuthenticationHeaderValue("Bearer", apiAccessToken);
                    // This route takes no query string.
                    var requestUrl = connectorService.BaseUrl?.ToString() + _categoriesRoute;
                    var response = this._webRequestManager.Get(requestUrl, authenticationHeader);
                    if (response?.IsSuccessStatusCode == true)
                    {
                        var categoriesContent = response.Content.ReadAsStringAsync().Result.Trim('\"');
                        categories = JsonConvert.DeserializeObject<IEnumerable<ProductSearchCategoryDTO>>(categoriesContent);
                    }
                }
            }

            return categories;
        }

        #endregion
    }
}
