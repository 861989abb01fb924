using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    /// <summary>
    /// Options for client service object.
    /// </summary>
    public sealed class ClientServiceOptions
    {
        /// <summary>
        /// Constructor for Client Service Options class.
        /// </summary>
        /// <param name="clientId">The client identifier.</param>
        /// <param name="password">The password.</param>
        /// <param name="clientVersion">The client version.</param>
        /// <param name="discoveryServiceLocation">The Discovery Service Location.</param>
        public ClientServiceOptions(string clientId, string password, string clientVersion = null, string discoveryServiceLocation = null)
        {
            // Null inputs become empty strings and surrounding whitespace is removed, so consumers
            // never need null checks on these values.
            ClientId = clientId?.Trim() ?? string.Empty;
            Password = password?.Trim() ?? string.Empty;
            ClientVersion = clientVersion?.Trim() ?? string.Empty;
            // Only a null location falls back to the default; an empty or blank location trims to
            // an empty string and is kept.
            DiscoveryServiceLocation = discoveryServiceLocation?.Trim() ?? _defaultDiscoveryServiceLocation;
        }

        /// <summary>
        /// The client identifier.
        /// </summary>
        public string ClientId { get; }

        /// <summary>
        /// The password.
        /// </summary>
        public string Password { get; }

        /// <summary>
        /// The client version.
        /// </summary>
        public string ClientVersion { get; }

        /// <summary>
        /// The Builder Products cloud services discovery service endpoint.
        /// </summary>
        public string DiscoveryServiceLocation { get; }

        #region Private Fields

        /// <summary>
        /// The trailing slash matters because the service name and version are appended to this
        /// location directly.
        /// </summary>
        private static readonly string _defaultDiscoveryServiceLocation = "https://discovery.example/api/v1/services/";

        #endregion
    }
}
