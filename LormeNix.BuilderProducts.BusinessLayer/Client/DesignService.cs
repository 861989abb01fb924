using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using LormeNix.BuilderProducts.BusinessLayer.Design;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    /// <summary>
    /// Design Service class.
    /// </summary>
    public sealed class DesignService : IDesignService
    {
        /// <summary>
        /// These names are public and static, so other code can read them. Request URL is BaseUrl +
        /// "design/" + route + query string, and BaseUrl must end with "/".
        /// </summary>
        public static readonly string _serviceName = "design";
        public static readonly string _serviceVersion = "v1";
        public static readonly string _designController = "design";
        public static readonly string _findAnchorBoltsRoute = "findanchorbolts";
        public static readonly string _findEmbeddedAnchorsRoute = "findembeddedanchors";
        public static readonly string _findEpoxiesRoute = "findepoxies";
        public static readonly string _findFoundationStrapsRoute = "findfoundationstraps";
        public static readonly string _findHangersRoute = "findhangers";
        public static readonly string _findHoldownsRoute = "findholdowns";
        public static readonly string _findMechanicalAnchorsRoute = "findmechanicalanchors";
        public static readonly string _findShearConnectorsRoute = "findshearconnectors";
        public static readonly string _findSheathingRoute = "findsheathing";
        public static readonly string _findStrapsRoute = "findstraps";
        public static readonly string _findToenailedFastenersRoute = "findtoenailedfasteners";

        /// <summary>
        /// Design Service constructor.
        /// </summary>
        /// <param name="discoveryService">Discovery Service object.</param>
        /// <param name="webRequestManager">Web Request Manager object.</param>
        /// <param name="authenticationService">Authentication Service object.</param>
        public DesignService(IDiscoveryService discoveryService, IWebRequestManager webRequestManager, IAuthenticationService authenticationService)
        {
            // Each dependency is checked here, so ExecuteWebRequest never tests these fields for
            // null.
            _discoveryService = discoveryService ?? throw new ArgumentNullException(nameof(discoveryService));
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        #region IDesignService Interface Implementation

        /// <summary>
        /// Find anchor bolts that meet the specified design criteria.
        /// </summary>
        /// <param name="requestDTO">Search request data transfer object.</param>
        /// <returns>A list of anchor bolts that meet the design criteria, otherwise null.</returns>
        public IEnumerable<AnchorBoltDesignDTO> FindAnchorBolts(AnchorBoltDesignRequestDTO requestDTO)
        {
            // The null check comes first because CreateInputQuery is called with requestDTO right
            // after. A DTO whose query comes back empty makes ExecuteWebRequest throw instead of
            // sending a request.
            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Build the input query string.
            string inputQuery = _webRequestManager.CreateInputQuery(requestDTO);

            // Execute the web request.
            return ExecuteWebRequest<AnchorBoltDesignDTO>(_findAnchorBoltsRoute, inputQuery);
        }

        /// <summary>
        /// Find embedded anchors that meet the specified design criteria.
        /// </summary>
        /// <param name="requestDTO">Search request data transfer object.</param>
        /// <returns>A list of embedded anchors that meet the design criteria, otherwise null.</returns>
        public IEnumerable<EmbeddedAnchorDesignDTO> FindEmbeddedAnchors(EmbeddedAnchorDesignRequestDTO requestDTO)
        {
            // Same pattern as FindAnchorBolts; only the DTO types and route differ.
            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Build the input query string.
            string inputQuery = _webRequestManager.CreateInputQuery(requestDTO);

            // Execute the web request.
            return ExecuteWebRequest<EmbeddedAnchorDesignDTO>(_findEmbeddedAnchorsRoute, inputQuery);
        }

        /// <summary>
        /// Find epoxies that meet the specified design criteria.
        /// </summary>
        /// <param name="requestDTO">Search request data transfer object.</param>
        /// <returns>A list of epoxies that meet the design criteria, otherwise null.</returns>
        public IEnumerable<EpoxyDesignDTO> FindEpoxies(EpoxyDesignRequestDTO requestDTO)
        {
            // Same pattern as FindAnchorBolts; only the DTO types and route differ.
            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Build the input query string.
            string inputQuery = _webRequestManager.CreateInputQuery(requestDTO);

            // Execute the web request.
            return ExecuteWebRequest<EpoxyDesignDTO>(_findEpoxiesRoute, inputQuery);
        }

        /// <summary>
        /// Find foundation straps that meet the specified design criteria.
        /// </summary>
        /// <param name="requestDTO">Search request data transfer object.</param>
        /// <returns>A list of foundation straps that meet the design criteria, otherwise null.</returns>
        public IEnumerable<FoundationStrapDesignDTO> FindFoundationStraps(FoundationStrapDesignRequestDTO requestDTO)
        {
            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Build the input query string.
            string inputQuery = _webRequestManager.CreateInputQuery(requestDTO);

            // Execute the web request.
            return ExecuteWebRequest<FoundationStrapDesignDTO>(_findFoundationStrapsRoute, inputQuery);
        }

        /// <summary>
        /// Find hangers that meet the specified design criteria.
        /// </summary>
        /// <param name="requestDTO">Search request data transfer object.</param>
        /// <returns>A list of hangers that meet the design criteria, otherwise null.</returns>
        public IEnumerable<HangerDesignDTO> FindHangers(HangerDesignRequestDTO requestDTO)
        {
            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Build the input query string.
            string inputQuery = _webRequestManager.CreateInputQuery(requestDTO);

            // Execute the web request.
            return ExecuteWebRequest<HangerDesignDTO>(_findHangersRoute, inputQuery);
        }

        /// <summary>
        /// Find holdowns that meet the specified design criteria.
        /// </summary>
        /// <param name="requestDTO">Search request data transfer object.</param>
        /// <returns>A list of holdowns that meet the design criteria, otherwise null.</returns>
        public IEnumerable<HoldownDesignDTO> FindHoldowns(HoldownDesignRequestDTO requestDTO)
        {
            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Build the input query string.
            string inputQuery = _webRequestManager.CreateInputQuery(requestDTO);

            // Execute the web request.
            return ExecuteWebRequest<HoldownDesignDTO>(_findHoldownsRoute, inputQuery);
        }

        /// <summary>
        /// Find mechanical anchors that meet the specified design criteria.
        /// </summary>
        /// <param name="requestDTO">Search request data transfer object.</param>
        /// <returns>A list of mechanical anchors that meet the design criteria, otherwise null.</returns>
        public IEnumerable<MechanicalAnchorDesignDTO> FindMechanicalAnchors(MechanicalAnchorDesignRequestDTO requestDTO)
        {
            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Build the input query string.
            string inputQuery = _webRequestManager.CreateInputQuery(requestDTO);

            // Execute the web request.
            return ExecuteWebRequest<MechanicalAnchorDesignDTO>(_findMechanicalAnchorsRoute, inputQuery);
        }

        /// <summary>
        /// Find shear connectors that meet the specified design criteria.
        /// </summary>
        /// <param name="requestDTO">Search request data transfer object.</param>
        /// <returns>A list of shear connectors that meet the design criteria, otherwise null.</returns>
        public IEnumerable<ShearConnectorDesignDTO> FindShearConnectors(ShearConnectorDesignRequestDTO requestDTO)
        {
            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Build the input query string.
            string inputQuery = _webRequestManager.CreateInputQuery(requestDTO);

            // Execute the web request.
            return ExecuteWebRequest<ShearConnectorDesignDTO>(_findShearConnectorsRoute, inputQuery);
        }

        /// <summary>
        /// Find sheathing that meet the specified design criteria.
        /// </summary>
        /// <param name="requestDTO">Search request data transfer object.</param>
        /// <returns>A list of sheathing that meet the design criteria, otherwise null.</returns>
        public IEnumerable<SheathingDesignDTO> FindSheathing(SheathingDesignRequestDTO requestDTO)
        {
            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Build the input query string.
            string inputQuery = _webRequestManager.CreateInputQuery(requestDTO);

            // Execute the web request.
            return ExecuteWebRequest<SheathingDesignDTO>(_findSheathingRoute, inputQuery);
        }

        /// <summary>
        /// Find straps that meet the specified design criteria.
        /// </summary>
        /// <param name="requestDTO">Search request data transfer object.</param>
        /// <returns>A list of straps that meet the design criteria, otherwise null.</returns>
        public IEnumerable<StrapDesignDTO> FindStraps(StrapDesignRequestDTO requestDTO)
        {
            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Build the input query string.
            string inputQuery = _webRequestManager.CreateInputQuery(requestDTO);

            // Execute the web request.
            return ExecuteWebRequest<StrapDesignDTO>(_findStrapsRoute, inputQuery);
        }

        /// <summary>
        /// Find toenailed fasteners that meet the specified design criteria.
        /// </summary>
        /// <param name="requestDTO">Search request data transfer object.</param>
        /// <returns>A list of toenailed fasteners that meet the design criteria, otherwise null.</returns>
        public IEnumerable<ToenailedFastenerDesignDTO> FindToenailedFasteners(ToenailedFastenerDesignRequestDTO requestDTO)
        {
            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Build the input query string.
            string inputQuery = _webRequestManager.CreateInputQuery(requestDTO);

            // Execute the web request.
            return ExecuteWebRequest<ToenailedFastenerDesignDTO>(_findToenailedFastenersRoute, inputQuery);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Execute the web request.
        /// </summary>
        /// <typeparam name="T">The design data transfer object type.</typeparam>
        /// <param name="endPoint">The end point.</param>
        /// <param name="inputQuery">The input query string.</param>
        /// <returns>A list of designs that meet the design criteria, otherwise null.</returns>
        private IEnumerable<T> ExecuteWebRequest<T>(string endPoint, string inputQuery)
        {
            // Every caller passes a static route constant, so this only trips if a constant is
            // emptied.
            if (string.IsNullOrWhiteSpace(endPoint))
            {
                throw new ArgumentNullException(nameof(endPoint));
            }

            // The query string is appended straight after the route with no separator, so it must
            // carry its own leading "?". An empty query is rejected here instead of calling the
            // route without criteria.
            if (string.IsNullOrWhiteSpace(inputQuery))
            {
                throw new ArgumentNullException(nameof(inputQuery));
            }

            // Default the results.
            IEnumerable<T> results = null;

            // Get the discovery service information.
            ServiceDTO serviceInfo = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });
            // Missing service information returns null with no request sent.
            if (serviceInfo != null)
            {
                // Get the API Access token.
                string apiAccessToken = _authenticationService.GetApiAccessToken();
                // Without an access token, no request is sent and null is returned.
                if (!string.IsNullOrWhiteSpace(apiAccessToken))
                {
                    // Create the request URL.
                    string requestUrl = serviceInfo.BaseUrl?.ToString() + _designController + "/" + endPoint + inputQuery;

                    // Set the authentication header.
                    AuthenticationHeaderValue authenticationHeader = new AuthenticationHeaderValue("Bearer", apiAccessToken);

                    // Execute the GET web request.
                    var response = _webRequestManager.Get(requestUrl, authenticationHeader);
                    // Unlike CatalogPageService, a 404 is not mapped to an empty list. Every
                    // non-success status and a null response return null.
                    if (response?.IsSuccessStatusCode == true)
                    {
                        // De-serialize the results.
                        string contentResults = response.Content.ReadAsStringAsync().Result.Trim('"');
                        // Quotes are trimmed before deserializing; an array body starting with '['
                        // is unchanged. A body of "null" returns null, the same as a failure.
                        results = JsonConvert.DeserializeObject<IEnumerable<T>>(contentResults);
                    }
                }
            }

            // Return the results. 
            return results;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Assigned once in the constructor and never null, so all Find methods share this
        /// discovery and token flow.
        /// </summary>
        private readonly IDiscoveryService _discoveryService;
        private readonly IWebRequestManager _webRequestManager;
        private readonly IAuthenticationService _authenticationService;

        #endregion
    }
}
