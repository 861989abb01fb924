/*
 * Fetches fastener schedules from a discovered service using a bearer access token. GetSchedules
 * looks up the service by name and version, gets a token, and appends a query built from the
 * request to the schedules route. It then deserialises the JSON array in the response. There are
 * three outcomes: a collection on success, an empty collection when the service answers 404, and
 * null when discovery, the token or the request fails in any other way.
 */
using System;
using Newtonsoft.Json;
using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using System.Collections.Generic;
using System.Net;
using System.Net.Http.Headers;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.Schedules;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    public sealed class FastenerScheduleService : IFastenerScheduleService
    {
        private static readonly string _serviceName = "productschedules";
        private static readonly string _serviceVersion = "v1";
        private static readonly string _schedulesRoute = "schedules";
        private readonly IDiscoveryService _discoveryService;
        private readonly IWebRequestManager _webRequestManager;
        private readonly IAuthenticationService _authenticationService;

        public FastenerScheduleService(IDiscoveryService discoveryService, IWebRequestManager webRequestManager, IAuthenticationService authenticationService)
        {
            _discoveryService = discoveryService ?? throw new ArgumentNullException(nameof(discoveryService));
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        public IEnumerable<FastenerScheduleDTO> GetSchedules(FastenerScheduleRequestDTO fastenerScheduleRequest)
        {
            if (fastenerScheduleRequest == null) throw new ArgumentNullException();

            IEnumerable<FastenerScheduleDTO> schedules = null;

            var serviceInformation = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });

            if (serviceInformation != null)
            {

                var accessToken = _authenticationService.GetApiAccessToken();

                if (!string.IsNullOrWhiteSpace(accessToken))
                {
                    var authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    // CreateInputQuery turns the request object into the query text appended after
                    // the route; BaseUrl must end with '/' because no separator is added.
                    var uri = $"{serviceInformation.BaseUrl}{ _schedulesRoute}{_webRequestManager.CreateInputQuery(fastenerScheduleRequest)}";

                    var response = _webRequestManager.Get(uri, authorization);

                    if (response?.IsSuccessStatusCode == true)
                    {
                        // The body is read synchronously through Result, and any leading or
                        // trailing double quotes are trimmed before parsing.
                        var content = response.Content.ReadAsStringAsync().Result.Trim('"');
                        schedules = JsonConvert.DeserializeObject<IEnumerable<FastenerScheduleDTO>>(content);
                    }
                    else if (response?.StatusCode == HttpStatusCode.NotFound)
                    {
                        // Not found is treated as a valid answer with no schedules, so callers can
                        // tell it apart from a failed call, which leaves the result null.
                        schedules = Enumerable.Empty<FastenerScheduleDTO>();
                    }
                }
            }

            return schedules;
        }
    }
}
