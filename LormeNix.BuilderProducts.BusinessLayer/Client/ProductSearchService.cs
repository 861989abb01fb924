/*
 * Runs product searches and name suggestions against a remote search service that discovery
 * locates by a fixed name and version. Each call builds a GET address from the discovered base
 * address, a route, and a query string made from the request's public properties. It attaches a
 * bearer token from the authentication service and deserializes a successful JSON body. A missing
 * service, a blank token, or a null or unsuccessful response yields null; a null request throws
 * ArgumentNullException.
 */
using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using Authentication = LormeNix.BuilderProducts.BusinessLayer.Authentication;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    public sealed partial class ProductSearchService : IProductSearchService
    {
        #region Fields and Constants

        /// <summary>
        /// Discovery name and version shared by both operations.
        /// </summary>
        private static readonly string _serviceName = "productsearch";
        private static readonly string _serviceVersion = "v1";
        /// <summary>
        /// Routes are appended to the base address string without a separator.
        /// </summary>
        private static readonly string _searchRoute = "search";
        private static readonly string _suggestRoute = "suggest";

        private readonly IDiscoveryService _discoveryService;
        private readonly IWebRequestManager _webRequestManager;
        private readonly Authentication.IAuthenticationService _authenticationService;
        #endregion

        #region Constructor
        public ProductSearchService(
            IDiscoveryService discoveryService,
            IWebRequestManager webRequestManager,
            Authentication.IAuthenticationService authenticationService)
        {
            _discoveryService = discoveryService ?? throw new ArgumentNullException(nameof(discoveryService));
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }
        #endregion
		
        #region Methods
        public ProductSearchResultDTO PerformProductSearch(ProductSearchRequestDTO productSearchRequest)
        {
            if (productSearchRequest == null)
            {
                throw new ArgumentNullException();
            }

            // Stays null unless every step below succeeds.
            ProductSearchResultDTO searchResult = null;

            var discoveryRequest = new ServiceInfoRequestDTO()
            {
                Name = _serviceName,
                Version = _serviceVersion
            };
            var connectorService = _discoveryService.GetServiceInformation(discoveryRequest);

            if (connectorService != null)
            {
                // A token is requested on every call; a blank one ends the call with null before
                // anything is sent.
                string apiAccessToken = this._authenticationService.GetApiAccessToken();
                if (!string.IsNullOrWhiteSpace(apiAccessToken))
                {
                    var authenticationHeader = new AuthenticationHeaderValue("Bearer", apiAccessToken);
                    // Produces base address + "search" + a query such as ?&name=value&..., with
                    // lowercased property names and enums sent as numbers.
                    var requestUrl = connectorService.BaseUrl?.ToString() + _searchRoute + this._webRequestManager.CreateInputQuery<ProductSearchRequestDTO>(productSearchRequest);
                    // Disposed at the end of the enclosing block, after the body has been read; a
                    // null response is passed over by using without error.
                    using var response = this._webRequestManager.Get(requestUrl, authenticationHeader);
                    if (response?.IsSuccessStatusCode == true)
                    {
                        // Blocks on Result to read the body, then trims surrounding double quotes
                        // before parsing.
                        var searchResultContent = response.Content.ReadAsStringAsync().Result.Trim('\"');
                        searchResult = JsonConvert.DeserializeObject<ProductSearchResultDTO>(searchResultContent);
                    }
                }
            }
            return searchResult;
        }

        /// <summary>
        /// Follows the same steps as PerformProductSearch against the suggest route, parsing the
        /// body as a JSON array of suggestions.
        /// </summary>
        public IEnumerable<ProductSuggestionDTO> SuggestConnectorsByName(ProductSuggestionRequestDTO productSuggestionRequest)
        {
            if (productSuggestionRequest == null)
            {
                throw new ArgumentNullException();
            }

            // Null rather than an empty sequence on any failure, so callers must check for null.
            IEnumerable<ProductSuggestionDTO> suggestResult = null;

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
                    var requestUrl = connectorService.BaseUrl?.ToString() + _suggestRoute + this._webRequestManager.CreateInputQuery<ProductSuggestionRequestDTO>(productSuggestionRequest);
                    using var response = this._webRequestManager.Get(requestUrl, authenticationHeader);
                    if (response?.IsSuccessStatusCode == true)
                    {
                        var searchResultContent = response.Content.ReadAsStringAsync().Result.Trim('\"');
                        suggestResult = JsonConvert.DeserializeObject<IEnumerable<ProductSuggestionDTO>>(searchResultContent);
                    }
                }

            }

            return suggestResult;
        }

        #endregion

    }
}
