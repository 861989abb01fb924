/*
 * Builds a product-details report from a report model by reading a DataSet schema, filling three
 * tables (general info, a property grid laid out three per row, and fastener schedules) and
 * binding each one to its own detail report band. The constructor binds the layout controls first,
 * then attaches the header and footer subreports, reads the schema, and populates the tables only
 * when the model carries a product item. It then hooks the print events. At print time those
 * handlers switch the schedules section between its data, no-data and no-loads sub-bands, and show
 * the continued title only after the first page.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;

namespace LormeNix.BuilderProducts.Reporting.ProductDetails
{
    public class ProductDetailsReport : XtraReport
    {
        #region Constants

        /// <summary>
        /// Table names are used to look up tables that the schema read in the constructor creates,
        /// so they must match the table names in that schema exactly.
        /// </summary>
        private static readonly string _generalInfoDataTableName = "GeneralInfoDataTable";
        private static readonly string _detailsDataTableName = "DetailsDataTable";
        private static readonly string _schedulesDataTableName = "FastenerSchedulesDataTable";

        /// <summary>
        /// Column names index DataRow cells, so each one must exist in the matching schema table or
        /// the assignment throws.
        /// </summary>
        private static readonly string _nameColumnName = "Name";
        private static readonly string _descriptionColumnName = "Description";
        private static readonly string _imageColumnName = "Image";
        private static readonly string _connectorGroupColumnName = "ConnectorGroup";
        private static readonly string _seriesColumnName = "Series";
        private static readonly string _finishColumnName = "Finish";
        private static readonly string _msrpColumnName = "MSRP";
        private static readonly string _containerQuantityColumnName = "ContainerQuantity";
        private static readonly string _codeReportsColumnName = "CodeReports";

        private static readonly string _detail1ColumnName = "Detail1";
        private static readonly string _detail2ColumnName = "Detail2";
        private static readonly string _detail3ColumnName = "Detail3";
        private static readonly string _value1ColumnName = "Value1";
        private static readonly string _value2ColumnName = "Value2";
        private static readonly string _value3ColumnName = "Value3";

        private static readonly string _applicationTypeColumnName = "ApplicationType";
        private static readonly string _scheduleNameColumnName = "ScheduleName";
        private static readonly string _fastenerDetailsColumnName = "FastenerDetails";
        private static readonly string _speciesColumnName = "Species";
        private static readonly string _directionColumnName = "Direction";
        private static readonly string _durationColumnName = "Duration";
        private static readonly string _loadColumnName = "Load";
        /// <summary>
        /// A boolean column that is stored per schedule row so the group-header handler can read it
        /// back from the current row while printing.
        /// </summary>
        private static readonly string _hasValidLoadDataColumnName = "HasValidLoadData";

        #endregion

        #region Fields

        /// <summary>
        /// This field is set once in the constructor and is never null afterward. All three
        /// Populate methods read the product item through it.
        /// </summary>
        private readonly ProductDetailsReportModel _reportModel;

        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private DetailReportBand _generalInfoDetailReportBand;
        private DetailReportBand _detailsDetailReportBand;
        private DetailReportBand _schedulesDetailReportBand;
        private GroupHeaderBand _topMarginGroupHeaderBand;
        private XRSubreport _headerSubreport;
        private XRSubreport _footerSubreport;
        private DetailBand _generalInfoDetailsBand;
        private XRLine line2;
        private XRLabel _generalInfoHeaderLabel;
        private XRLabel _connectorDescriptionLabel;
        private XRLabel _generalInfoMSRPHeaderLabel;
        private XRLabel _generalInfoSeriesHeaderLabel;
        private XRLabel _generalInfoCodeReportsHeaderLabel;
        private XRLabel _generalInfoContainerQtyHeaderLabel;
        private XRLabel _generalInfoConnectorGroupHeaderLabel;
        private XRLabel _generalInfoFinishHeaderLabel;
        private XRLabel _generalInfoCodeReportsLabel;
        private XRLabel _generalInfoContainerQtyLabel;
        private XRLabel _generalInfoMSRPLabel;
        private XRLabel _generalInfoFinishLabel;
        private XRLabel _generalInfoSeriesLabel;
        private XRLabel _generalInfoConnectorGroupLabel;
        private XRPictureBox _connectorImage;
        private XRLabel _connectorNameLabel;
        private XRShape shape1;
        private XRShape _connectorNameShape2;
        private DetailBand _detailsTableDetailBand;
        private GroupHeaderBand _detailsTableGroupHeaderBand;
        private GroupFooterBand _detailsGroupFooterBand;
        private XRTable _detailsTable;
        private XRTableRow tableRow1;
        private XRTableCell _detailsTableEmptyLeftIndentCell;
        private XRTableCell _detailsTableDetails1Cell;
        private XRTableCell _detailsTableValue1Cell;
        private XRTableCell _detailsTableDetails2Cell;
        private XRTableCell _detailsTableValue2Cell;
        private XRTableCell _detailsTableDetails3Cell;
        private XRTableCell _detailsTableValue3Cell;
        private XRLine line1;
        private XRLabel _detailsHeaderLabel;
        private XRLabel _detailFooterEmptyLabel;
        private DetailBand _schedulesDetailBand;
        private GroupHeaderBand _schedulesGroupHeaderBand;
        private GroupHeaderBand _schedulesTitleGroupHeaderBand;
        private SubBand _schedulesHasDataSubBand;
        private SubBand _schedulesNoDataSubBand;
        private SubBand _schedulesNoLoadsSubBand;
        private XRTable _schedulesTable;
        private XRTableRow tableRow5;
        private XRTableCell _schedulesTableLeftIndentLabel;
        private XRTableCell _schedulesTableSpeciesLabel;
        private XRTableCell _schedulesTableDirectionLabel;
        private XRTableCell _schedulesTableDurationLabel;
        private XRTableCell _schedulesTableLoadLabel;
        private XRLabel _noSchedulesDataLabel;
        private XRLabel _noLoadsAvailableLabel;
        private XRLabel _fastenerDetailsHeaderLabel;
        private XRLabel _scheduleNameHeaderLabel;
        private XRLabel _applicationTypeHeaderLabel;
        private XRLabel _fastenerDetailsLabel;
        private XRLabel _scheduleNameLabel;
        private XRLabel _applicationTypeLabel;
        private XRTable _schedulesHeaderTable;
        private XRTableRow tableRow3;
        private XRTableCell _schedulesSpeciesHeaderLabel;
        private XRTableCell _schedulesDirectionHeaderLabel;
        private XRTableCell _schedulesDurationHeaderLabel;
        private XRTableCell _schedulesLoadHeaderLabel;
        private XRLabel _speciesLabel;
        private XRLine line4;
        private XRLabel _fastenerSchedulesHeaderLabel;
        private XRLabel _reportNameContinuedLabel;
        private XRLabel _reportNameLabel;
        private XRLabel _regionLabel;
        private XRLabel _regionHeaderLabel;
        private XRControlStyle _tableHeaderStyle;
        private XRControlStyle _tableRowEvenStyle;
        private XRControlStyle _fastenerScheduleGroupHeaderStyle;
        private XRControlStyle _connectorNameHeaderStyle;
        private XRControlStyle _tableRowOddStyle;
        private XRControlStyle _sectionHeadersStyle;
        private XRControlStyle _fastenerScheduleGroupInfoStyle;
        private XRControlStyle _headerLineStyle;
        private XRControlStyle _generalInfoStyle;
        private XRControlStyle _generalInfoHeaderStyle;
        private XRControlStyle _connectorDescriptionStyle;
        private XRControlStyle _connectorNameStyle;
        private XRControlStyle _reportNameTitle;
        private XRControlStyle _regionLabelStyle;
        private XRControlStyle _speciesFilterStyle;
        private XRControlStyle _noLoadsAvailableStyle;

        #endregion

        #region Properties

        /// <summary>
        /// This exposes the title text as it stands in the loaded layout. Nothing in this class
        /// assigns it.
        /// </summary>
        public string ReportName => _reportNameLabel.Text;

        #endregion

        #region Initialization

        /// <summary>
        /// All three arguments are required. Passing null for any of them throws
        /// ArgumentNullException with no parameter name.
        /// </summary>
        public ProductDetailsReport(ProductDetailsReportModel reportModel, HeaderReport headerReport, FooterReport footerReport)
        {
            // This must run first, because every later step dereferences the control fields that
            // it assigns.
            InitializeComponent();

            _reportModel = reportModel ?? throw new ArgumentNullException();
            _headerSubreport.ReportSource = headerReport ?? throw new ArgumentNullException();
            _footerSubreport.ReportSource = footerReport ?? throw new ArgumentNullException();
            
            // This copies plain text from the model into labels. Unlike the data tables, these
            // labels are set even when the product item is null.
            _regionLabel.Text = _reportModel.Region;
            _speciesLabel.Text = _reportModel.SpeciesFilterLabel;

            // The schema must be loaded before any Populate call. DataSet.Tables[name] returns
            // null for an unknown table, so NewRow would then throw NullReferenceException.
            using (var reader = new StringReader(DataSourceSchema))
            {
#pragma warning disable CA1305 // Specify IFormatProvider (Resharper doesn't know what formats are contained in the schema file)
                _dataSet.ReadXml(reader);
#pragma warning restore CA1305
            }

            // Root report is NOT the one displaying general info in this scenario, which is unfortunate
            if (_reportModel.ProductDetailsItem != null)
            {
                // When the product item is null, none of these methods run and no band gets a
                // DataSource from this code.
                PopulateGeneralInfoDataTable();
                PopulateDetailsDataTable();
                PopulateSchedulesDataTable();
            }
            
            // The handlers are attached after the data is bound. They run only while the document
            // is generated, not during construction.
            _reportNameContinuedLabel.PrintOnPage += SetContinuedLabelVisibility;
            _schedulesDetailReportBand.BeforePrint += SetVisibleSchedulesSubBand;
            _schedulesGroupHeaderBand.BeforePrint += SetVisibilityNoLoadsSubBand;
        }

        /// <summary>
        /// Each field is filled by asking the initializer for the element whose name string equals
        /// the field's name. Controls come first and styles second, so renaming a control in the
        /// layout requires the same change here.
        /// </summary>
        private void InitializeComponent()
        {
            var initializer = new ReportInitializer(this, "LormeNix.BuilderProducts.Reporting.ProductDetails.ProductDetailsReport.repx");

            TopMargin = initializer.GetControl<TopMarginBand>("TopMargin");
            BottomMargin = initializer.GetControl<BottomMarginBand>("BottomMargin");
            Detail = initializer.GetControl<DetailBand>("Detail");
            _generalInfoDetailReportBand = initializer.GetControl<DetailReportBand>("_generalInfoDetailReportBand");
            _detailsDetailReportBand = initializer.GetControl<DetailReportBand>("_detailsDetailReportBand");
            _schedulesDetailReportBand = initializer.GetControl<DetailReportBand>("_schedulesDetailReportBand");
            _topMarginGroupHeaderBand = initializer.GetControl<GroupHeaderBand>("_topMarginGroupHeaderBand");
            _headerSubreport = initializer.GetControl<XRSubreport>("_headerSubreport");
            _footerSubreport = initializer.GetControl<XRSubreport>("_footerSubreport");
            _generalInfoDetailsBand = initializer.GetControl<DetailBand>("_generalInfoDetailsBand");
            line2 = initializer.GetControl<XRLine>("line2");
            _generalInfoHeaderLabel = initializer.GetControl<XRLabel>("_generalInfoHeaderLabel");
            _connectorDescriptionLabel = initializer.GetControl<XRLabel>("_connectorDescriptionLabel");
            _generalInfoMSRPHeaderLabel = initializer.GetControl<XRLabel>("_generalInfoMSRPHeaderLabel");
            _generalInfoSeriesHeaderLabel = initializer.GetControl<XRLabel>("_generalInfoSeriesHeaderLabel");
            _generalInfoCodeReportsHeaderLabel = initializer.GetControl<XRLabel>("_generalInfoCodeReportsHeaderLabel");
            _generalInfoContainerQtyHeaderLabel = initializer.GetControl<XRLabel>("_generalInfoContainerQtyHeaderLabel");
            _generalInfoConnectorGroupHeaderLabel = initializer.GetControl<XRLabel>("_generalInfoConnectorGroupHeaderLabel");
            _generalInfoFinishHeaderLabel = initializer.GetControl<XRLabel>("_generalInfoFinishHeaderLabel");
            _generalInfoCodeReportsLabel = initializer.GetControl<XRLabel>("_generalInfoCodeReportsLabel");
            _generalInfoContainerQtyLabel = initializer.GetControl<XRLabel>("_generalInfoContainerQtyLabel");
            _generalInfoMSRPLabel = initializer.GetControl<XRLabel>("_generalInfoMSRPLabel");
            _generalInfoFinishLabel = initializer.GetControl<XRLabel>("_generalInfoFinishLabel");
            _generalInfoSeriesLabel = initializer.GetControl<XRLabel>("_generalInfoSeriesLabel");
            _generalInfoConnectorGroupLabel = initializer.GetControl<XRLabel>("_generalInfoConnectorGroupLabel");
            _connectorImage = initializer.GetControl<XRPictureBox>("_connectorImage");
            _connectorNameLabel = initializer.GetControl<XRLabel>("_connectorNameLabel");
            shape1 = initializer.GetControl<XRShape>("shape1");
            _connectorNameShape2 = initializer.GetControl<XRShape>("_connectorNameShape2");
            _detailsTableDetailBand = initializer.GetControl<DetailBand>("_detailsTableDetailBand");
            _detailsTableGroupHeaderBand = initializer.GetControl<GroupHeaderBand>("_detailsTableGroupHeaderBand");
            _detailsGroupFooterBand = initializer.GetControl<GroupFooterBand>("_detailsGroupFooterBand");
            _detailsTable = initializer.GetControl<XRTable>("_detailsTable");
            tableRow1 = initializer.GetControl<XRTableRow>("tableRow1");
            _detailsTableEmptyLeftIndentCell = initializer.GetControl<XRTableCell>("_detailsTableEmptyLeftIndentCell");
            _detailsTableDetails1Cell = initializer.GetControl<XRTableCell>("_detailsTableDetails1Cell");
            _detailsTableValue1Cell = initializer.GetControl<XRTableCell>("_detailsTableValue1Cell");
            _detailsTableDetails2Cell = initializer.GetControl<XRTableCell>("_detailsTableDetails2Cell");
            _detailsTableValue2Cell = initializer.GetControl<XRTableCell>("_detailsTableValue2Cell");
            _detailsTableDetails3Cell = initializer.GetControl<XRTableCell>("_detailsTableDetails3Cell");
            _detailsTableValue3Cell = initializer.GetControl<XRTableCell>("_detailsTableValue3Cell");
            line1 = initializer.GetControl<XRLine>("line1");
            _detailsHeaderLabel = initializer.GetControl<XRLabel>("_detailsHeaderLabel");
            _detailFooterEmptyLabel = initializer.GetControl<XRLabel>("_detailFooterEmptyLabel");
            _schedulesDetailBand = initializer.GetControl<DetailBand>("_schedulesDetailBand");
            _schedulesGroupHeaderBand = initializer.GetControl<GroupHeaderBand>("_schedulesGroupHeaderBand");
            _schedulesTitleGroupHeaderBand = initializer.GetControl<GroupHeaderBand>("_schedulesTitleGroupHeaderBand");
            _schedulesHasDataSubBand = initializer.GetControl<SubBand>("_schedulesHasDataSubBand");
            _schedulesNoDataSubBand = initializer.GetControl<SubBand>("_schedulesNoDataSubBand");
            _schedulesNoLoadsSubBand = initializer.GetControl<SubBand>("_schedulesNoLoadsSubBand");
            _schedulesTable = initializer.GetControl<XRTable>("_schedulesTable");
            tableRow5 = initializer.GetControl<XRTableRow>("tableRow5");
            _schedulesTableLeftIndentLabel = initializer.GetControl<XRTableCell>("_schedulesTableLeftIndentLabel");
            _schedulesTableSpeciesLabel = initializer.GetControl<XRTableCell>("_schedulesTableSpeciesLabel");
            _schedulesTableDirectionLabel = initializer.GetControl<XRTableCell>("_schedulesTableDirectionLabel");
            _schedulesTableDurationLabel = initializer.GetControl<XRTableCell>("_schedulesTableDurationLabel");
            _schedulesTableLoadLabel = initializer.GetControl<XRTableCell>("_schedulesTableLoadLabel");
            _noSchedulesDataLabel = initializer.GetControl<XRLabel>("_noSchedulesDataLabel");
            _noLoadsAvailableLabel = initializer.GetControl<XRLabel>("_noLoadsAvailableLabel");
            _fastenerDetailsHeaderLabel = initializer.GetControl<XRLabel>("_fastenerDetailsHeaderLabel");
            _scheduleNameHeaderLabel = initializer.GetControl<XRLabel>("_scheduleNameHeaderLabel");
            _applicationTypeHeaderLabel = initializer.GetControl<XRLabel>("_applicationTypeHeaderLabel");
            _fastenerDetailsLabel = initializer.GetControl<XRLabel>("_fastenerDetailsLabel");
            _scheduleNameLabel = initializer.GetControl<XRLabel>("_scheduleNameLabel");
            _applicationTypeLabel = initializer.GetControl<XRLabel>("_applicationTypeLabel");
            _schedulesHeaderTable = initializer.GetControl<XRTable>("_schedulesHeaderTable");
            tableRow3 = initializer.GetControl<XRTableRow>("tableRow3");
            _schedulesSpeciesHeaderLabel = initializer.GetControl<XRTableCell>("_schedulesSpeciesHeaderLabel");
            _schedulesDirectionHeaderLabel = initializer.GetControl<XRTableCell>("_schedulesDirectionHeaderLabel");
            _schedulesDurationHeaderLabel = initializer.GetControl<XRTableCell>("_schedulesDurationHeaderLabel");
            _schedulesLoadHeaderLabel = initializer.GetControl<XRTableCell>("_schedulesLoadHeaderLabel");
            _speciesLabel = initializer.GetControl<XRLabel>("_speciesLabel");
            line4 = initializer.GetControl<XRLine>("line4");
            _fastenerSchedulesHeaderLabel = initializer.GetControl<XRLabel>("_fastenerSchedulesHeaderLabel");
            _reportNameContinuedLabel = initializer.GetControl<XRLabel>("_reportNameContinuedLabel");
            _reportNameLabel = initializer.GetControl<XRLabel>("_reportNameLabel");
            _regionLabel = initializer.GetControl<XRLabel>("_regionLabel");
            _regionHeaderLabel = initializer.GetControl<XRLabel>("_regionHeaderLabel");

            _tableHeaderStyle = initializer.GetStyle("_tableHeaderStyle");
            _tableRowEvenStyle = initializer.GetStyle("_tableRowEvenStyle");
            _fastenerScheduleGroupHeaderStyle = initializer.GetStyle("_fastenerScheduleGroupHeaderStyle");
            _connectorNameHeaderStyle = initializer.GetStyle("_connectorNameHeaderStyle");
            _tableRowOddStyle = initializer.GetStyle("_tableRowOddStyle");
            _sectionHeadersStyle = initializer.GetStyle("_sectionHeadersStyle");
            _fastenerScheduleGroupInfoStyle = initializer.GetStyle("_fastenerScheduleGroupInfoStyle");
            _headerLineStyle = initializer.GetStyle("_headerLineStyle");
            _generalInfoStyle = initializer.GetStyle("_generalInfoStyle");
            _generalInfoHeaderStyle = initializer.GetStyle("_generalInfoHeaderStyle");
            _connectorDescriptionStyle = initializer.GetStyle("_connectorDescriptionStyle");
            _connectorNameStyle = initializer.GetStyle("_connectorNameStyle");
            _reportNameTitle = initializer.GetStyle("_reportNameTitle");
            _regionLabelStyle = initializer.GetStyle("_regionLabelStyle");
            _speciesFilterStyle = initializer.GetStyle("_speciesFilterStyle");
            _noLoadsAvailableStyle = initializer.GetStyle("_noLoadsAvailableStyle");
        }

        #endregion

        #region Methods

        /// <summary>
        /// As an instance field initializer, this runs before the constructor body, so it already
        /// exists when the schema is read into it.
        /// </summary>
        private readonly DataSet _dataSet = new DataSet();

        /// <summary>
        /// This adds exactly one row, because the general-info band prints a single product.
        /// </summary>
        private void PopulateGeneralInfoDataTable()
        {
            var row = _dataSet.Tables[_generalInfoDataTableName].NewRow();

            row[_imageColumnName] = _reportModel.ProductDetailsItem.ImageUri;
            row[_nameColumnName] = _reportModel.ProductDetailsItem.Name;
            row[_descriptionColumnName] = _reportModel.ProductDetailsItem.Description;

            row[_connectorGroupColumnName] = _reportModel.ProductDetailsItem.ConnectorGroupName;
            row[_seriesColumnName] = _reportModel.ProductDetailsItem.Series;
            row[_finishColumnName] = _reportModel.ProductDetailsItem.Finish;
            // The value is stored as text formatted with the current culture's currency format and
            // two decimals. For example, 12.5 becomes "$12.50" under en-US.
            row[_msrpColumnName] = _reportModel.ProductDetailsItem.Msrp.ToString("C2");
            row[_containerQuantityColumnName] = _reportModel.ProductDetailsItem.ContainerQuantity;
            row[_codeReportsColumnName] = _reportModel.ProductDetailsItem.CodeReports;
            
            _dataSet.Tables[_generalInfoDataTableName].Rows.Add(row);
            // The table is assigned as the DataSource, and DataMember repeats its name.
            _generalInfoDetailReportBand.DataSource = _dataSet.Tables[_generalInfoDataTableName];
            _generalInfoDetailReportBand.DataMember = _generalInfoDataTableName;
        }

        /// <summary>
        /// This flattens the property list into rows of up to three name and value pairs, filling
        /// each row left to right.
        /// </summary>
        private void PopulateDetailsDataTable()
        {
            // The list is materialized once, so Count and the indexed reads below see the same
            // items.
            var connectorPropertyDTOList = _reportModel.ProductDetailsItem.ConnectorPropertyDTOs.ToList();

            // Three details per row. This keeps Detail Name in same column.
            for (var i = 0; i < connectorPropertyDTOList.Count; i += 3)
            {
                var row = _dataSet.Tables[_detailsDataTableName].NewRow();

                row[_detail1ColumnName] = connectorPropertyDTOList[i].Name;
                row[_value1ColumnName] = connectorPropertyDTOList[i].Value;

                // Trailing slots of the last row stay DBNull. For example, 7 properties produce
                // three rows, i = 0, 3 and 6, and the third row holds only property 6.
                if (i + 1 < connectorPropertyDTOList.Count)
                {
                    row[_detail2ColumnName] = connectorPropertyDTOList[i + 1].Name;
                    row[_value2ColumnName] = connectorPropertyDTOList[i + 1].Value;
                }

                if (i + 2 < connectorPropertyDTOList.Count)
                {
                    row[_detail3ColumnName] = connectorPropertyDTOList[i + 2].Name;
                    row[_value3ColumnName] = connectorPropertyDTOList[i + 2].Value;
                }

                _dataSet.Tables[_detailsDataTableName].Rows.Add(row);
            }

            // The band is bound even when the list was empty, in which case the table simply has
            // zero rows.
            _detailsDetailReportBand.DataSource = _dataSet.Tables[_detailsDataTableName];
            _detailsDetailReportBand.DataMember = _detailsDataTableName;
        }

        /// <summary>
        /// This writes one row per schedule item, in enumeration order, with the group fields
        /// (application, schedule name, fastener details) repeated on every row.
        /// </summary>
        private void PopulateSchedulesDataTable()
        {
            if (_reportModel.ProductDetailsItem.ScheduleItems.Any())
            {
                foreach (var scheduleItem in _reportModel.ProductDetailsItem.ScheduleItems)
                {
                    var row = _dataSet.Tables[_schedulesDataTableName].NewRow();

                    row[_applicationTypeColumnName] = scheduleItem.Application;
                    row[_scheduleNameColumnName] = scheduleItem.ScheduleName;
                    row[_fastenerDetailsColumnName] = scheduleItem.FastenerDetails;

                    row[_speciesColumnName] = scheduleItem.Species;
                    row[_directionColumnName] = scheduleItem.Direction;
                    row[_durationColumnName] = scheduleItem.Duration;
                    row[_loadColumnName] = scheduleItem.Load;

                    // The stored value is later tested with "is bool", so a DBNull here would
                    // count as valid load data.
                    row[_hasValidLoadDataColumnName] = scheduleItem.HasValidLoadData;

                    _dataSet.Tables[_schedulesDataTableName].Rows.Add(row);
                }
            }

            // The table is bound even with zero rows, because SetVisibleSchedulesSubBand detects
            // the empty case by checking Rows.Count on this DataSource.
            _schedulesDetailReportBand.DataSource = _dataSet.Tables[_schedulesDataTableName];
            _schedulesDetailReportBand.DataMember = _schedulesDataTableName;
        }

        // Not Sure Why I Need To Do This. I Keep The Same Example As DevExpress
        private void SetContinuedLabelVisibility(object sender, PrintOnPageEventArgs e)
        {
            // PageIndex is zero-based, so the label prints on the second and later pages. When
            // PageCount is 0, the current visibility is left unchanged.
            if (e.PageCount > 0)
            {
                (sender as XRLabel).Visible = e.PageIndex > 0;
            }
        }

        // If no data, format a bit, else leave as is
        private void SetVisibleSchedulesSubBand(object sender, PrintEventArgs e)
        {
            // The no-data layout is applied when the DataSource is not a DataTable or when it has
            // no rows. When there is data, the visibility set in the layout is left as it is.
            if (!(_schedulesDetailReportBand.DataSource is DataTable table) || table.Rows.Count <= 0)
            {
                // If no data, display appropriate messages
                _schedulesGroupHeaderBand.Visible = false;
                // All three sub-bands are set explicitly, so only the no-data message prints in
                // this case.
                _schedulesHasDataSubBand.Visible = false;
                _schedulesNoDataSubBand.Visible = true;
                _schedulesNoLoadsSubBand.Visible = false;
            }
        }

        /// <summary>
        /// This runs before each schedules group header prints and picks one of two sub-bands based
        /// on the current data row.
        /// </summary>
        private void SetVisibilityNoLoadsSubBand(object sender, PrintEventArgs e)
        {
            // If there is no current row, or the row is not a DataRowView, the code falls through
            // to the default of showing the data sub-band.
            if (_schedulesDetailReportBand.GetCurrentRow() is DataRowView rowView)
            {
                var hasValidLoadData = rowView.Row[_hasValidLoadDataColumnName];
                // Only a stored false selects the no-loads layout. A value of true, DBNull or any
                // non-bool value shows the data sub-band instead.
                if (hasValidLoadData is bool && (bool)hasValidLoadData == false)
                {
                    _schedulesHasDataSubBand.Visible = false;
                    _schedulesNoLoadsSubBand.Visible = true;
                    // The early return skips the default below, which would otherwise undo this
                    // choice.
                    return;
                }
            }

            // This is reached for each row that has not returned early. It resets both sub-bands,
            // because a previous group may have left the no-loads layout showing.
            _schedulesHasDataSubBand.Visible = true;
            _schedulesNoLoadsSubBand.Visible = false;
        }

        #endregion
    }
}
