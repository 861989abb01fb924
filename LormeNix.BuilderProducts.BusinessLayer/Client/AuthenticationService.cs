using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using LormeNix.BuilderProducts.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Text;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    /// <summary>
    /// Holds one API access token and one legacy API key per client id, cached for the lifetime of
    /// this instance in thread-safe dictionaries.
    /// </summary>
    public sealed class AuthenticationService : IAuthenticationService
    {
        /// <summary>
        /// Authentication service constructor.
        /// </summary>
        /// <param name="discoveryService">Discovery Service object.</param>
        /// <param name="webRequestManager">Web Request Manager object.</param>
        /// <param name="clientServiceOptions">Client Service Options object.</param>
        public AuthenticationService(IDiscoveryService discoveryService, IWebRequestManager webRequestManager, ClientServiceOptions clientServiceOptions)
        {
            // Each dependency is checked here, so the methods below never test these fields for
            // null.
            _discoveryService = discoveryService ?? throw new ArgumentNullException(nameof(discoveryService));
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            _clientServiceOptions = clientServiceOptions ?? throw new ArgumentNullException(nameof(clientServiceOptions));
        }

        /// <summary>
        /// Get an API Access token.
        /// </summary>
        /// <returns>The API Access token.</returns>
        public string GetApiAccessToken()
        {
            // Create an authentication request.
            AuthenticationRequestDTO authenticationRequest = new AuthenticationRequestDTO()
            {
                ClientId = _clientServiceOptions.ClientId,
                Password = _clientServiceOptions.Password,
                ClientVersion = _clientServiceOptions.ClientVersion
            };

            // Try to get the token from the local cache.
            if (!TryGetCachedToken(authenticationRequest.ClientId, out string value))
            {
                // Information for the built products product information services.
                ServiceDTO serviceInfo = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });
                // If discovery returns nothing, the null left by TryGetCachedToken is returned and
                // nothing is cached.
                if (serviceInfo != null)
                {
                    // Serialize the request. 
                    StringContent content = new StringContent(JsonConvert.SerializeObject(authenticationRequest), Encoding.UTF8, "application/json");

                    // Create the request URL.
                    string requestUrl = $"{serviceInfo.BaseUrl}{_authenticateRoute}/{_apiAccessRoute}";

                    // Execute the POST web request.
                    var response = _webRequestManager.Post(requestUrl, content);
                    // A null or unsuccessful response also returns null without caching, so the
                    // next call tries the server again.
                    if (response?.IsSuccessStatusCode == true)
                    {
                        // Get the results. 
                        string results = response.Content.ReadAsStringAsync().Result.Trim('"');
                        // Trim removes quotes around the body; an object body starting with '{' is
                        // unchanged. Concurrent callers may each fetch a token, but TryAdd keeps
                        // only the first and never overwrites.
                        value = JsonConvert.DeserializeObject<AuthenticationDTO>(results).Token;

                        // Add the token to the local cache.
                        _apiAccessTokens.TryAdd(authenticationRequest.ClientId, value);
                    }
                }
            }

            // Return the results.
            return value;
        }

        /// <summary>
        /// Get a Legacy API Key.
        /// </summary>
        /// <returns>The Legacy API Key.</returns>
        public string GetLegacyApiKey()
        {
            // Create an authentication request.
            AuthenticationRequestDTO authenticationRequest = new AuthenticationRequestDTO()
            {
                ClientId = _clientServiceOptions.ClientId,
                Password = _clientServiceOptions.Password
            };

            // Try to get the key from the local cache.
            if (!_legacyApiKeys.TryGetValue(authenticationRequest.ClientId, out string value))
            {
                // Information for the built products product information services.
                ServiceDTO serviceInfo = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });
                // Legacy keys are never checked for expiry or removed; once cached, a key is
                // returned until this instance is discarded.
                if (serviceInfo != null)
                {
                    // Serialize the request. 
                    StringContent content = new StringContent(JsonConvert.SerializeObject(authenticationRequest), Encoding.UTF8, "application/json");

                    // Create the request URL.
                    string requestUrl = $"{serviceInfo.BaseUrl}{_authenticateRoute}/{_legacyApiRoute}";

                    // Execute the POST web request.
                    var response = _webRequestManager.Post(requestUrl, content);
                    if (response?.IsSuccessStatusCode == true)
                    {
                        // Get the results. 
                        string results = response.Content.ReadAsStringAsync().Result.Trim('"');
                        AuthenticationDTO authenticationResponse = JsonConvert.DeserializeObject<AuthenticationDTO>(results);
                        // The token is decrypted with the client id before caching, so the cache
                        // and callers get the decrypted key.
                        value = _encryptionManager.DecryptAES(authenticationResponse.Token, authenticationRequest.ClientId);

                        // Add the key to the local cache.
                        _legacyApiKeys.TryAdd(authenticationRequest.ClientId, value);
                    }
                }
            }

            // Return the results.
            return value;
        }

        #region Private Methods

        /// <summary>
        /// Try to get a token from the local cache.
        /// </summary>
        /// <param name="clientId">The Client ID.</param>
        /// <param name="token">The token.</param>
        /// <returns>True if successful, otherwise false.</returns>
        private bool TryGetCachedToken(string clientId, out string token)
        {
            // Stays false unless the token parses and has more than a minute left, so every other
            // path evicts it.
            bool successful = false;
            if (_apiAccessTokens.TryGetValue(clientId, out token))
            {
                // Inspect the token and determine if it's expired.

                // Get the header, payload, and signature components from the token.
                string[] tokenParts = token.Split(new char[] { '.' });
                // A JWT is header.payload.signature; anything without exactly three parts is
                // treated as expired and evicted.
                if (tokenParts.Length == 3)
                {
                    // Get the Payload Base64 encoded bytes.
                    string tokenPayload = tokenParts[1].Replace('-', '+').Replace('_', '/');
                    // Base64url drops '=' padding, and (length * 3) % 4 restores it: length 10
                    // gives 30 % 4 = 2, so "==" pads it to 12. Length % 4 == 3 gives 1, and 0
                    // gives 0.
                    int missingPaddingLength = ((tokenPayload.Length * 3) % 4);

                    // Decode the Payload and deserialize it.
                    byte[] tokenPayloadBytes = Convert.FromBase64String(tokenPayload.PadRight(tokenPayload.Length + missingPaddingLength, '='));
                    // Convert.FromBase64String above throws FormatException on a malformed
                    // payload, and that exception leaves GetApiAccessToken.
                    var jsonObject = JsonConvert.DeserializeObject<JToken>(Encoding.ASCII.GetString(tokenPayloadBytes));

                    // Get the expiration date and time of the token.
                    long unixEpochTime = jsonObject.Value<long>("exp");
                    // "exp" is read as seconds since the Unix epoch.
                    DateTimeOffset expirationDateTime = DateTimeOffset.FromUnixTimeSeconds(unixEpochTime);
                    // Tokens within one minute of expiry count as expired: exp 10:00:30 with now
                    // 09:59:45 fails, since now + 1 minute is 10:00:45. DateTimeOffset compares
                    // instants, so the local offset of Now does not matter.
                    successful = expirationDateTime > DateTimeOffset.Now.AddMinutes(1.0);
                }

                // If the token is not successful then remove it from the local cache.
                if (!successful)
                {
                    // Eviction is needed because TryAdd never replaces an existing entry; a stale
                    // token left here would block caching its replacement.
                    _apiAccessTokens.TryRemove(clientId, out _);
                    // TryGetValue filled the out value with the stale token, so it is cleared and
                    // callers never receive it.
                    token = null;
                }
            }

            // Return the results.
            return successful;
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Request URL is BaseUrl + "authenticate" + "/" + route. Nothing is inserted after
        /// BaseUrl, so it must end with "/".
        /// </summary>
        private static readonly string _serviceName = "authentication";
        private static readonly string _serviceVersion = "v1";
        private static readonly string _authenticateRoute = "authenticate";
        private static readonly string _legacyApiRoute = "legacyapi";
        private static readonly string _apiAccessRoute = "apiaccess";

        #endregion

        #region Private Members

        private readonly IDiscoveryService _discoveryService;
        private readonly IWebRequestManager _webRequestManager;
        private readonly ClientServiceOptions _clientServiceOptions;
        private readonly EncryptionManager _encryptionManager = new EncryptionManager();
        private readonly ConcurrentDictionary<string, string> _legacyApiKeys = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Keyed by ClientId. The options are fixed per instance, so each dictionary holds at most
        /// one entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> _apiAccessTokens = new ConcurrentDictionary<string, string>();

        #endregion
    }
}
