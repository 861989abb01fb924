using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    /// <summary>
    /// Connector Reporting Service class.
    /// </summary>
    public class ConnectorReportingService : IConnectorReportingService
    {
        /// <summary>
        /// Connector Reporting Service constructor.
        /// </summary>
        /// <param name="discoveryService">Discovery Service object.</param>
        /// <param name="webRequestManager">Web Request Manager object.</param>
        /// <param name="authenticationService">Authentication Service object.</param>
        public ConnectorReportingService(IDiscoveryService discoveryService, IWebRequestManager webRequestManager, IAuthenticationService authenticationService)
        {
            // Each dependency is checked here, so ExecuteWebRequest never tests these fields for
            // null.
            _discoveryService = discoveryService ?? throw new ArgumentNullException(nameof(discoveryService));
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        #region IConnectorReportingService Interface Implementation

        /// <summary>
        /// Get product similarity report.
        /// </summary>
        /// <param name="productSimilarityReportRequest">Product similarity request object.</param>
        /// <returns>A Report object if successful, otherwise null.</returns>
        public ReportDTO GetProductSimilarityReport(ProductSimilarityReportRequestDTO productSimilarityReportRequest)
        {
            if (productSimilarityReportRequest == null)
            {
                throw new ArgumentNullException(nameof(productSimilarityReportRequest));
            }

            // Only GetProductImagesReport passes the error message to its caller; the other
            // reports discard it, and their callers see only null on failure.
            return ExecuteWebRequest(_similarityRoute, productSimilarityReportRequest, out _);
        }

        /// <summary>
        /// Get product comparison report.
        /// </summary>
        /// <param name="productComparisonReportRequest">Product comparison request object.</param>
        /// <returns>A Report object if successful, otherwise null.</returns>
        public ReportDTO GetProductComparisonReport(ProductComparisonReportRequestDTO productComparisonReportRequest)
        {
            if (productComparisonReportRequest == null)
            {
                throw new ArgumentNullException(nameof(productComparisonReportRequest));
            }

            return ExecuteWebRequest(_comparisonRoute, productComparisonReportRequest, out _);
        }

        /// <summary>
        /// Get product details report.
        /// </summary>
        /// <param name="productDetailsReportRequest">Product details request object.</param>
        /// <returns>A Report object if successful, otherwise null.</returns>
        public ReportDTO GetProductDetailsReport(ProductDetailsReportRequestDTO productDetailsReportRequest)
        {
            if (productDetailsReportRequest == null)
            {
                throw new ArgumentNullException(nameof(productDetailsReportRequest));
            }

            return ExecuteWebRequest(_detailsRoute, productDetailsReportRequest, out _);
        }

        /// <summary>
        /// Get product images report.
        /// </summary>
        /// <param name="productImagesReportRequest">Product images request object.</param>
        /// <param name="errorMessage">Error message if request fails.</param>
        /// <returns>A Report object if successful, otherwise null.</returns>
        public ReportDTO GetProductImagesReport(ProductImagesReportRequestDTO productImagesReportRequest, out string errorMessage)
        {
            if (productImagesReportRequest == null)
            {
                throw new ArgumentNullException(nameof(productImagesReportRequest));
            }

            return ExecuteWebRequest(_imagesRoute, productImagesReportRequest, out errorMessage);
        }

        /// <summary>
        /// Get product installation report.
        /// </summary>
        /// <param name="productInstallationReportRequest">Product intallation report object.</param>
        /// <returns>A Report object if successful, otherwise null.</returns>
        public ReportDTO GetProductInstallationReport(ProductInstallationReportRequestDTO productInstallationReportRequest)
        {
            if (productInstallationReportRequest == null)
            {
                throw new ArgumentNullException(nameof(productInstallationReportRequest));
            }

            return ExecuteWebRequest(_installationRoute, productInstallationReportRequest, out _);
        }

        /// <summary>
        /// Get product list report.
        /// </summary>
        /// <param name="productListReportRequest">Product list request object.</param>
        /// <returns>A Report object if successful, otherwise null.</returns>
        public ReportDTO GetProductListReport(ProductListReportRequestDTO productListReportRequest)
        {
            if (productListReportRequest == null)
            {
                throw new ArgumentNullException(nameof(productListReportRequest));
            }

            return ExecuteWebRequest(_listRoute, productListReportRequest, out _);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Execute the web request.
        /// </summary>
        /// <param name="endPoint">Service end point.</param>
        /// <param name="requestDTO">Request data transfer object.</param>
        /// <param name="errorMessage">Error message if request fails.</param>
        /// <returns>A Report object if successful, otherwise null.</returns>
        private ReportDTO ExecuteWebRequest(string endPoint, object requestDTO, out string errorMessage)
        {
            // All public methods pass a static route, so this only trips if a route constant is
            // emptied.
            if (string.IsNullOrWhiteSpace(endPoint))
            {
                throw new ArgumentNullException(nameof(endPoint));
            }

            if (requestDTO == null)
            {
                throw new ArgumentNullException(nameof(requestDTO));
            }

            // Default the output parameters.
            ReportDTO results = null;
            // errorMessage stays null on every path except a 400 response, including when
            // discovery or the token fails.
            errorMessage = null;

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
                    string requestUrl = serviceInfo.BaseUrl?.ToString() + _reportsControler + "/" + endPoint;

                    // Serialize the request. 
                    StringContent content = new StringContent(JsonConvert.SerializeObject(requestDTO), Encoding.UTF8, "application/json");

                    // Set the authentication header.
                    AuthenticationHeaderValue authenticationHeader = new AuthenticationHeaderValue("Bearer", apiAccessToken);

                    // Execute the POST web request.
                    var response = _webRequestManager.Post(requestUrl, content, authenticationHeader);
                    // On success the quotes are trimmed before deserializing. A 400 body is read
                    // untrimmed as a JSON string literal, and a body that is not a JSON string
                    // makes that call throw. Other failure statuses return null with no message.
                    if (response?.IsSuccessStatusCode == true)
                    {
                        // Get the results.
                        string contentResults = response.Content.ReadAsStringAsync().Result.Trim('"');
                        // A body of "null" gives a null report, the same as a failure.
                        results = JsonConvert.DeserializeObject<ReportDTO>(contentResults);
                    }
                    else if (response?.StatusCode == HttpStatusCode.BadRequest)
                    {
                        // Get the error message.
                        errorMessage = JsonConvert.DeserializeObject<string>(response.Content.ReadAsStringAsync().Result);
                    }
                }
            }

            // Return the results. 
            return results;
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// URL is BaseUrl + "reports/" + route. BaseUrl must end with "/" because none is inserted
        /// before "reports".
        /// </summary>
        private static readonly string _serviceName = "connectorreporting";
        private static readonly string _serviceVersion = "v1";
        private static readonly string _reportsControler = "reports";
        private static readonly string _detailsRoute = "generateproductdetails";
        private static readonly string _similarityRoute = "generateproductsimilarity";
        private static readonly string _comparisonRoute = "generateproductcomparison";
        private static readonly string _listRoute = "generateproductlist";
        private static readonly string _installationRoute = "generateproductinstallation";
        private static readonly string _imagesRoute = "generateproductimages";

        #endregion

        #region Private Members

        private readonly IDiscoveryService _discoveryService;
        private readonly IWebRequestManager _webRequestManager;
        private readonly IAuthenticationService _authenticationService;

        #endregion
    }
}
