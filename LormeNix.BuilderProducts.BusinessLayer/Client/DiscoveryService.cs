using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    /// <summary>
    /// Discovery Service class.
    /// </summary>
    public sealed class DiscoveryService : IDiscoveryService
    {
        /// <summary>
        /// Constructor for the discovery service client.
        /// </summary>
        /// <param name="webRequestManager">Web Request Manager object.</param>
        /// <param name="clientServiceOptions">Client Service Options object</param>
        public DiscoveryService(IWebRequestManager webRequestManager, ClientServiceOptions clientServiceOptions)
        {
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            // Only the discovery location is kept from the options, so this instance never reads
            // the other settings.
            _discoveryServiceLocation = clientServiceOptions?.DiscoveryServiceLocation ?? throw new ArgumentNullException(nameof(clientServiceOptions));
        }

        #region IDiscoveryService Interface Implementation

        /// <summary>
        /// Get a directory of the services available.
        /// </summary>
        /// <returns>A collection of all the service directory entries.</returns>
        public IEnumerable<ServiceDTO> GetServiceDirectory()
        {
            // Default the results.
            IEnumerable<ServiceDTO> results = null;

            // Get the discovery service information.
            var response = _webRequestManager.Get(_discoveryServiceLocation);
            // A null response or a non-success status makes this method return null rather than
            // throw.
            if (response?.IsSuccessStatusCode == true)
            {
                // De-serialize the results.
                string contentResults = response.Content.ReadAsStringAsync().Result.Trim('"');
                results = JsonConvert.DeserializeObject<IEnumerable<ServiceDTO>>(contentResults);
            }

            // Return the results.
            return results;
        }

        /// <summary>
        /// Get the service information based on the specified service request.
        /// </summary>
        /// <param name="serviceInfoRequest">Service information request object.</param>
        /// <returns>A service data transfer object if successful, otherwise null.</returns>
        public ServiceDTO GetServiceInformation(ServiceInfoRequestDTO serviceInfoRequest)
        {
            if (serviceInfoRequest == null)
            {
                throw new ArgumentNullException();
            }

            // Name and Version form both the request path and the "Name:Version" cache key, so
            // blank values are rejected before any request.
            if (string.IsNullOrWhiteSpace(serviceInfoRequest.Name) || string.IsNullOrWhiteSpace(serviceInfoRequest.Version))
            {
                throw new ArgumentException();
            }

            // Create the cache key.
            string cacheKey = string.Join(":", serviceInfoRequest.Name, serviceInfoRequest.Version);

            // Get the service information.
            if (!_servicesCache.TryGetValue(cacheKey, out ServiceDTO serviceInformation))
            {
                // Get the service information.
                var response = _webRequestManager.Get(_discoveryServiceLocation + serviceInfoRequest.Name + "/" + serviceInfoRequest.Version);
                // Failed lookups are not cached, so a later call for the same key sends the
                // request again.
                if (response?.IsSuccessStatusCode == true)
                {
                    // De-serialize the results.
                    string contentResults = response.Content.ReadAsStringAsync().Result.Trim('"');
                    // Concurrent callers may fetch the same key at once; TryAdd keeps whichever
                    // entry is stored first.
                    serviceInformation = JsonConvert.DeserializeObject<ServiceDTO>(contentResults);

                    // Add the information to the cache for faster retrieval later.
                    _servicesCache.TryAdd(cacheKey, serviceInformation);
                }
            }

            // Return the results.
            return serviceInformation;
        }

        #endregion

        #region Private Members

        private readonly IWebRequestManager _webRequestManager;
        private readonly string _discoveryServiceLocation;
        /// <summary>
        /// Entries are never evicted, so a cached entry lasts as long as this instance.
        /// </summary>
        private readonly ConcurrentDictionary<string, ServiceDTO> _servicesCache = new ConcurrentDictionary<string, ServiceDTO>();

        #endregion
    }
}
