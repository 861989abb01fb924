/*
 * Queries a product conversion service, found through discovery, for a conversion, a dual
 * specification or a list of conversion suggestions. All three methods follow the same sequence:
 * reject a null request, resolve the service base URL, obtain a bearer access token, and build a
 * URI from a route plus a query generated from the request. Each then issues a GET and
 * deserialises the JSON body. Each returns null when discovery yields nothing, the token is blank,
 * the response is null or the status is not a success; there is no separate empty-result case.
 * Discovery and token lookups are repeated on every call, and this class caches nothing.
 */
using System;
using Newtonsoft.Json;
using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using System.Collections.Generic;
using System.Net.Http.Headers;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    public sealed class ProductConversionService : IProductConversionService
    {
        private static readonly string _serviceName = "productconversion";
        private static readonly string _serviceVersion = "v1";
        private static readonly string _conversionRoute = "conversion";
        private static readonly string _suggestRoute = "suggest";
        private readonly IDiscoveryService _discoveryService;
        private readonly IWebRequestManager _webRequestManager;
        private readonly IAuthenticationService _authenticationService;

        public ProductConversionService(IDiscoveryService discoveryService, IWebRequestManager webRequestManager, IAuthenticationService authenticationService)
        {
            _discoveryService = discoveryService ?? throw new ArgumentNullException(nameof(discoveryService));
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        /// <summary>
        /// Returns the single ProductConversionDTO parsed from the conversion route, or null on any
        /// failure.
        /// </summary>
        public ProductConversionDTO FindProductConversion(ProductConversionRequestDTO productConversionRequest)
        {
            if (productConversionRequest == null) throw new ArgumentNullException(nameof(productConversionRequest));

            ProductConversionDTO productConversion = null;

            var serviceInformation = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });

            if (serviceInformation != null)
            {
                var accessToken = _authenticationService.GetApiAccessToken();

                if (!string.IsNullOrWhiteSpace(accessToken))
                {
                    var authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    // The query from CreateInputQuery is the only part of the URI that varies with
                    // the request; BaseUrl is joined to the route without a separator.
                    var uri = $"{serviceInformation.BaseUrl}{ _conversionRoute}{_webRequestManager.CreateInputQuery(productConversionRequest)}";

                    var response = _webRequestManager.Get(uri, authorization);

                    if (response?.IsSuccessStatusCode == true)
                    {
                        // Blocks on Result to read the body, then strips surrounding double quotes
                        // before Json.NET parses it.
                        var content = response.Content.ReadAsStringAsync().Result.Trim('"');
                        productConversion = JsonConvert.DeserializeObject<ProductConversionDTO>(content);
                    }
                }
            }

            return productConversion;
        }

        /// <summary>
        /// Uses the same conversion route as FindProductConversion; only the query built from the
        /// dual specification request and the DTO the body is parsed into differ.
        /// </summary>
        public DualSpecificationDTO GetDualSpecification(DualSpecificationRequestDTO dualSpecificationRequest)
        {
            if (dualSpecificationRequest == null) throw new ArgumentNullException(nameof(dualSpecificationRequest));

            DualSpecificationDTO dualSpecification = null;

            var serviceInformation = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });

            if (serviceInformation != null)
            {
                var accessToken = _authenticationService.GetApiAccessToken();

                if (!string.IsNullOrWhiteSpace(accessToken))
                {
                    var authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    var uri = $"{serviceInformation.BaseUrl}{ _conversionRoute}{_webRequestManager.CreateInputQuery(dualSpecificationRequest)}";

                    var response = _webRequestManager.Get(uri, authorization);

                    if (response?.IsSuccessStatusCode == true)
                    {
                        // Uses the same synchronous read and quote trimming as the other methods,
                        // here parsed into a DualSpecificationDTO.
                        var content = response.Content.ReadAsStringAsync().Result.Trim('"');
                        dualSpecification = JsonConvert.DeserializeObject<DualSpecificationDTO>(content);
                    }
                }
            }

            return dualSpecification;
        }

        /// <summary>
        /// Targets the suggest route and parses a JSON array of suggestions. A failure returns
        /// null, not an empty sequence, so callers must check for null before enumerating.
        /// </summary>
        public IEnumerable<ConversionSuggestionDTO> SuggestProductConversions(ConversionSuggestionRequestDTO conversionSuggestionRequest)
        {
            if (conversionSuggestionRequest == null) throw new ArgumentNullException(nameof(conversionSuggestionRequest));

            IEnumerable<ConversionSuggestionDTO> conversionSuggestions = null;

            var serviceInformation = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });

            if (serviceInformation != null)
            {
                var accessToken = _authenticationService.GetApiAccessToken();

                if (!string.IsNullOrWhiteSpace(accessToken))
                {
                    var authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    var uri = $"{serviceInformation.BaseUrl}{ _suggestRoute}{_webRequestManager.CreateInputQuery(conversionSuggestionRequest)}";

                    var response = _webRequestManager.Get(uri, authorization);

                    // A 404 is handled like any other failure here and leaves the result null.
                    if (response?.IsSuccessStatusCode == true)
                    {
                        var content = response.Content.ReadAsStringAsync().Result.Trim('"');
                        conversionSuggestions = JsonConvert.DeserializeObject<IEnumerable<ConversionSuggestionDTO>>(content);
                    }
                }
            }

            return conversionSuggestions;
        }
    }
}
