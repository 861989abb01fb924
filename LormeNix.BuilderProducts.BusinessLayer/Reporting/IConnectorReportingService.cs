namespace LormeNix.BuilderProducts.BusinessLayer.Reporting
{
    public interface IConnectorReportingService
    {
        ReportDTO GetProductDetailsReport(ProductDetailsReportRequestDTO productDetailsReportRequest);

        ReportDTO GetProductSimilarityReport(ProductSimilarityReportRequestDTO productDetailsReportRequest);

        ReportDTO GetProductComparisonReport(ProductComparisonReportRequestDTO productDetailsReportRequest);

        ReportDTO GetProductListReport(ProductListReportRequestDTO productListReportRequest);

        ReportDTO GetProductInstallationReport(ProductInstallationReportRequestDTO productInstallationReportRequest);

        ReportDTO GetProductImagesReport(ProductImagesReportRequestDTO productImagesReportRequest, out string errorMessage);
    }
}
