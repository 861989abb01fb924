using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
namespace LormeNix.BuilderProducts.Reporting.ProductSimilarity {
partial class ProductSimilarityReport{
	private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
	private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
	private DevExpress.XtraReports.UI.DetailBand Detail;
	private DevExpress.XtraReports.UI.DetailReportBand _detailsDetailReportBand;
	private DevExpress.XtraReports.UI.DetailReportBand _schedulesDetailReportBand;
	private DevExpress.XtraReports.UI.GroupHeaderBand _topMarginGroupHeaderBand;
	private DevExpress.XtraReports.UI.XRSubreport _headerSubreport;
	private DevExpress.XtraReports.UI.XRSubreport _footerSubreport;
	private DevExpress.XtraReports.UI.DetailBand _detailsTableDetailBand;
	private DevExpress.XtraReports.UI.XRSubreport _detailsTableSubreport2;
	private DevExpress.XtraReports.UI.XRSubreport _detailsTableSubreport1;
	private DevExpress.XtraReports.UI.DetailBand _schedulesDetailBand;
	private DevExpress.XtraReports.UI.XRSubreport _schedulesTableSubreport2;
	private DevExpress.XtraReports.UI.XRSubreport _schedulesTableSubreport1;
	private DevExpress.XtraReports.UI.XRLabel _regionHeaderLabel;
	private DevExpress.XtraReports.UI.XRLabel _regionLabel;
	private DevExpress.XtraReports.UI.XRLabel _reportNameContinuedLabel;
	private DevExpress.XtraReports.UI.XRLabel _reportNameLabel;
	private DevExpress.XtraReports.UI.XRControlStyle _sectionHeadersStyle;
	private DevExpress.XtraReports.UI.XRControlStyle _reportNameTitleStyle;
	private DevExpress.XtraReports.UI.XRControlStyle _regionLabelStyle;

	private void InitializeComponent() {
		DevExpress.XtraReports.ReportInitializer reportInitializer = new DevExpress.XtraReports.ReportInitializer(this, "LormeNix.BuilderProducts.Reporting.ProductSimilarity.ProductSimilarityReport.repx");
		this.TopMargin = reportInitializer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
		this.BottomMargin = reportInitializer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
		this.Detail = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
		this._detailsDetailReportBand = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("_detailsDetailReportBand");
		this._schedulesDetailReportBand = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("_schedulesDetailReportBand");
		this._topMarginGroupHeaderBand = reportInitializer.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("_topMarginGroupHeaderBand");
		this._headerSubreport = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("_headerSubreport");
		this._footerSubreport = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("_footerSubreport");
		this._detailsTableDetailBand = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("_detailsTableDetailBand");
		this._detailsTableSubreport2 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("_detailsTableSubreport2");
		this._detailsTableSubreport2.ReportSource = new ProductSimilarityDetailsTable();
		this._detailsTableSubreport1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("_detailsTableSubreport1");
		this._detailsTableSubreport1.ReportSource = new ProductSimilarityDetailsTable();
		this._schedulesDetailBand = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("_schedulesDetailBand");
		this._schedulesTableSubreport2 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("_schedulesTableSubreport2");
		this._schedulesTableSubreport2.ReportSource = new ProductSimilaritySchedulesTable();
		this._schedulesTableSubreport1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("_schedulesTableSubreport1");
		this._schedulesTableSubreport1.ReportSource = new ProductSimilaritySchedulesTable();
		this._regionHeaderLabel = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_regionHeaderLabel");
		this._regionLabel = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_regionLabel");
		this._reportNameContinuedLabel = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_reportNameContinuedLabel");
		this._reportNameLabel = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_reportNameLabel");
		this._sectionHeadersStyle = reportInitializer.GetStyle("_sectionHeadersStyle");
		this._reportNameTitleStyle = reportInitializer.GetStyle("_reportNameTitleStyle");
		this._regionLabelStyle = reportInitializer.GetStyle("_regionLabelStyle");
	}
}
}
