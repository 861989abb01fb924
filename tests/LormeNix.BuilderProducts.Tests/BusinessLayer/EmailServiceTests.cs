/*
 * Sends an email through the service resolved from the shared test server and finds the message
 * among the files in the server's outbox folder. It then builds the same service with a different
 * authentication service and expects SendEmail to report failure.
 */
using System.IO;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using LormeNix.BuilderProducts.BusinessLayer.Client;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using LormeNix.BuilderProducts.BusinessLayer.Email;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.BusinessLayer
{
    public class EmailServiceTests
    {
        /// <summary>
        /// Gives out a legacy key other than the one the test server accepts, and no access token,
        /// so SendEmail is expected to return false.
        /// </summary>
        private sealed class WrongKey : IAuthenticationService
        {
            public string GetLegacyApiKey() => "not-the-key";

            public string GetApiAccessToken() => null;
        }

        [Fact]
        public void EmailIsSentWithTheLegacyKeyAndRefusedWithAnother()
        {
            var email = new SendEmailRequestDTO { ToEmails = new[] { "builder@example.com" }, Subject = "My list 4711", Body = "<p>List</p>", IsBodyHtml = true };

            Assert.True(TestServer.Resolve<IEmailService>().SendEmail(email));
            // Single fails if no outbox file, or more than one, holds this subject line, so the
            // subject must stay unique among outbox messages.
            string sent = Directory.GetFiles(TestServer.Outbox).Select(File.ReadAllText).Single(x => x.Contains("Subject: My list 4711"));
            Assert.Contains("To: builder@example.com", sent);

            // Only the authentication service differs from the resolved one; discovery and the web
            // request manager come from the test server.
            var refused = new EmailService(TestServer.Resolve<IDiscoveryService>(), TestServer.Resolve<IWebRequestManager>(), new WrongKey());
            Assert.False(refused.SendEmail(email));
        }
    }
}
