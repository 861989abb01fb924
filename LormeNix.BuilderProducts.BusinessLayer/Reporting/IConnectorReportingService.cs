/*
 * Contract producing a ReportDTO for each of six report kinds (product details, similarity,
 * comparison, list, installation and images) from a matching request. Only the images report also
 * returns an error message through an out parameter.
 */
namespace LormeNix.BuilderProducts.BusinessLayer.Reporting
{
    public interface IConnectorReportingService
    {
        ReportDTO GetProductDetailsReport(ProductDetailsReportRequestDTO productDetailsReportRequest);

        ReportDTO GetProductSimilarityReport(ProductSimilarityReportRequestDTO productSimilarityReportRequest);

        ReportDTO GetProductComparisonReport(ProductComparisonReportRequestDTO productComparisonReportRequest);

        ReportDTO GetProductListReport(ProductListReportRequestDTO productListReportRequest);

        ReportDTO GetProductInstallationReport(ProductInstallationReportRequestDTO productInstallationReportRequest);

        ReportDTO GetProductImagesReport(ProductImagesReportRequestDTO productImagesReportRequest, out string errorMessage);
    }
}
