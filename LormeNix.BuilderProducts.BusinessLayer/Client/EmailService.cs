/*
 * Sends an email request to a service found through discovery by name and version, authenticating
 * with a legacy API key. SendEmail resolves the base URL, fetches the key, serialises the request
 * to JSON and posts it through the web request manager. It reports only whether the call
 * succeeded. Any missing piece (no service information, a blank key, or a null or failed response)
 * yields false rather than an exception; only a null request throws.
 */
using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using System;
using System.Net.Http;
using Newtonsoft.Json;
using LormeNix.BuilderProducts.BusinessLayer.Email;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    public sealed class EmailService : IEmailService
    {
        private static readonly string _apiKeyHeaderName = "x-apikey";
        private static readonly string _serviceName = "email";
        private static readonly string _serviceVersion = "v1";
        private static readonly string _emailRoute = "email";
        private readonly IDiscoveryService _discoveryService;
        private readonly IWebRequestManager _webRequestManager;
        private readonly IAuthenticationService _authenticationService;

        public EmailService(IDiscoveryService discoveryService, IWebRequestManager webRequestManager, IAuthenticationService authenticationService)
        {
            _discoveryService = discoveryService ?? throw new ArgumentNullException(nameof(discoveryService));
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        public bool SendEmail(SendEmailRequestDTO sendEmailRequest)
        {
            if (sendEmailRequest == null) throw new ArgumentNullException();

            bool successfulRequest = false;

            var serviceInformation = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });

            if (serviceInformation != null)
            {
                // The route is appended to BaseUrl with no separator, so the base URL must end in
                // '/' for a base path such as 'api/' to become 'api/email'.
                var uri = $"{serviceInformation.BaseUrl}{_emailRoute}";

                var apiKey = _authenticationService.GetLegacyApiKey();

                if (!string.IsNullOrWhiteSpace(apiKey))
                {
                    var content = new StringContent(JsonConvert.SerializeObject(sendEmailRequest), System.Text.Encoding.UTF8, "application/json");
                    // The key is added as a header on the content rather than on the request, so
                    // it travels only with this POST body.
                    content.Headers.Add(_apiKeyHeaderName, apiKey);
                    var response = _webRequestManager.Post(uri, content);

                    successfulRequest = response?.IsSuccessStatusCode ?? false;
                }
            }
            
            return successfulRequest;
        }
    }
}
