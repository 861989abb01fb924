/*
 * Checks how the authentication service caches the API access token: a second call returns the
 * same token while it is valid, a new token comes back when the server issues short-lived ones,
 * and a token whose payload uses URL-safe base64 characters is still returned and reused. The
 * first test resolves the service from the test server. The others build it by hand from a web
 * request manager, a discovery service and client options. The last one puts an HTTP handler in
 * front of the client that answers the token request itself.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using LormeNix.BuilderProducts.BusinessLayer.Client;
using Newtonsoft.Json;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.BusinessLayer
{
    public class AuthenticationServiceTests
    {
        [Fact]
        public void AccessTokenIsReusedWhileValid()
        {
            var service = TestServer.Resolve<IAuthenticationService>();

            Assert.Equal(service.GetApiAccessToken(), service.GetApiAccessToken());
        }

        [Fact]
        public void AccessTokenIsFetchedAgainWhenItExpiresWithinAMinute()
        {
            // The server is started with a token lifetime argument of 30, so the token it issues
            // is near expiry and the second call must not return the first one. The service is
            // built against this server's first URL rather than resolved from the shared
            // container.
            using (var server = TestServer.Start("--TokenLifetime", "30"))
            {
                var webRequestManager = TestServer.Resolve<IWebRequestManager>();
                var options = new ClientServiceOptions("LormeNixBuilderProductsAndroid", null, "3.1", $"{server.Urls.First()}/api/v1/services/");
                var service = new AuthenticationService(new DiscoveryService(webRequestManager, options), webRequestManager, options);

                string first = service.GetApiAccessToken();
                Assert.NotNull(first);
                Assert.NotEqual(first, service.GetApiAccessToken());
            }
        }

        [Fact]
        public void AccessTokenWithAUrlSafePayloadIsReusedWhileValid()
        {
            // A token's payload is unpadded URL-safe base64; "???" puts a '_' into this one.
            string payload = Convert.ToBase64String(Encoding.ASCII.GetBytes($"{{\"sub\":\"???\",\"exp\":{DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds()}}}"))
                .TrimEnd('=').Replace('+', '-').Replace('/', '_');
            // Guards the test's premise: without a '_' the payload would not exercise URL-safe
            // base64 at all.
            Assert.Contains("_", payload);
            // The token has three dot-separated parts: a fixed header, the payload built above
            // with an exp an hour ahead, and a fixed signature.
            string token = $"e30.{payload}.c2ln";
            // TokenAnswer passes all but the token request on to a real handler, so discovery
            // still goes to the test server.
            var webRequestManager = new WebRequestManager(new HttpClient(new TokenAnswer(token)));
            var options = new ClientServiceOptions("LormeNixBuilderProductsAndroid", null, "3.1", TestServer.DiscoveryServiceLocation);
            var service = new AuthenticationService(new DiscoveryService(webRequestManager, options), webRequestManager, options);

            // Each call must give back exactly the served token, unchanged.
            Assert.Equal(token, service.GetApiAccessToken());
            Assert.Equal(token, service.GetApiAccessToken());
        }

        /// <summary>Answers the access token request with the given token, and passes every other request on to the server.</summary>
        private sealed class TokenAnswer : DelegatingHandler
        {
            private readonly string _token;

            public TokenAnswer(string token) : base(new HttpClientHandler())
            {
                _token = token;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // The match uses only the path suffix, so any request whose path ends in
                // /apiaccess gets the fixed JSON body, whatever its method or query.
                return request.RequestUri.AbsolutePath.EndsWith("/apiaccess")
                    ? Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(JsonConvert.SerializeObject(new AuthenticationDTO(_token))) })
                    : base.SendAsync(request, cancellationToken);
            }
        }
    }
}
