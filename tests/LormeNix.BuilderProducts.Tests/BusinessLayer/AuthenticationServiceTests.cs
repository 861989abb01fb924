using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using LormeNix.BuilderProducts.BusinessLayer.Client;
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
    }
}
