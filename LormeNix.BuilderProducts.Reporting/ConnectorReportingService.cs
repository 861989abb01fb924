/*
 * Turns each kind of product report request into a rendered PDF, returned as a ReportDTO. Every
 * public method rejects a null request and builds the report model for that kind from the injected
 * services. It then asks the model to fill itself from the request. Only if that succeeds does it
 * add a header with the customer info and a footer with the version label and start page, then
 * pass the finished report to CreateReportDTO. A model that fails to populate gives a null result,
 * not an exception, and the footer text is computed once per instance and reused by every report.
 */
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;
using LormeNix.BuilderProducts.Reporting.ProductComparison;
using LormeNix.BuilderProducts.Reporting.ProductDetails;
using LormeNix.BuilderProducts.Reporting.ProductImages;
using LormeNix.BuilderProducts.Reporting.ProductInstallation;
using LormeNix.BuilderProducts.Reporting.ProductList;
using LormeNix.BuilderProducts.Reporting.ProductSimilarity;
using System;
using System.Linq;
using System.Reflection;

namespace LormeNix.BuilderProducts.Reporting
{
    public sealed class ConnectorReportingService : IConnectorReportingService
    {
        // Constants
        private static readonly string _invalidProductNamessMessage = "Invalid Product Name(s): {0}";
        private static readonly string _reportingServiceTitle = "Builder Products Reporting";
        private static readonly string _versionLabel = " - v";

        // Fields
        private readonly IReportItemBuilder _reportItemBuilder;
        private readonly IReportLabelBuilder _reportLabelBuilder;
        private readonly IProductDetailsService _productDetailsService;
        private readonly IProductListService _productListService;
        private readonly IProductImageService _productImageService;
        private readonly IProductConversionService _productConversionService;
        private readonly IProductSearchService _productSearchService;
        private readonly string _version;
        /// <summary>
        /// The title plus an optional version suffix, built once in the constructor and passed to
        /// every FooterReport this instance creates.
        /// </summary>
        private readonly string _footerVersionLabelText;

        // Constructor
        public ConnectorReportingService(
            IReportItemBuilder reportItemBuilder,
            IReportLabelBuilder reportLabelBuilder,
            IProductConversionService productConversionService,
            IProductDetailsService productDetailsService,
            IProductListService productListService,
            IProductImageService productImageService,
            IProductSearchService productSearchService)
        {
            // Every dependency is required, so a missing one fails when the service is constructed
            // rather than on the first report call.
            _reportItemBuilder = reportItemBuilder ?? throw new ArgumentNullException(nameof(reportItemBuilder));
            _reportLabelBuilder = reportLabelBuilder ?? throw new ArgumentNullException(nameof(reportLabelBuilder));
            _productImageService = productImageService ?? throw new ArgumentNullException(nameof(productImageService));
            _productDetailsService = productDetailsService ?? throw new ArgumentNullException(nameof(productDetailsService));
            _productListService = productListService ?? throw new ArgumentNullException(nameof(productListService));
            _productConversionService = productConversionService ?? throw new ArgumentNullException(nameof(productConversionService));
            _productSearchService = productSearchService ?? throw new ArgumentNullException(nameof(productSearchService));
            // Reads the informational version of the assembly that contains this class, so the
            // footer names the build that rendered the report.
            _version = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            // With an informational version V this gives "Builder Products Reporting - vV". A
            // blank or whitespace version leaves only the title, so the footer never ends in a
            // bare " - v".
            _footerVersionLabelText = !string.IsNullOrWhiteSpace(_version) ? _reportingServiceTitle + _versionLabel + _version : _reportingServiceTitle;
        }

        //Public functions
        public ReportDTO GetProductSimilarityReport(ProductSimilarityReportRequestDTO reportRequest)
        {
            if (reportRequest is null)
            {
                throw new ArgumentNullException(nameof(reportRequest));
            }

            // Stays null when the model cannot be populated, which is how callers learn that no
            // report was produced.
            ReportDTO output = null;

            // Each report model is given only the services it uses. The similarity model takes the
            // label builder, the image and details services, and the item builder.
            ProductSimilarityReportModel reportModel = new ProductSimilarityReportModel(
                _reportLabelBuilder,
                _productImageService,
                _productDetailsService,
                _reportItemBuilder);

            // Population runs before any layout objects are built, so a rejected request creates
            // no header, footer or report.
            if (reportModel.PopulateModelFromRequest(reportRequest))
            {
                HeaderReport headerReport = new HeaderReport(reportRequest.CustomerInfo);
                // The start page number is forwarded so page numbering can continue from an
                // earlier document. FooterReport ignores null and values of 1 or less.
                FooterReport footerReport = new FooterReport(_footerVersionLabelText, reportRequest.StartPageNumber);
                ProductSimilarityReport productSimilarityReport = new ProductSimilarityReport(reportModel, headerReport, footerReport);

                output = CreateReportDTO(productSimilarityReport, productSimilarityReport.ReportName);
            }

            return output;
        }

        public ReportDTO GetProductComparisonReport(ProductComparisonReportRequestDTO reportRequest)
        {
            if (reportRequest is null)
            {
                throw new ArgumentNullException(nameof(reportRequest));
            }

            ReportDTO output = null;

            ProductComparisonReportModel reportModel = new ProductComparisonReportModel(_reportLabelBuilder, _productConversionService);

            if (reportModel.PopulateModelFromRequest(reportRequest))
            {
                // The comparison report uses landscape header and footer bands to match its wider
                // layout. The list report below does the same.
                HeaderReport headerReport = new HeaderReport(reportRequest.CustomerInfo, useLandscapeLayout: true);
                FooterReport footerReport = new FooterReport(_footerVersionLabelText, reportRequest.StartPageNumber, useLandscapeLayout: true);
                ProductComparisonReport productComparisonReport = new ProductComparisonReport(reportModel, headerReport, footerReport);

                output = CreateReportDTO(productComparisonReport, productComparisonReport.ReportName);
            }
            return output;
        }

        public ReportDTO GetProductDetailsReport(ProductDetailsReportRequestDTO reportRequest)
        {
            if (reportRequest is null)
            {
                throw new ArgumentNullException(nameof(reportRequest));
            }

            ReportDTO output = null;
            ProductDetailsReportModel productDetailsReportModel =
                new ProductDetailsReportModel(_reportItemBuilder, _reportLabelBuilder, _productDetailsService, _productImageService);

            if (productDetailsReportModel.PopulateModelFromRequest(reportRequest))
            {
                HeaderReport headerReport = new HeaderReport(reportRequest.CustomerInfo);
                FooterReport footerReport = new FooterReport(_footerVersionLabelText, reportRequest.StartPageNumber);
                ProductDetailsReport productDetailsReport = new ProductDetailsReport(productDetailsReportModel, headerReport, footerReport);

                output = CreateReportDTO(productDetailsReport, productDetailsReport.ReportName);
            }

            return output;
        }

        public ReportDTO GetProductImagesReport(ProductImagesReportRequestDTO reportRequest, out string errorMessage)
        {
            if (reportRequest is null)
            {
                throw new ArgumentNullException(nameof(reportRequest));
            }

            ReportDTO output = null;
            // Assigned first because an out parameter must be set on every path, including the
            // success path where it stays null.
            errorMessage = null;
            ProductImagesReportModel productImagesReportModel = new ProductImagesReportModel(
                _reportItemBuilder,
                _reportLabelBuilder,
                _productImageService,
                _productDetailsService,
                _productSearchService);
            if (productImagesReportModel.PopulateModelFromRequest(reportRequest))
            {
                HeaderReport headerReport = new HeaderReport(reportRequest.CustomerInfo);
                FooterReport footerReport = new FooterReport(_footerVersionLabelText, reportRequest.StartPageNumber);
                ProductImagesReport productImagesReport = new ProductImagesReport(productImagesReportModel, headerReport, footerReport);

                output = CreateReportDTO(productImagesReport, productImagesReport.ReportName);
            }
            else if (productImagesReportModel.InvalidNames.Any())
            {
                // Reached only when population failed and names were rejected. A failure with no
                // invalid names leaves errorMessage null and output null. With invalid names A and
                // B the message reads Invalid Product Name(s): "A","B", with each name quoted and
                // joined by a bare comma.
                var invalidNamesString = string.Join(",", productImagesReportModel.InvalidNames.Select(x => $"\"{x}\""));

                errorMessage = string.Format(_invalidProductNamessMessage, invalidNamesString);
            }
            return output;
        }

        public ReportDTO GetProductInstallationReport(ProductInstallationReportRequestDTO reportRequest)
        {
            if (reportRequest is null)
            {
                throw new ArgumentNullException(nameof(reportRequest));
            }

            ReportDTO output = null;

            // The installation model takes the same four services as the details model.
            ProductInstallationReportModel reportModel = new ProductInstallationReportModel(_reportItemBuilder, _reportLabelBuilder, _productDetailsService, _productImageService);

            if (reportModel.PopulateModelFromRequest(reportRequest))
            {
                HeaderReport headerReport = new HeaderReport(reportRequest.CustomerInfo);
                FooterReport footerReport = new FooterReport(_footerVersionLabelText, reportRequest.StartPageNumber);
                ProductInstallationReport productInstallationReport = new ProductInstallationReport(reportModel, headerReport, footerReport);

                output = CreateReportDTO(productInstallationReport, productInstallationReport.ReportName);
            }
            return output;
        }

        public ReportDTO GetProductListReport(ProductListReportRequestDTO reportRequest)
        {
            if (reportRequest is null)
            {
                throw new ArgumentNullException(nameof(reportRequest));
            }

            ReportDTO output = null;

            // The list report needs only the label builder and the list service, with no image or
            // details lookups.
            ProductListReportModel reportModel = new ProductListReportModel(_reportLabelBuilder, _productListService);

            if (reportModel.PopulateModelFromRequest(reportRequest))
            {
                HeaderReport headerReport = new HeaderReport(reportRequest.CustomerInfo, useLandscapeLayout: true);
                FooterReport footerReport = new FooterReport(_footerVersionLabelText, reportRequest.StartPageNumber, useLandscapeLayout: true);
                ProductListReport productListReport = new ProductListReport(reportModel, headerReport, footerReport);

                output = CreateReportDTO(productListReport, productListReport.ReportName);
            }

            return output;
        }

        // Private functions
        private ReportDTO CreateReportDTO(DevExpress.XtraReports.UI.XtraReport xtraReport, string reportName)
        {
            // Renders the report, exports it to PDF in memory and returns the bytes, name and page
            // count. The report is disposed at the end, so callers must not use the passed
            // instance afterwards.
            xtraReport.SuspendLayout();

            // Builds the pages. Both the PDF export and the page count below depend on this
            // document existing.
            xtraReport.CreateDocument(buildForRedactionIfPossible: false);

            byte[] reportDataBytes;

            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                xtraReport.ExportToPdf(memoryStream);

                // ToArray copies the written bytes, so the array stays valid after the stream is
                // disposed at the end of the block.
                reportDataBytes = memoryStream.ToArray();
            }

            // Read before Dispose below, because the document being counted belongs to the report
            // that is about to be disposed.
            int pageCount = xtraReport.PrintingSystem.Document.Pages.Count;

            xtraReport.Dispose();

            return new ReportDTO(reportDataBytes, reportName, pageCount);
        }
    }
}
