using System;
using System.Linq;

using DevExpress.XtraReports.UI;

using LormeNix.BuilderProducts.BusinessLayer.Reporting;

namespace LormeNix.BuilderProducts.Reporting.ProductSimilarity
{
    public partial class ProductSimilarityReport : XtraReport
    {
        private readonly ProductSimilarityReportModel _reportModel;

        public ProductSimilarityReport(ProductSimilarityReportModel reportModel, HeaderReport headerReport, FooterReport footerReport)
        {
            // Must come first: the subreport and label fields are only assigned here, so using
            // them earlier would throw.
            InitializeComponent();
            _reportModel = reportModel ?? throw new ArgumentNullException();
            _headerSubreport.ReportSource = headerReport ?? throw new ArgumentNullException();
            _footerSubreport.ReportSource = footerReport ?? throw new ArgumentNullException();
            _regionLabel.Text = _reportModel.Region;
            // If the model has no items, the designer's unfilled subreport instances stay in
            // place.
            CreateSubreports();
            // Visibility is decided per page as the label prints, not once at construction.
            _reportNameContinuedLabel.PrintOnPage += SetContinuedLabelVisibility;
        }

        public string ReportName => _reportNameLabel.Text;
        
        private void CreateSubreports()
        {
            // Only create subreports if it can be guaranteed that there is enough data for a side-by-side comparison.
            if (_reportModel.ProductDetailsItems.Any())
            {
                // The first item feeds both "1" subreports and the second item feeds both "2"
                // subreports.
                var productFilterId1 = _reportModel.ProductDetailsItems.ElementAt(0).Id;
                var productFilterId2 = _reportModel.ProductDetailsItems.ElementAt(1).Id;
                _detailsTableSubreport1.ReportSource = CreateDetailsTableSubreport(productFilterId1);
                _detailsTableSubreport2.ReportSource = CreateDetailsTableSubreport(productFilterId2);
                _schedulesTableSubreport1.ReportSource = CreateSchedulesTableSubreport(productFilterId1);
                _schedulesTableSubreport2.ReportSource = CreateSchedulesTableSubreport(productFilterId2);
            }
        }

        /// <summary>
        /// Each call returns a fresh table already filtered to one product, so the two sides never
        /// share data.
        /// </summary>
        private ProductSimilarityDetailsTable CreateDetailsTableSubreport(int? productFilterId)
        {
            var subreport = new ProductSimilarityDetailsTable();
            subreport.SuspendLayout();
            subreport.SetReportModel(_reportModel, productFilterId);
            return subreport;
        }
        
        private ProductSimilaritySchedulesTable CreateSchedulesTableSubreport(int? productFilterId)
        {
            var subreport = new ProductSimilaritySchedulesTable();
            subreport.SuspendLayout();
            subreport.SetReportModel(_reportModel, productFilterId);
            return subreport;
        }

        /// <summary>
        /// If the report has more than one page, make the "(Continued)" label visible on the second and proceeding pages.
        /// We do this because we need to manage the band's visibility for the last page of the report.
        /// </summary>
        private void SetContinuedLabelVisibility(object sender, PrintOnPageEventArgs e)
        {
            // Don't set any visibility rules if there are no pages
            if(e.PageCount > 0)
            {
                (sender as XRLabel).Visible = e.PageIndex > 0;
            }
        }
    }
}
