/*
 * Report section that lists the fastener schedules of one product. The constructor loads the
 * layout and the table schema into a private DataSet and hooks up two BeforePrint handlers.
 * SetReportModel must then be called to fill the table from the matching product's ScheduleItems
 * and bind it as DataSource. At print time, the report handler shows the no-data band when the
 * table is empty. The group header handler picks either the schedule band or the no-loads band for
 * each row, based on HasValidLoadData.
 */
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using System.Data;
using System.Drawing.Printing;
using System.Linq;

namespace LormeNix.BuilderProducts.Reporting.ProductSimilarity
{
	public class ProductSimilaritySchedulesTable : XtraReport
	{
		#region Constants

		/// <summary>
		/// These names must match the table and columns in the schema read in the constructor,
		/// because rows are filled by name.
		/// </summary>
		private readonly string _schedulesDataTableName = "FastenerSchedulesDataTable";
		private readonly string _applicationTypeColumnName = "ApplicationType";
		private readonly string _scheduleNameColumnName = "ScheduleName";
		private readonly string _fastenerDetailsColumnName = "FastenerDetails";
		private readonly string _speciesColumnName = "Species";
		private readonly string _directionColumnName = "Direction";
		private readonly string _durationColumnName = "Duration";
		private readonly string _loadColumnName = "Load";
		private static readonly string _hasValidLoadDataColumnName = "HasValidLoadData";

		#endregion

		#region Fields

		private readonly DataSet _dataSet = new DataSet();
		private ProductSimilarityReportModel _reportModel;
		private int? _productFilterId;

		#endregion

		#region Designer fields

		private TopMarginBand TopMargin;
		private BottomMarginBand BottomMargin;
		private DetailBand Details;
		private GroupHeaderBand _schedulesTitleGroupHeader;
		private GroupHeaderBand _schedulesGroupHeader;
		private SubBand _schedulesHasDataSubBand;
		private SubBand _schedulesNoDataSubBand;
		private SubBand _schedulesNoLoadsSubBand;
		private XRTable _schedulesTable;
		private XRTableRow tableRow1;
		private XRTableCell _speciesTableCellLeftIndent;
		private XRTableCell _schedulesTableSpeciesCell;
		private XRTableCell _schedulesTableDirectionCell;
		private XRTableCell _schedulesTableDurationCell;
		private XRTableCell _schedulesTableLoadCell;
		private XRLabel _noSchedulesDataLabel;
		private XRLabel _noLoadsAvailableLabel;
		private XRLabel _speciesLabel;
		private XRLine line1;
		private XRLabel _schedulesGroupHeaderLabel;
		private XRLabel _applicationTypeLabelHeader;
		private XRLabel _applicationTypeLabel;
		private XRLabel _scheduleNameLabel;
		private XRTable _schedulesHeaderTable;
		private XRLabel _scheduleNameHeaderLabel;
		private XRLabel _fastenerDetailsLabel;
		private XRLabel _fastenerDescriptionHeaderLabel;
		private XRTableRow tableRow2;
		private XRTableCell _schedulesHeaderTableSpeciesCell;
		private XRTableCell _schedulesHeaderTableDirectionCell;
		private XRTableCell _schedulesHeaderTableDurationCell;
		private XRTableCell _schedulesHeaderTableLoadCell;
		private XRControlStyle _tableHeaderStyle;
		private XRControlStyle _tableRowEvenStyle;
		private XRControlStyle _fastenerScheduleGroupHeaderStyle;
		private XRControlStyle _tableRowOddStyle;
		private XRControlStyle _sectionHeadersStyle;
		private XRControlStyle _fastenerScheduleGroupInfoStyle;
		private XRControlStyle _headerLineStyle;
		private XRControlStyle _speciesFilterStyle;
		private XRControlStyle _noSchedulesAvailableStyle;
		private Parameter IdParameter;

		#endregion

		#region Constructors

		public ProductSimilaritySchedulesTable()
		{
			InitializeComponent();

			// The schema creates the empty schedules table that PopulateSchedulesDataTable fills.
			// Without it, the lookup by table name returns null.
			using (var reportSchemaStream = new System.IO.StringReader(DataSourceSchema))
			{
				_dataSet.ReadXml(reportSchemaStream);
			}

			BeforePrint += SetVisibleSchedulesSubBand;
			_schedulesGroupHeader.BeforePrint += SetVisibilityNoLoadsSubBand;
		}

		#endregion

		#region public methods

		public void SetReportModel(ProductSimilarityReportModel reportModel, int? productFilterId)
		{
			// A null model is ignored and DataSource is left as it was. If DataSource was never
			// set, the report prints its no-data band.
			if (reportModel != null)
			{
				_reportModel = reportModel;
				_productFilterId = productFilterId;
				_speciesLabel.Text = _reportModel.SpeciesFilterLabel;
				PopulateSchedulesDataTable();
			}
		}

		#endregion

		#region Methods

		private void PopulateSchedulesDataTable()
		{
			// Single needs exactly one product whose Id equals the filter id, and throws
			// InvalidOperationException for none or several. A null filter id matches no product
			// with a non-null Id.
			var productScheduleList = _reportModel.ProductDetailsItems.Single(x => x.Id == _productFilterId).ScheduleItems;

			if (productScheduleList.Any())
			{
				foreach (var productScheduleItem in productScheduleList)
				{
					// Each schedule item becomes one row, which is appended to the rows already in
					// the table.
					var dataTableRow = _dataSet.Tables[_schedulesDataTableName].NewRow();
					dataTableRow[_applicationTypeColumnName] = productScheduleItem.Application;
					dataTableRow[_scheduleNameColumnName] = productScheduleItem.ScheduleName;
					dataTableRow[_fastenerDetailsColumnName] = productScheduleItem.FastenerDetails;
					dataTableRow[_speciesColumnName] = productScheduleItem.Species;
					dataTableRow[_directionColumnName] = productScheduleItem.Direction;
					dataTableRow[_durationColumnName] = productScheduleItem.Duration;
					dataTableRow[_loadColumnName] = productScheduleItem.Load;
					dataTableRow[_hasValidLoadDataColumnName] = productScheduleItem.HasValidLoadData;

					_dataSet.Tables[_schedulesDataTableName].Rows.Add(dataTableRow);
				}
			}

			// The table is bound even when empty, so SetVisibleSchedulesSubBand can see zero rows
			// and show the no-data band.
			DataSource = _dataSet.Tables[_schedulesDataTableName];
			DataMember = _schedulesDataTableName;
		}

		/// <summary>
		/// Hides the group header and data band when DataSource is not a DataTable or has no rows.
		/// Otherwise it leaves visibility as set in the layout.
		/// </summary>
		private void SetVisibleSchedulesSubBand(object sender, PrintEventArgs e)
		{
			DataTable table = null;
			if (DataSource is DataTable)
			{
				table = (DataTable)DataSource;
			}

			if (table == null || table.Rows.Count <= 0)
			{
				_schedulesGroupHeader.Visible = false;
				_schedulesHasDataSubBand.Visible = false;
				_schedulesNoDataSubBand.Visible = true;
			}
		}

		/// <summary>
		/// Only a stored false shows the no-loads band. True, DBNull, or no current row shows the
		/// schedule band. Both bands are set in each branch, so one group's choice does not carry
		/// over to the next.
		/// </summary>
		private void SetVisibilityNoLoadsSubBand(object sender, PrintEventArgs e)
		{
			if (GetCurrentRow() is DataRowView currentRow)
			{
				object value = currentRow.Row[_hasValidLoadDataColumnName];

				if (value is bool cellBool && !cellBool)
				{
					_schedulesHasDataSubBand.Visible = false;
					_schedulesNoLoadsSubBand.Visible = true;
					return;
				}
			}

			_schedulesHasDataSubBand.Visible = true;
			_schedulesNoLoadsSubBand.Visible = false;
		}

		/// <summary>
		/// Binds each field to the control, parameter or style of the same name in the embedded
		/// .repx layout. Renaming either side breaks the lookup.
		/// </summary>
		private void InitializeComponent()
		{
			var initializer = new DevExpress.XtraReports.ReportInitializer(this, "LormeNix.BuilderProducts.Reporting.ProductSimilarity.ProductSimilaritySchedulesTable.repx");
			TopMargin = initializer.GetControl<TopMarginBand>("TopMargin");
			BottomMargin = initializer.GetControl<BottomMarginBand>("BottomMargin");
			Details = initializer.GetControl<DetailBand>("Details");
			_schedulesTitleGroupHeader = initializer.GetControl<GroupHeaderBand>("_schedulesTitleGroupHeader");
			_schedulesGroupHeader = initializer.GetControl<GroupHeaderBand>("_schedulesGroupHeader");
			_schedulesHasDataSubBand = initializer.GetControl<SubBand>("_schedulesHasDataSubBand");
			_schedulesNoDataSubBand = initializer.GetControl<SubBand>("_schedulesNoDataSubBand");
			_schedulesNoLoadsSubBand = initializer.GetControl<SubBand>("_schedulesNoLoadsSubBand");
			_schedulesTable = initializer.GetControl<XRTable>("_schedulesTable");
			tableRow1 = initializer.GetControl<XRTableRow>("tableRow1");
			_speciesTableCellLeftIndent = initializer.GetControl<XRTableCell>("_speciesTableCellLeftIndent");
			_schedulesTableSpeciesCell = initializer.GetControl<XRTableCell>("_schedulesTableSpeciesCell");
			_schedulesTableDirectionCell = initializer.GetControl<XRTableCell>("_schedulesTableDirectionCell");
			_schedulesTableDurationCell = initializer.GetControl<XRTableCell>("_schedulesTableDurationCell");
			_schedulesTableLoadCell = initializer.GetControl<XRTableCell>("_schedulesTableLoadCell");
			_noSchedulesDataLabel = initializer.GetControl<XRLabel>("_noSchedulesDataLabel");
			_noLoadsAvailableLabel = initializer.GetControl<XRLabel>("_noLoadsAvailableLabel");
			_speciesLabel = initializer.GetControl<XRLabel>("_speciesLabel");
			line1 = initializer.GetControl<XRLine>("line1");
			_schedulesGroupHeaderLabel = initializer.GetControl<XRLabel>("_schedulesGroupHeaderLabel");
			_applicationTypeLabelHeader = initializer.GetControl<XRLabel>("_applicationTypeLabelHeader");
			_applicationTypeLabel = initializer.GetControl<XRLabel>("_applicationTypeLabel");
			_scheduleNameLabel = initializer.GetControl<XRLabel>("_scheduleNameLabel");
			_schedulesHeaderTable = initializer.GetControl<XRTable>("_schedulesHeaderTable");
			_scheduleNameHeaderLabel = initializer.GetControl<XRLabel>("_scheduleNameHeaderLabel");
			_fastenerDetailsLabel = initializer.GetControl<XRLabel>("_fastenerDetailsLabel");
			_fastenerDescriptionHeaderLabel = initializer.GetControl<XRLabel>("_fastenerDescriptionHeaderLabel");
			tableRow2 = initializer.GetControl<XRTableRow>("tableRow2");
			_schedulesHeaderTableSpeciesCell = initializer.GetControl<XRTableCell>("_schedulesHeaderTableSpeciesCell");
			_schedulesHeaderTableDirectionCell = initializer.GetControl<XRTableCell>("_schedulesHeaderTableDirectionCell");
			_schedulesHeaderTableDurationCell = initializer.GetControl<XRTableCell>("_schedulesHeaderTableDurationCell");
			_schedulesHeaderTableLoadCell = initializer.GetControl<XRTableCell>("_schedulesHeaderTableLoadCell");
			IdParameter = initializer.GetParameter("IdParameter");
			_tableHeaderStyle = initializer.GetStyle("_tableHeaderStyle");
			_tableRowEvenStyle = initializer.GetStyle("_tableRowEvenStyle");
			_fastenerScheduleGroupHeaderStyle = initializer.GetStyle("_fastenerScheduleGroupHeaderStyle");
			_tableRowOddStyle = initializer.GetStyle("_tableRowOddStyle");
			_sectionHeadersStyle = initializer.GetStyle("_sectionHeadersStyle");
			_fastenerScheduleGroupInfoStyle = initializer.GetStyle("_fastenerScheduleGroupInfoStyle");
			_headerLineStyle = initializer.GetStyle("_headerLineStyle");
			_speciesFilterStyle = initializer.GetStyle("_speciesFilterStyle");
			_noSchedulesAvailableStyle = initializer.GetStyle("_noSchedulesAvailableStyle");
		}

        #endregion
    }
}
