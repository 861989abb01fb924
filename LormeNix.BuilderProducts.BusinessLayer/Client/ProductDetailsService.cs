/*
 * Retrieves the details of a product from a discovered service with a bearer token.
 * GetProductDetails resolves the service base URL, fetches an access token, and appends the
 * details route and a query generated from the request. It then sends a GET and parses the JSON
 * body into a ProductDetailsDTO. Null is returned whenever discovery gives no information, the
 * token is blank, the response is null or its status is not a success; only a null request throws.
 */
using System;
using Newtonsoft.Json;
using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using System.Net.Http.Headers;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    public sealed class ProductDetailsService : IProductDetailsService
    {
        private static readonly string _serviceName = "productdetails";
        private static readonly string _serviceVersion = "v1";
        private static readonly string _detailsRoute = "details";
        private readonly IDiscoveryService _discoveryService;
        private readonly IWebRequestManager _webRequestManager;
        private readonly IAuthenticationService _authenticationService;

        public ProductDetailsService(IDiscoveryService discoveryService, IWebRequestManager webRequestManager, IAuthenticationService authenticationService)
        {
            _discoveryService = discoveryService ?? throw new ArgumentNullException(nameof(discoveryService));
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        public ProductDetailsDTO GetProductDetails(ProductDetailsRequestDTO productDetailsRequest)
        {
            if (productDetailsRequest == null) throw new ArgumentNullException();

            ProductDetailsDTO productDetails = null;

            var serviceInformation = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });

            if (serviceInformation != null)
            {
                var accessToken = _authenticationService.GetApiAccessToken();

                if (!string.IsNullOrWhiteSpace(accessToken))
                {
                    // The token goes into the Authorization header with the Bearer scheme.
                    var authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    // BaseUrl and the route are concatenated directly, so a base URL without a
                    // trailing '/' would run straight into the route name.
                    var uri = $"{serviceInformation.BaseUrl}{_detailsRoute}{_webRequestManager.CreateInputQuery(productDetailsRequest)}";

                    var response = _webRequestManager.Get(uri, authorization);

                    if (response?.IsSuccessStatusCode == true)
                    {
                        // The body is read synchronously, and surrounding double quotes are
                        // trimmed so the remaining text is parsed as JSON.
                        var content = response.Content.ReadAsStringAsync().Result.Trim('"');
                        productDetails = JsonConvert.DeserializeObject<ProductDetailsDTO>(content);
                    }
                }
            }

            return productDetails;
        }
    }
}
