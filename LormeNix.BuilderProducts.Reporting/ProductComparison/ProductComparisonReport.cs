/*
 * Lays out a report that shows each comparison's loads, fastener schedules and code reports beside
 * those of its reference, along with the load differences. The constructor binds the layout's
 * controls, fills the header labels from the model and picks the US or non-US load-duration
 * columns. It then reads the table schema and flattens the model into one DataRow per load item,
 * which is bound to the comparisons detail band. While the report prints, a page handler shows the
 * continued title only after the first page. BeforePrint handlers color each difference cell by
 * comparing the printed row's value with the model's threshold.
 */
namespace LormeNix.BuilderProducts.Reporting.ProductComparison
{
	using System;
	using System.IO;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Printing;
	using DevExpress.XtraReports.UI;

	// ReSharper disable InconsistentNaming
	// ReSharper disable ArrangeThisQualifier
	// ReSharper disable SuggestUseVarKeywordEvident
	// ReSharper disable LocalizableElement
    public class ProductComparisonReport : XtraReport
    {
        /// <summary>
        /// These bands, controls and styles stay null until InitializeComponent binds each one by
        /// its name string from the layout resource. A renamed field therefore needs the matching
        /// name in its GetControl or GetStyle call.
        /// </summary>
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private DetailReportBand _comparisonsReportBand;
        private GroupHeaderBand _topMarginGroupHeaderBand;
        private PageFooterBand PageFooter;
        private XRSubreport _headerSubreport;
        private DetailBand _comparisonsBand;
        private GroupHeaderBand _comparisonsGroupHeaderBand;
        private XRTable _comparisonsTable;
        private XRTableRow _comparisonsTableRow;
        private XRTableCell _lormenixFastenerSchedulesCell;
        private XRTableCell _refFastenerSchedulesCell;
        private XRTableCell _speciesCell;
        private XRTableCell _loadDirectionCell;
        private XRTableCell _lormenixLoad100Cell;
        private XRTableCell _refLoad100Cell;
        private XRTableCell _diff100Cell;
        private XRTableCell _lormenixLoadAbove100Cell;
        private XRTableCell _refLoadAbove100Cell;
        private XRTableCell _diffAbove100Cell;
        private XRTableCell _lormenixCodeReportsCell;
        private XRTableCell _refCodeReportsCell;
        private XRLabel _speciesDisplayLabel;
        private XRLabel _connectorNameLabel;
        private XRLabel _referenceNameHeaderLabel;
        private XRLabel _referenceNameLabel;
        private XRShape _connectorNameTriangle;
        private XRLabel _codeReportsLabel;
        private XRLabel _lormenixCodeReportsLabel;
        private XRLabel _refCodeReportsLabel;
        private XRLabel _refFastenerSchedulesLabel;
        private XRLabel _lormenixFastenerSchedulesLabel;
        private XRLabel _fastenerSchedulesLabel;
        private XRLabel _loadAbove100Label;
        private XRLabel _load100Label;
        private XRLabel _above100DiffLabel;
        private XRLabel _above100RefLabel;
        private XRLabel _above100LormenixLabel;
        private XRLabel _100DiffLabel;
        private XRLabel _100RefLabel;
        private XRLabel _speciesLabel;
        private XRLabel _directionLabel;
        private XRLabel _loadsLabel;
        private XRLabel _100LormenixLabel;
        private XRShape _connectorNameRectangle;
        private XRLabel _reportNameContinuedLabel;
        private XRLabel _reportNameLabel;
        private XRLabel _regionLabel;
        private XRLabel _regionHeaderLabel;
        private XRSubreport _footerSubreport;
        private XRControlStyle _tableHeaderStyle;
        private XRControlStyle _connectorNameHeaderStyle;
        private XRControlStyle _connectorNameStyle;
        private XRControlStyle _reportNameTitle;
        private XRControlStyle _regionLabelStyle;
        private XRControlStyle _speciesFilterStyle;
        private XRControlStyle _tableCellStyle;
        private XRControlStyle _referenceConnectorStyle;

        #region Private methods

        /// <summary>
        /// Loads the layout from the named .repx resource and fetches every band, control and style
        /// by name. A name that does not match the layout leaves that field unbound.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer __reportInitializer = new DevExpress.XtraReports.ReportInitializer(this, "LormeNix.BuilderProducts.Reporting.ProductComparison.ProductComparisonReport.repx");
            this.TopMargin = __reportInitializer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = __reportInitializer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.Detail = __reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this._comparisonsReportBand = __reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("_comparisonsReportBand");
            this._topMarginGroupHeaderBand = __reportInitializer.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("_topMarginGroupHeaderBand");
            this.PageFooter = __reportInitializer.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter");
            this._headerSubreport = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("_headerSubreport");
            this._comparisonsBand = __reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("_comparisonsBand");
            this._comparisonsGroupHeaderBand = __reportInitializer.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("_comparisonsGroupHeaderBand");
            this._comparisonsTable = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTable>("_comparisonsTable");
            this._comparisonsTableRow = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("_comparisonsTableRow");
            this._lormenixFastenerSchedulesCell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_lormenixFastenerSchedulesCell");
            this._refFastenerSchedulesCell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_refFastenerSchedulesCell");
            this._speciesCell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_speciesCell");
            this._loadDirectionCell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_loadDirectionCell");
            this._lormenixLoad100Cell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_lormenixLoad100Cell");
            this._refLoad100Cell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_refLoad100Cell");
            this._diff100Cell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_diff100Cell");
            this._lormenixLoadAbove100Cell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_lormenixLoadAbove100Cell");
            this._refLoadAbove100Cell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_refLoadAbove100Cell");
            this._diffAbove100Cell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_diffAbove100Cell");
            this._lormenixCodeReportsCell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_lormenixCodeReportsCell");
            this._refCodeReportsCell = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_refCodeReportsCell");
            this._speciesDisplayLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_speciesDisplayLabel");
            this._connectorNameLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_connectorNameLabel");
            this._referenceNameHeaderLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_referenceNameHeaderLabel");
            this._referenceNameLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_referenceNameLabel");
            this._connectorNameTriangle = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRShape>("_connectorNameTriangle");
            this._codeReportsLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_codeReportsLabel");
            this._lormenixCodeReportsLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_lormenixCodeReportsLabel");
            this._refCodeReportsLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_refCodeReportsLabel");
            this._refFastenerSchedulesLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_refFastenerSchedulesLabel");
            this._lormenixFastenerSchedulesLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_lormenixFastenerSchedulesLabel");
            this._fastenerSchedulesLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_fastenerSchedulesLabel");
            this._loadAbove100Label = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_loadAbove100Label");
            this._load100Label = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_load100Label");
            this._above100DiffLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_above100DiffLabel");
            this._above100RefLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_above100RefLabel");
            this._above100LormenixLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_above100LormenixLabel");
            this._100DiffLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_100DiffLabel");
            this._100RefLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_100RefLabel");
            this._speciesLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_speciesLabel");
            this._directionLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_directionLabel");
            this._loadsLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_loadsLabel");
            this._100LormenixLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_100LormenixLabel");
            this._connectorNameRectangle = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRShape>("_connectorNameRectangle");
            this._reportNameContinuedLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_reportNameContinuedLabel");
            this._reportNameLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_reportNameLabel");
            this._regionLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_regionLabel");
            this._regionHeaderLabel = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("_regionHeaderLabel");
            this._footerSubreport = __reportInitializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("_footerSubreport");
            this._tableHeaderStyle = __reportInitializer.GetStyle("_tableHeaderStyle");
            this._connectorNameHeaderStyle = __reportInitializer.GetStyle("_connectorNameHeaderStyle");
            this._connectorNameStyle = __reportInitializer.GetStyle("_connectorNameStyle");
            this._reportNameTitle = __reportInitializer.GetStyle("_reportNameTitle");
            this._regionLabelStyle = __reportInitializer.GetStyle("_regionLabelStyle");
            this._speciesFilterStyle = __reportInitializer.GetStyle("_speciesFilterStyle");
            this._tableCellStyle = __reportInitializer.GetStyle("_tableCellStyle");
            this._referenceConnectorStyle = __reportInitializer.GetStyle("_referenceConnectorStyle");
        }
        #endregion
        /// <summary>
        /// The DataSet starts empty. The constructor fills its table structure from
        /// DataSourceSchema before any rows are added.
        /// </summary>
        private readonly ProductComparisonReportModel _reportModel;
        private readonly DataSet _dataSet = new DataSet();

        /// <summary>
        /// Rows are indexed by these strings, so each one must match a column or table name that
        /// DataSourceSchema defines. A missing column makes the DataRow indexer throw.
        /// </summary>
        private const string _productComparisonDataTableName = "ProductComparisonDataTable";
        private const string _nameColumnName = "Name";
        private const string _referenceNameColumnName = "ReferenceName";
        private const string _scheduleNameColumnName = "ScheduleName";
        private const string _speciesColumnName = "Species";
        private const string _loadDirectionColumnName = "LoadDirection";
        private const string _load100ColumnName = "Load100";
        private const string _referenceLoad100ColumnName = "ReferenceLoad100";
        private const string _difference100ColumnName = "Difference100";
        private const string _loadAbove100ColumnName = "LoadAbove100";
        private const string _referenceLoadAbove100ColumnName = "ReferenceLoadAbove100";
        private const string _differenceAbove100ColumnName = "DifferenceAbove100";
        private const string _fastenerSchedulesColumnName = "FastenerSchedules";
        private const string _referenceFastenerSchedulesColumnName = "ReferenceFastenerSchedules";
        private const string _codeReportsColumnName = "CodeReports";
        private const string _referenceCodeReportsColumnName = "ReferenceCodeReports";
        private const string _hasLoadsColumnName = "HasLoads";
        private const string _speciesMergeKeyName = "SpeciesMergeKey";
        private const string _fastenerSchedulesMergeKeyName = "FastenerSchedulesMergeKey";
        private const string _refFastenerSchedulesMergeKeyName = "RefFastenerSchedulesMergeKey";
        private const string _codeReportsMergeKeyName = "CodeReportsMergeKey";
        private const string _refCodeReportsMergeKeyName = "ReferenceCodeReportsMergeKey";

        /// <summary>
        /// These labels are chosen by region in the constructor and must agree with the Load160 or
        /// Load115 values that PopulateComparisonsDataTable writes.
        /// </summary>
        private const string _115PercentLabel = "115%";
        private const string _160PercentLabel = "160%";
        private const string _allowableLoadsLabel = "Allowable Loads (lbs)";
        private const string _factoredResistancesLabel = "Factored Resistances (lbs)";

        private const string _speciesDisplayLabelText = "Species: ";

        public ProductComparisonReport(
            ProductComparisonReportModel reportModel,
            HeaderReport headerReport,
            FooterReport footerReport)
        {
            // Must run first, because every control field used below is null until the layout is
            // bound.
            this.InitializeComponent();

            this._reportModel = reportModel ?? throw new ArgumentNullException(nameof(reportModel));
            this._headerSubreport.ReportSource = headerReport ?? throw new ArgumentNullException(nameof(headerReport));
            this._footerSubreport.ReportSource = footerReport ?? throw new ArgumentNullException(nameof(footerReport));

            this._regionLabel.Text = this._reportModel.RegionLabelText;

            // A blank or null filter leaves the label with whatever text the layout gives it.
            // Otherwise the text reads, for example, "Species: SPF".
            if (!string.IsNullOrWhiteSpace(this._reportModel.MaterialSpeciesFilter))
            {
                this._speciesDisplayLabel.Text = _speciesDisplayLabelText + this._reportModel.MaterialSpeciesFilter;
            }

            // Only DesignRegion.US gets the 160% column and allowable-load wording. Every other
            // region falls to the 115% factored-resistance wording.
            if (this._reportModel.Region == Common.GeneralProperties.DesignRegion.US)
            {
                this._loadAbove100Label.Text = _160PercentLabel;
                this._loadsLabel.Text = _allowableLoadsLabel;
            }
            else
            {
                this._loadAbove100Label.Text = _115PercentLabel;
                this._loadsLabel.Text = _factoredResistancesLabel;
            }
            
            // Reading the schema must precede PopulateComparisonsDataTable, which looks up the
            // table by _productComparisonDataTableName.
            using (StringReader reader = new StringReader(DataSourceSchema))
            {
                _dataSet.ReadXml(reader);
            }

            // With no comparison items, no rows are added and the detail band's DataSource is not
            // set here.
            if (this._reportModel.ProductComparisonItems != null)
            {
                PopulateComparisonsDataTable();
            }

            this._reportNameContinuedLabel.PrintOnPage += SetContinuedLabelVisibility;
            // Each difference cell passes its own column name, so one handler can color both the
            // 100% and the above-100% differences.
            this._diff100Cell.BeforePrint += (sender, e) =>
            {
                SetLoadDifferenceTextColor(sender, _difference100ColumnName);
            };
            this._diffAbove100Cell.BeforePrint += (sender, e) =>
            {
                SetLoadDifferenceTextColor(sender, _differenceAbove100ColumnName);
            };
        }

        /// <summary>
        /// Returns the report title text as set in the layout.
        /// </summary>
        public string ReportName => this._reportNameLabel.Text;

        /// <summary>
        /// Flattens comparison, then schedule item, then load item into one row per load item. The
        /// comparison-level and schedule-level values repeat on every row beneath them.
        /// </summary>
        private void PopulateComparisonsDataTable()
        {
            foreach (var comparison in this._reportModel.ProductComparisonItems)
            {
                foreach (var scheduleItem in comparison.ScheduleItems)
                {
                    foreach (var loadItem in scheduleItem.LoadItems)
                    {
                        DataRow row = this._dataSet.Tables[_productComparisonDataTableName].NewRow();

                        row[_nameColumnName] = comparison.Name;
                        row[_referenceNameColumnName] = comparison.ReferenceName;
                        row[_scheduleNameColumnName] = scheduleItem.ScheduleName;
                        row[_speciesColumnName] = loadItem.Species;
                        row[_loadDirectionColumnName] = loadItem.LoadDirection;
                        row[_load100ColumnName] = loadItem.Load100;
                        row[_referenceLoad100ColumnName] = loadItem.ReferenceLoad100;
                        row[_difference100ColumnName] = loadItem.Difference100;

                        // The shared "above 100" columns take the 160% values for US and the 115%
                        // values otherwise, matching the header text chosen in the constructor.
                        if (this._reportModel.Region == Common.GeneralProperties.DesignRegion.US)
                        {
                            row[_loadAbove100ColumnName] = loadItem.Load160;
                            row[_referenceLoadAbove100ColumnName] = loadItem.ReferenceLoad160;
                            row[_differenceAbove100ColumnName] = loadItem.Difference160;
                        }
                        else
                        {
                            row[_loadAbove100ColumnName] = loadItem.Load115;
                            row[_referenceLoadAbove100ColumnName] = loadItem.ReferenceLoad115;
                            row[_differenceAbove100ColumnName] = loadItem.Difference115;
                        }

                        row[_fastenerSchedulesColumnName] = scheduleItem.FastenerSchedules;
                        row[_referenceFastenerSchedulesColumnName] = scheduleItem.ReferenceFastenerSchedules;
                        row[_codeReportsColumnName] = comparison.CodeReports;
                        row[_referenceCodeReportsColumnName] = comparison.ReferenceCodeReports;

                        row[_hasLoadsColumnName] = loadItem.HasLoadValues;

                        // Each merge key appends the comparison and schedule names to the value.
                        // The same species under different schedules therefore gets different
                        // keys: "SPF" for comparison "A" and schedule "S1" gives "SPFAS1", while
                        // schedule "S2" gives "SPFAS2".
                        row[_speciesMergeKeyName] = loadItem.Species + comparison.Name + scheduleItem.ScheduleName;
                        row[_fastenerSchedulesMergeKeyName] = scheduleItem.FastenerSchedules + comparison.Name + scheduleItem.ScheduleName;
                        row[_refFastenerSchedulesMergeKeyName] = scheduleItem.ReferenceFastenerSchedules + comparison.Name + scheduleItem.ScheduleName;
                        // Code report keys leave out the schedule name, so they stay equal across
                        // every schedule of the same comparison.
                        row[_codeReportsMergeKeyName] = comparison.CodeReports + comparison.Name;
                        row[_refCodeReportsMergeKeyName] = comparison.ReferenceCodeReports + comparison.Name;

                        this._dataSet.Tables[_productComparisonDataTableName].Rows.Add(row);
                    }
                }
            }

            // The band is bound only after all rows exist.
            this._comparisonsReportBand.DataSource = this._dataSet.Tables[_productComparisonDataTableName];
            this._comparisonsReportBand.DataMember = _productComparisonDataTableName;
        }

        /// <summary>
        /// Runs for each page the label prints on and hides it on the first page, so "continued"
        /// appears only on later pages. When PageCount is 0, visibility is left unchanged.
        /// </summary>
        private void SetContinuedLabelVisibility(object sender, PrintOnPageEventArgs e)
        {
            if (e.PageCount > 0)
            {
                (sender as XRLabel).Visible = e.PageIndex > 0;
            }
        }

        /// <summary>
        /// Colors a difference cell from the row being printed. When no threshold is set, the color
        /// is left as it is. If the current row is not a DataRowView, nothing changes.
        /// </summary>
        private void SetLoadDifferenceTextColor(object sender, string columnName)
        {
            if (this._reportModel.PercentDiffThreshold.HasValue)
            {
                if (this._comparisonsBand.Report.GetCurrentRow() is DataRowView comparisonRow)
                {
                    // Strips "%" before parsing with decimal.TryParse, which uses the current
                    // culture. For example, "-12.5%" parses as -12.5.
                    string percentString = comparisonRow.Row[columnName].ToString().Replace("%", string.Empty);
                    if (decimal.TryParse(percentString, out decimal percentValue))
                    {
                        // With a threshold of 10, -12.5 is at or below -10 and turns red. A value
                        // of -5, a positive value, or text that does not parse falls through to
                        // black. The color is reset on every row because the cell control is
                        // reused from row to row.
                        if (percentValue <= -this._reportModel.PercentDiffThreshold.Value)
                        {
                            (sender as XRControl).ForeColor = Color.Red;
                            return;
                        }
                    }

                    (sender as XRControl).ForeColor = Color.Black;
                }
            }
        }
    }
}
