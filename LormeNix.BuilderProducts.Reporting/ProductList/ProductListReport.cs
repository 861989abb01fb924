/*
 * Builds a DevExpress product-list report from a ProductListReportModel that has already been
 * populated. InitializeComponent binds the fields to the layout's controls and styles by name, so
 * it must run before anything else touches them. The constructor then reads the report's
 * DataSourceSchema into _dataSet, fills a detail table with one row per list entry and a totals
 * table with one row, and binds each table to its detail report band. The model's DisplayMsrp flag
 * picks MSRP or the entry price for the header, row subtotals and grand total alike. Two
 * print-time handlers control the continued label and the comment row.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;

namespace LormeNix.BuilderProducts.Reporting.ProductList
{
	public class ProductListReport : XtraReport
	{
		private readonly DataSet _dataSet = new DataSet();
		private readonly ProductListReportModel _reportModel;
		/// <summary>
		/// Position of the comment row in _productListTable.Rows, the second row. The constructor
		/// attaches the skip handler to whichever row sits at this index, so it must follow the
		/// layout's row order.
		/// </summary>
		private static readonly int _commentRowIndex = 1;
		/// <summary>
		/// These table and column names must match the XML schema read into _dataSet, because the
		/// populate methods look tables and columns up by these strings at run time.
		/// </summary>
		private static readonly string _productListDataTableName = "ProductListDataTable";
		private static readonly string _subtotalsTableName = "SubtotalsTable";
		private static readonly string _nameColumnName = "Name";
		private static readonly string _descriptionColumnName = "Description";
		private static readonly string _connectorGroupColumnName = "ConnectorGroup";
		private static readonly string _containerQuantityColumnName = "ContainerQuantity";
		private static readonly string _quantityColumnName = "Quantity";
		private static readonly string _priceColumnName = "Price";
		private static readonly string _subtotalColumnName = "Subtotal";
		private static readonly string _upcEachColumnName = "UpcEach";
		private static readonly string _upcContainerColumnName = "UpcContainer";
		private static readonly string _commentColumnName = "Comment";
		private static readonly string _totalQuantity = "TotalQuantity";
		private static readonly string _totalPrice = "TotalPrice";
		/// <summary>
		/// Only one of these two texts goes into the price header cell, picked from DisplayMsrp in
		/// the constructor.
		/// </summary>
		private static readonly string _msrpColumnHeaderName = "MSRP";
		private static readonly string _priceColumnHeaderName = "Price";

		private TopMarginBand TopMargin;
		private BottomMarginBand BottomMargin;
		private DetailBand Detail;
		private DetailReportBand _productListDetailReportBand;
		private DetailReportBand _subtotalsTableDetailReportBand;
		private GroupHeaderBand _topMarginGroupHeaderBand;
		private XRSubreport _headerSubreport;
		private XRSubreport _footerSubreport;
		private DetailBand _productListDetailBand;
		private GroupHeaderBand _productListGroupHeaderBand;
		private GroupFooterBand _productListGroupFooterBand;
		private XRTable _productListTable;
		private XRTableRow _detailsRow;
		private XRTableRow _commentRow;
		private XRTableCell _productListLeftTopLineCell;
		private XRTableCell _productListTableConnectorCell;
		private XRTableCell _productListTableDetailsCell;
		private XRTableCell _productListTableConnectorGroupCell;
		private XRTableCell _productListTableQuantityCell;
		private XRTableCell _productListTableCartonQtyCell;
		private XRTableCell _productListTableMSRPCell;
		private XRTableCell _productListTableSubTotalCell;
		private XRTableCell _productListTableUpcEachCell;
		private XRTableCell _productListTableUpcContainerCell;
		private XRTableCell _productListRightTopLineCell;
		private XRTableCell _productListLeftBottomLineCell;
		private XRTableCell _productListTableCommentHeaderCell;
		private XRTableCell _productListTableCommentCell;
		private XRTableCell _productListRightBottomLineCell;
		private XRLine _productListHeaderLine;
		private XRTable _productListHeaderTable;
		private XRTableRow _headerRow;
		private XRTableCell _productListLeftLineHeaderCell;
		private XRTableCell _productListConnectorHeaderCell;
		private XRTableCell _productListTableDetailsHeaderCell;
		private XRTableCell _productListTableConnectorGroupHeaderCell;
		private XRTableCell _productListTableQuantityHeaderCell;
		private XRTableCell _productListTableCartonQtyHeaderCell;
		private XRTableCell _productListTablePriceHeaderCell;
		private XRTableCell _productListTableSubtotalHeaderCell;
		private XRTableCell _productListTableUpcEachHeaderCell;
		private XRTableCell _productListTableUpcContainerHeaderCell;
		private XRTableCell _productListRightLineHeaderCell;
		private XRLine _productListFooterLine;
		private DetailBand _subtotalsDetailBand;
		private XRTable _totalsTable;
		private XRTableRow tableRow3;
		private XRTableCell _totalsTableTotalQuantityLabel;
		private XRTableCell _totalsTableTotalQuantity;
		private XRTableCell _totalsTableTotalPriceLabel;
		private XRTableCell _totalsTableTotalPrice;
		private XRLabel _regionHeaderLabel;
		private XRLabel _regionLabel;
		private XRLabel _reportNameContinuedLabel;
		private XRLabel _reportNameLabel;
		private XRControlStyle _tableHeaderStyle;
		private XRControlStyle _tableRowEvenStyle;
		private XRControlStyle _tableRowOddStyle;
		private XRControlStyle _regionHeaderStyle;
		private XRControlStyle _headerLineStyle;
		private XRControlStyle _reportNameTitle;
		private XRControlStyle _regionLabelStyle;
		private XRControlStyle _tableCommentHeaderEvenStyle;
		private XRControlStyle _tableCommentHeaderOddStyle;

		/// <summary>
		/// A null model, header or footer throws ArgumentNullException with no parameter name.
		/// These checks run after InitializeComponent because the assignments that follow them need
		/// the controls to exist.
		/// </summary>
		public ProductListReport(ProductListReportModel reportModel, HeaderReport headerReport, FooterReport footerReport)
		{
			InitializeComponent();

			if (reportModel == null)
			{
				throw new ArgumentNullException();
			}
			
			_reportModel = reportModel;
			_headerSubreport.ReportSource = headerReport ?? throw new ArgumentNullException();
			_footerSubreport.ReportSource = footerReport ?? throw new ArgumentNullException();

			_regionLabel.Text = _reportModel.Region;
			_productListTablePriceHeaderCell.Text = _reportModel.DisplayMsrp ? _msrpColumnHeaderName : _priceColumnHeaderName;

			// The schema must be loaded before PopulateDetailsDataTable and
			// PopulateTotalsDataTable, which add rows to the tables it defines.
			using (var stringReader = new StringReader(DataSourceSchema))
			{
				_dataSet.ReadXml(stringReader);
			}

			PopulateDetailsDataTable();
			PopulateTotalsDataTable();

			// Handlers are attached after the data is in place; they act only while the report is
			// printing.
			_reportNameContinuedLabel.PrintOnPage += SetContinuedLabelVisibility;
			_productListTable.Rows[_commentRowIndex].BeforePrint += CancelProductListTableCommentRow;
		}

		public string ReportName => _reportNameLabel.Text;

		/// <summary>
		/// Adds one row per model entry. When DisplayMsrp is false it reads Price.Value; this holds
		/// because the model sets DisplayMsrp whenever any price is null. For price 12.50 and
		/// quantity 4 the subtotal is 50.00. Both price and subtotal are stored as "C2" strings in
		/// the current culture, for example "$50.00" under en-US.
		/// </summary>
		private void PopulateDetailsDataTable()
		{
			foreach(var productListEntryDetail in _reportModel.ProductListEntryDetailsItems)
			{
				var newRow = _dataSet.Tables[_productListDataTableName].NewRow();
				var price = _reportModel.DisplayMsrp ? productListEntryDetail.Msrp : productListEntryDetail.Price.Value;
				decimal subtotal = price * productListEntryDetail.Quantity;


				newRow[_nameColumnName] = productListEntryDetail.Name;
				newRow[_descriptionColumnName] = productListEntryDetail.Description;
				newRow[_connectorGroupColumnName] = productListEntryDetail.ConnectorGroupName;
				newRow[_quantityColumnName] = productListEntryDetail.Quantity;
				newRow[_subtotalColumnName] = subtotal.ToString("C2");
				newRow[_priceColumnName] = price.ToString("C2");
				newRow[_containerQuantityColumnName] = productListEntryDetail.ContainerQuantity;
				newRow[_upcEachColumnName] = productListEntryDetail.UpcEach;
				newRow[_upcContainerColumnName] = productListEntryDetail.UpcContainer;
				newRow[_commentColumnName] = productListEntryDetail.Comment;

				_dataSet.Tables[_productListDataTableName].Rows.Add(newRow);
			}

			// Binding the band to the filled table makes it print one detail band per row.
			_productListDetailReportBand.DataSource = _dataSet.Tables[_productListDataTableName];
			_productListDetailReportBand.DataMember = _productListDataTableName;
		}

		/// <summary>
		/// Uses the same price source as the detail rows, so the grand total equals the sum of the
		/// row subtotals. For example, entries 4 × 12.50 and 2 × 3.00 give total quantity 6 and
		/// total price 56.00. With no entries both totals are zero.
		/// </summary>
		private void PopulateTotalsDataTable()
		{
			var totalQuantity = _reportModel.ProductListEntryDetailsItems.Sum(x => x.Quantity);
			decimal totalPrice = default(decimal);

			if (_reportModel.DisplayMsrp)
			{
				totalPrice = _reportModel.ProductListEntryDetailsItems.Sum(x => x.Quantity * x.Msrp);
			}
			else
			{
				totalPrice = _reportModel.ProductListEntryDetailsItems.Sum(x => x.Quantity * x.Price.Value);
			}

			var newRow = _dataSet.Tables[_subtotalsTableName].NewRow();

			newRow[_totalQuantity] = totalQuantity;
			newRow[_totalPrice] = totalPrice.ToString("C2");

			_dataSet.Tables[_subtotalsTableName].Rows.Add(newRow);

			_subtotalsTableDetailReportBand.DataSource = _dataSet.Tables[_subtotalsTableName];
			_subtotalsTableDetailReportBand.DataMember = _subtotalsTableName;
		}

		/// <summary>
		/// Shows the label only on pages after the first (PageIndex &gt; 0), so the continued title
		/// starts on page two. Nothing changes while PageCount is still 0.
		/// </summary>
		private void SetContinuedLabelVisibility(object sender, PrintOnPageEventArgs e)
		{
			if (e.PageCount > 0)
			{
				(sender as XRLabel).Visible = e.PageIndex > 0;
			}
		}

		/// <summary>
		/// Runs before the comment row prints for each product row. It cancels that row when the
		/// current Comment is null, blank or not a string (a DBNull value turns into null through
		/// "as"), so entries without a comment print only their details row. If the current row is
		/// not a DataRowView, the row prints as normal.
		/// </summary>
		private void CancelProductListTableCommentRow(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			var data = _productListDetailBand.Report.GetCurrentRow() as System.Data.DataRowView;

			if (data is null)
			{
				return;
			}
			else if(string.IsNullOrWhiteSpace(data.Row[_commentColumnName] as string))
			{
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// Each string key must equal a control or style name in the .repx layout resource so that
		/// its field gets assigned.
		/// </summary>
		private void InitializeComponent()
		{
			var initializer = new ReportInitializer(this, "LormeNix.BuilderProducts.Reporting.ProductList.ProductListReport.repx");

			TopMargin = initializer.GetControl<TopMarginBand>("TopMargin");
			BottomMargin = initializer.GetControl<BottomMarginBand>("BottomMargin");
			Detail = initializer.GetControl<DetailBand>("Detail");
			_productListDetailReportBand = initializer.GetControl<DetailReportBand>("_productListDetailReportBand");
			_subtotalsTableDetailReportBand = initializer.GetControl<DetailReportBand>("_subtotalsTableDetailReportBand");
			_topMarginGroupHeaderBand = initializer.GetControl<GroupHeaderBand>("_topMarginGroupHeaderBand");
			_headerSubreport = initializer.GetControl<XRSubreport>("_headerSubreport");
			_footerSubreport = initializer.GetControl<XRSubreport>("_footerSubreport");
			_productListDetailBand = initializer.GetControl<DetailBand>("_productListDetailBand");
			_productListGroupHeaderBand = initializer.GetControl<GroupHeaderBand>("_productListGroupHeaderBand");
			_productListGroupFooterBand = initializer.GetControl<GroupFooterBand>("_productListGroupFooterBand");
			_productListTable = initializer.GetControl<XRTable>("_productListTable");
			_detailsRow = initializer.GetControl<XRTableRow>("_detailsRow");
			_commentRow = initializer.GetControl<XRTableRow>("_commentRow");
			_productListLeftTopLineCell = initializer.GetControl<XRTableCell>("_productListLeftTopLineCell");
			_productListTableConnectorCell = initializer.GetControl<XRTableCell>("_productListTableConnectorCell");
			_productListTableDetailsCell = initializer.GetControl<XRTableCell>("_productListTableDetailsCell");
			_productListTableConnectorGroupCell = initializer.GetControl<XRTableCell>("_productListTableConnectorGroupCell");
			_productListTableQuantityCell = initializer.GetControl<XRTableCell>("_productListTableQuantityCell");
			_productListTableCartonQtyCell = initializer.GetControl<XRTableCell>("_productListTableCartonQtyCell");
			_productListTableMSRPCell = initializer.GetControl<XRTableCell>("_productListTableMSRPCell");
			_productListTableSubTotalCell = initializer.GetControl<XRTableCell>("_productListTableSubTotalCell");
			_productListTableUpcEachCell = initializer.GetControl<XRTableCell>("_productListTableUpcEachCell");
			_productListTableUpcContainerCell = initializer.GetControl<XRTableCell>("_productListTableUpcContainerCell");
			_productListRightTopLineCell = initializer.GetControl<XRTableCell>("_productListRightTopLineCell");
			_productListLeftBottomLineCell = initializer.GetControl<XRTableCell>("_productListLeftBottomLineCell");
			_productListTableCommentHeaderCell = initializer.GetControl<XRTableCell>("_productListTableCommentHeaderCell");
			_productListTableCommentCell = initializer.GetControl<XRTableCell>("_productListTableCommentCell");
			_productListRightBottomLineCell = initializer.GetControl<XRTableCell>("_productListRightBottomLineCell");
			_productListHeaderLine = initializer.GetControl<XRLine>("_productListHeaderLine");
			_productListHeaderTable = initializer.GetControl<XRTable>("_productListHeaderTable");
			_headerRow = initializer.GetControl<XRTableRow>("_headerRow");
			_productListLeftLineHeaderCell = initializer.GetControl<XRTableCell>("_productListLeftLineHeaderCell");
			_productListConnectorHeaderCell = initializer.GetControl<XRTableCell>("_productListConnectorHeaderCell");
			_productListTableDetailsHeaderCell = initializer.GetControl<XRTableCell>("_productListTableDetailsHeaderCell");
			_productListTableConnectorGroupHeaderCell = initializer.GetControl<XRTableCell>("_productListTableConnectorGroupHeaderCell");
			_productListTableQuantityHeaderCell = initializer.GetControl<XRTableCell>("_productListTableQuantityHeaderCell");
			_productListTableCartonQtyHeaderCell = initializer.GetControl<XRTableCell>("_productListTableCartonQtyHeaderCell");
			_productListTablePriceHeaderCell = initializer.GetControl<XRTableCell>("_productListTablePriceHeaderCell");
			_productListTableSubtotalHeaderCell = initializer.GetControl<XRTableCell>("_productListTableSubtotalHeaderCell");
			_productListTableUpcEachHeaderCell = initializer.GetControl<XRTableCell>("_productListTableUpcEachHeaderCell");
			_productListTableUpcContainerHeaderCell = initializer.GetControl<XRTableCell>("_productListTableUpcContainerHeaderCell");
			_productListRightLineHeaderCell = initializer.GetControl<XRTableCell>("_productListRightLineHeaderCell");
			_productListFooterLine = initializer.GetControl<XRLine>("_productListFooterLine");
			_subtotalsDetailBand = initializer.GetControl<DetailBand>("_subtotalsDetailBand");
			_totalsTable = initializer.GetControl<XRTable>("_totalsTable");
			tableRow3 = initializer.GetControl<XRTableRow>("tableRow3");
			_totalsTableTotalQuantityLabel = initializer.GetControl<XRTableCell>("_totalsTableTotalQuantityLabel");
			_totalsTableTotalQuantity = initializer.GetControl<XRTableCell>("_totalsTableTotalQuantity");
			_totalsTableTotalPriceLabel = initializer.GetControl<XRTableCell>("_totalsTableTotalPriceLabel");
			_totalsTableTotalPrice = initializer.GetControl<XRTableCell>("_totalsTableTotalPrice");
			_regionHeaderLabel = initializer.GetControl<XRLabel>("_regionHeaderLabel");
			_regionLabel = initializer.GetControl<XRLabel>("_regionLabel");
			_reportNameContinuedLabel = initializer.GetControl<XRLabel>("_reportNameContinuedLabel");
			_reportNameLabel = initializer.GetControl<XRLabel>("_reportNameLabel");

			_tableHeaderStyle = initializer.GetStyle("_tableHeaderStyle");
			_tableRowEvenStyle = initializer.GetStyle("_tableRowEvenStyle");
			_tableRowOddStyle = initializer.GetStyle("_tableRowOddStyle");
			_regionHeaderStyle = initializer.GetStyle("_regionHeaderStyle");
			_headerLineStyle = initializer.GetStyle("_headerLineStyle");
			_reportNameTitle = initializer.GetStyle("_reportNameTitle");
			_regionLabelStyle = initializer.GetStyle("_regionLabelStyle");
			_tableCommentHeaderEvenStyle = initializer.GetStyle("_tableCommentHeaderEvenStyle");
			_tableCommentHeaderOddStyle = initializer.GetStyle("_tableCommentHeaderOddStyle");
		}
	}
}
