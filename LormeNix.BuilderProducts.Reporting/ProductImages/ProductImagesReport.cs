/*
 * Builds the printable product images report. The layout is loaded from an embedded resource, its
 * data schema is read into a DataSet, and one table row is added for each entry item of the model.
 * The header and footer are supplied as subreports, and a handler shows the continued title only
 * after the first page. The model's items are read only once, here in the constructor, so the
 * model must already be populated.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;

namespace LormeNix.BuilderProducts.Reporting.ProductImages
{
    public class ProductImagesReport : XtraReport
    {
        private static readonly string _productImagesDataTableName = "ProductImageDataTable";
        private static readonly string _nameColumnName = "Name";
        private static readonly string _quantityColumnName = "Quantity";
        private static readonly string _imageColumnName = "Image";
        private static readonly string _fastenerDetailsColumnName = "FastenerDetails";
        private static readonly string _codeReports = "CodeReports";
        private static readonly string _codeReportsNotAvailable = "None";
        private static readonly string _fastenersNotAvailable = "None";
        private static readonly string _delimiter = ", ";

        private readonly ProductImagesReportModel _reportModel;
        private readonly DataSet _dataSet = new DataSet();

        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private DetailReportBand _productImagesDetailReportBand;
        private GroupHeaderBand _topMarginGroupHeaderBand;
        private XRSubreport _headerSubreport;
        private XRSubreport _footerSubreport;
        private DetailBand _productimagesDetailBand;
        private XRLabel _imageBordersLabel;
        private XRLabel _codeReportsHeaderLabel;
        private XRLabel _schedulesHeaderLabel;
        private XRLabel _fastenersLabel;
        private XRLabel _codeReportsLabel;
        private XRPictureBox _productImage;
        private XRLabel _connectorNameLabel;
        private XRShape shape1;
        private XRLabel _quantityLabel;
        private XRShape _connectorNameShape2;
        private XRLabel _regionHeaderLabel;
        private XRLabel _regionLabel;
        private XRLabel _reportNameContinuedLabel;
        private XRLabel _reportNameLabel;
        private XRControlStyle _connectorNameHeaderStyle;
        private XRControlStyle _sectionHeadersStyle;
        private XRControlStyle _connectorNameStyle;
        private XRControlStyle _reportNameTitleStyle;
        private XRControlStyle _regionLabelStyle;
        private XRControlStyle _quantityLabelStyle;
        private XRControlStyle _fastenersHeaderLabelStyle;
        private XRControlStyle _fastenersLabelStyle;
        private XRControlStyle _codeReportsHeaderLabelStyle;
        private XRControlStyle _codeReportsLabelStyle;
        
        public ProductImagesReport(ProductImagesReportModel reportModel, HeaderReport headerReport, FooterReport footerReport)
        {
            // This must run first, because the subreport and label fields stay null until the
            // layout is loaded and assigned.
            InitializeComponent();

            _reportModel = reportModel ?? throw new ArgumentNullException();
            _headerSubreport.ReportSource = headerReport ?? throw new ArgumentNullException();
            _footerSubreport.ReportSource = footerReport ?? throw new ArgumentNullException();
            _regionLabel.Text = _reportModel.Region;

            // The schema XML must define ProductImageDataTable with the columns used below, since
            // each row is created from that table.
            using (var stringReader = new StringReader(base.DataSourceSchema))
            {
                _dataSet.ReadXml(stringReader);
            }

            // With no items, the detail band is left without a data source.
            if (_reportModel.ProductImagesEntryItems.Any())
                PopulateProductImagesDataTable();

            _reportNameContinuedLabel.PrintOnPage += SetContinuedLabelVisibility;
        }

        public string ReportName => _reportNameLabel.Text;

        private void PopulateProductImagesDataTable()
        {
            foreach (var productImagesEntryItem in _reportModel.ProductImagesEntryItems)
            {
                var dataRow = _dataSet.Tables[_productImagesDataTableName].NewRow();
                string fastenerDetailsText = null;
                ProductScheduleItem firstScheduleItem = productImagesEntryItem.ScheduleItems.FirstOrDefault();
                if (firstScheduleItem != null)
                    fastenerDetailsText = firstScheduleItem.FastenerDetails.Replace(_delimiter, Environment.NewLine);
                dataRow[_nameColumnName] = productImagesEntryItem.Name;
                // A quantity of 5 prints as "Quantity: 5", and a missing quantity leaves the cell
                // empty.
                dataRow[_quantityColumnName] = productImagesEntryItem.Quantity.HasValue ? $"Quantity: {productImagesEntryItem.Quantity}" : null;
                dataRow[_imageColumnName] = productImagesEntryItem.ImageUri;
                dataRow[_codeReports] = !string.IsNullOrWhiteSpace(productImagesEntryItem.CodeReports) ? productImagesEntryItem.CodeReports : _codeReportsNotAvailable;
                dataRow[_fastenerDetailsColumnName] = !string.IsNullOrWhiteSpace(fastenerDetailsText) ? fastenerDetailsText : _fastenersNotAvailable;

                _dataSet.Tables[_productImagesDataTableName].Rows.Add(dataRow);
            }

            // Binding the table after all rows are added lets the detail band repeat once per row.
            _productImagesDetailReportBand.DataSource = _dataSet.Tables[_productImagesDataTableName];
            _productImagesDetailReportBand.DataMember = _productImagesDataTableName;
        }

        private void SetContinuedLabelVisibility(object sender, PrintOnPageEventArgs e)
        {
            // Visibility changes only when PageCount is positive; the label is then hidden on the
            // first page (index 0) and shown on all later pages.
            if (e.PageCount > 0)
                (sender as XRLabel).Visible = e.PageIndex > 0;
        }

        /// <summary>
        /// Each field is assigned by looking up the control or style of the same name in the
        /// embedded layout resource, through ReportInitializer.
        /// </summary>
        private void InitializeComponent()
        {
            var reportInitializer = new ReportInitializer(this, "LormeNix.BuilderProducts.Reporting.ProductImages.ProductImagesReport.repx");
            TopMargin = reportInitializer.GetControl<TopMarginBand>("TopMargin");
            BottomMargin = reportInitializer.GetControl<BottomMarginBand>("BottomMargin");
            Detail = reportInitializer.GetControl<DetailBand>("Detail");
            _productImagesDetailReportBand = reportInitializer.GetControl<DetailReportBand>("_productImagesDetailReportBand");
            _topMarginGroupHeaderBand = reportInitializer.GetControl<GroupHeaderBand>("_topMarginGroupHeaderBand");
            _headerSubreport = reportInitializer.GetControl<XRSubreport>("_headerSubreport");
            _footerSubreport = reportInitializer.GetControl<XRSubreport>("_footerSubreport");
            _productimagesDetailBand = reportInitializer.GetControl<DetailBand>("_productimagesDetailBand");
            _imageBordersLabel = reportInitializer.GetControl<XRLabel>("_imageBordersLabel");
            _codeReportsHeaderLabel = reportInitializer.GetControl<XRLabel>("_codeReportsHeaderLabel");
            _schedulesHeaderLabel = reportInitializer.GetControl<XRLabel>("_schedulesHeaderLabel");
            _fastenersLabel = reportInitializer.GetControl<XRLabel>("_fastenersLabel");
            _codeReportsLabel = reportInitializer.GetControl<XRLabel>("_codeReportsLabel");
            _productImage = reportInitializer.GetControl<XRPictureBox>("_productImage");
            _connectorNameLabel = reportInitializer.GetControl<XRLabel>("_connectorNameLabel");
            shape1 = reportInitializer.GetControl<XRShape>("shape1");
            _quantityLabel = reportInitializer.GetControl<XRLabel>("_quantityLabel");
            _connectorNameShape2 = reportInitializer.GetControl<XRShape>("_connectorNameShape2");
            _regionHeaderLabel = reportInitializer.GetControl<XRLabel>("_regionHeaderLabel");
            _regionLabel = reportInitializer.GetControl<XRLabel>("_regionLabel");
            _reportNameContinuedLabel = reportInitializer.GetControl<XRLabel>("_reportNameContinuedLabel");
            _reportNameLabel = reportInitializer.GetControl<XRLabel>("_reportNameLabel");
            _connectorNameHeaderStyle = reportInitializer.GetStyle("_connectorNameHeaderStyle");
            _sectionHeadersStyle = reportInitializer.GetStyle("_sectionHeadersStyle");
            _connectorNameStyle = reportInitializer.GetStyle("_connectorNameStyle");
            _reportNameTitleStyle = reportInitializer.GetStyle("_reportNameTitleStyle");
            _regionLabelStyle = reportInitializer.GetStyle("_regionLabelStyle");
            _quantityLabelStyle = reportInitializer.GetStyle("_quantityLabelStyle");
            _fastenersHeaderLabelStyle = reportInitializer.GetStyle("_fastenersHeaderLabelStyle");
            _fastenersLabelStyle = reportInitializer.GetStyle("_fastenersLabelStyle");
            _codeReportsHeaderLabelStyle = reportInitializer.GetStyle("_codeReportsHeaderLabelStyle");
            _codeReportsLabelStyle = reportInitializer.GetStyle("_codeReportsLabelStyle");
        }
    }
}
