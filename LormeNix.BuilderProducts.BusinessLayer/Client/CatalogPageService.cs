using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using LormeNix.BuilderProducts.BusinessLayer.Catalog;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    /// <summary>
    /// Catalog Page Service class.
    /// </summary>
    public sealed class CatalogPageService : ICatalogPageService
    {
        /// <summary>
        /// Constructor for the catalog page service client.
        /// </summary>
        /// <param name="discoveryService">Discovery service object.</param>
        /// <param name="webRequestManager">Web Request Manager object.</param>
        /// <param name="authenticationService">Authentication Service object.</param>
        public CatalogPageService(IDiscoveryService discoveryService, IWebRequestManager webRequestManager, IAuthenticationService authenticationService)
        {
            // Each dependency is checked here, so GetCatalogPages never tests these fields for
            // null.
            _discoveryService = discoveryService ?? throw new ArgumentNullException(nameof(discoveryService));
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        #region ICatalogPageService Interface Implementation

        /// <summary>
        /// Get the catalog pages for the specified catalog page request. 
        /// </summary>
        /// <param name="catalogPageRequest">Catalog page request object.</param>
        /// <returns>A collection of catalog pages that matches the catalog page request, null if not found.</returns>
        public IEnumerable<CatalogPageDTO> GetCatalogPages(CatalogPageRequestDTO catalogPageRequest)
        {
            if (catalogPageRequest == null)
            {
                throw new ArgumentNullException();
            }

            // Default the results.
            IEnumerable<CatalogPageDTO> results = null;

            // Information for the built products product information services.
            ServiceDTO serviceInfo = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });
            // Null results mean the call failed (no service, no token, or an error status), while
            // an empty sequence means nothing was found.
            if (serviceInfo != null)
            {
                // Get the API Access token.
                string apiAccessToken = _authenticationService.GetApiAccessToken();
                // Without a token, no request is sent and null is returned.
                if (!string.IsNullOrWhiteSpace(apiAccessToken))
                {
                    // Set the authentication header.
                    AuthenticationHeaderValue authenticationHeader = new AuthenticationHeaderValue("Bearer", apiAccessToken);

                    // Create the request URL.
                    string requestUrl = serviceInfo.BaseUrl?.ToString() + _catalogPagesRoute + _webRequestManager.CreateInputQuery(catalogPageRequest);

                    // Execute the GET web request.
                    var response = _webRequestManager.Get(requestUrl, authenticationHeader);
                    // A null response or a status other than success or 404 leaves results null.
                    if (response?.IsSuccessStatusCode == true)
                    {
                        // De-serialize the results.
                        string contentResults = response.Content.ReadAsStringAsync().Result.Trim('"');
                        // A body of "null" deserializes to null and is turned into an empty
                        // sequence, so success never returns null.
                        results = JsonConvert.DeserializeObject<IEnumerable<CatalogPageDTO>>(contentResults) ?? Enumerable.Empty<CatalogPageDTO>();
                    }
                    else if (response?.StatusCode == HttpStatusCode.NotFound)
                    {
                        // 404 is mapped to empty rather than null, so callers can tell "no pages"
                        // from a failed call.
                        results = Enumerable.Empty<CatalogPageDTO>();
                    }
                }
            }

            // Return the results.
            return results;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// URL is BaseUrl + "catalogpages" + query string with no separator inserted, so BaseUrl
        /// must end with "/".
        /// </summary>
        private static readonly string _serviceName = "catalogpages";
        private static readonly string _serviceVersion = "v1";
        private static readonly string _catalogPagesRoute = "catalogpages";

        private readonly IDiscoveryService _discoveryService;
        private readonly IWebRequestManager _webRequestManager;
        private readonly IAuthenticationService _authenticationService;

        #endregion
    }
}
