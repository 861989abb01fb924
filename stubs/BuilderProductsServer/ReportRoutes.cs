// Stand-in for the LormeNix connectorreporting service (reports/generate…): each route runs the project's own report generator
// (LormeNix.BuilderProducts.Reporting.ConnectorReportingService) over the BusinessLayer clients pointed at this server, with the
// caller's access token, and answers its ReportDTO (404 when it gives none, 400 with its message for unknown product names).
// Money and numbers in the reports are written en-US.
using System.Globalization;
using System.Net.Http.Headers;
using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using LormeNix.BuilderProducts.BusinessLayer.Client;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;
using LormeNix.BuilderProducts.Reporting;
using ConnectorReportingService = LormeNix.BuilderProducts.Reporting.ConnectorReportingService;

namespace BuilderProductsServer
{
    public static class ReportRoutes
    {
        private static readonly HttpClient _httpClient = new HttpClient();

        public static void Map(RouteGroupBuilder reports)
        {
            reports.MapPost("generateproductdetails", (HttpRequest request, ProductDetailsReportRequestDTO body) => Answer(Service(request).GetProductDetailsReport(body)));
            reports.MapPost("generateproductsimilarity", (HttpRequest request, ProductSimilarityReportRequestDTO body) => Answer(Service(request).GetProductSimilarityReport(body)));
            reports.MapPost("generateproductcomparison", (HttpRequest request, ProductComparisonReportRequestDTO body) => Answer(Service(request).GetProductComparisonReport(body)));
            reports.MapPost("generateproductlist", (HttpRequest request, ProductListReportRequestDTO body) => Answer(Service(request).GetProductListReport(body)));
            reports.MapPost("generateproductinstallation", (HttpRequest request, ProductInstallationReportRequestDTO body) => Answer(Service(request).GetProductInstallationReport(body)));
            reports.MapPost("generateproductimages", (HttpRequest request, ProductImagesReportRequestDTO body) =>
            {
                var report = Service(request).GetProductImagesReport(body, out string errorMessage);
                return errorMessage != null ? Results.BadRequest(errorMessage) : Answer(report);
            });
        }

        private static IResult Answer(ReportDTO report) => report == null ? Results.NotFound() : Results.Json(report);

        /// <summary>
        /// The report generator over clients of this server's services, for the caller of this request.
        /// </summary>
        private static ConnectorReportingService Service(HttpRequest request)
        {
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            var webRequestManager = new WebRequestManager(_httpClient);
            var discovery = new DiscoveryService(webRequestManager, new ClientServiceOptions(null, null, null, $"{request.Root()}/api/v1/services/"));
            var caller = new CallerAuthentication(AuthenticationHeaderValue.Parse(request.Headers.Authorization.ToString()).Parameter);
            return new ConnectorReportingService(new ReportItemBuilder(new FastenerScheduleService(discovery, webRequestManager, caller)), new ReportLabelBuilder(),
                new ProductConversionService(discovery, webRequestManager, caller), new ProductDetailsService(discovery, webRequestManager, caller),
                new ProductListService(discovery, webRequestManager, caller), new ProductImageService(discovery, webRequestManager, caller),
                new ProductSearchService(discovery, webRequestManager, caller));
        }

        /// <summary>
        /// The caller's access token, passed on to the services the reports read.
        /// </summary>
        private sealed class CallerAuthentication : IAuthenticationService
        {
            private readonly string _token;

            public CallerAuthentication(string token)
            {
                _token = token;
            }

            public string GetApiAccessToken() => _token;

            public string GetLegacyApiKey() => null;
        }
    }
}
