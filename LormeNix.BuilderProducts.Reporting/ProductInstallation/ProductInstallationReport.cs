/*
 * Builds a printable installation report for one product from a ProductInstallationReportModel,
 * using the DevExpress reporting library. The constructor loads the layout, attaches the header
 * and footer subreports and reads an XML schema into a private DataSet. It then fills name,
 * details and schedule tables, binds each to its detail report band, and places product images as
 * picture boxes at computed positions. Event handlers attached at the end of the constructor then
 * decide, while the report prints, which schedule sub-bands are shown and whether the "continued"
 * title label appears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using DevExpress.XtraReports.UI;

namespace LormeNix.BuilderProducts.Reporting.ProductInstallation
{
  public class ProductInstallationReport : XtraReport
  {
    private readonly ProductInstallationReportModel _reportModel;

    /// <summary>
    /// These table and column names are looked up by string in _dataSet, so each must match a name
    /// in the schema read from DataSourceSchema, or the row writes below fail at run time.
    /// </summary>
    private static readonly string _nameDataTableName = "NameDataTable";
    private static readonly string _detailsDataTableName = "DetailsDataTable";
    private static readonly string _schedulesDataTableName = "FastenerSchedulesDataTable";
    private static readonly string _nameColumnName = "Name";
    private static readonly string _descriptionColumnName = "Description";
    private static readonly string _codeReports = "CodeReports";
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
    private static readonly string _hasValidLoadDataColumnName = "HasValidLoadData";
    private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
    private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
    private DevExpress.XtraReports.UI.DetailBand Detail;
    private DevExpress.XtraReports.UI.DetailReportBand _nameDetailReportBand;
    private DevExpress.XtraReports.UI.DetailReportBand _detailsDetailReportBand;
    private DevExpress.XtraReports.UI.DetailReportBand _schedulesDetailReportBand;
    private DevExpress.XtraReports.UI.GroupHeaderBand _topMarginGroupHeaderBand;
    private DevExpress.XtraReports.UI.DetailReportBand _imagesDetailReportBand;
    private XRSubreport _headerSubreport;
    private XRSubreport _footerSubreport;
    private DevExpress.XtraReports.UI.DetailBand _nameDetailsBand;
    private DevExpress.XtraReports.UI.XRLabel _generalInfoCodeReportsHeaderLabel;
    private DevExpress.XtraReports.UI.XRLabel _generalInfoCodeReportsLabel;
    private DevExpress.XtraReports.UI.XRLabel _connectorNameLabel;
    private DevExpress.XtraReports.UI.XRLabel _connectorDescriptionLabel;
    private DevExpress.XtraReports.UI.XRShape shape1;
    private DevExpress.XtraReports.UI.XRShape _connectorNameShape2;
    private DevExpress.XtraReports.UI.DetailBand _detailsTableDetailBand;
    private DevExpress.XtraReports.UI.GroupHeaderBand _detailsTableGroupHeaderBand;
    private DevExpress.XtraReports.UI.GroupFooterBand _detailsGroupFooterBand;
    private XRTable _detailsTable;
    private DevExpress.XtraReports.UI.XRTableRow tableRow1;
    private DevExpress.XtraReports.UI.XRTableCell _detailsTableEmptyLeftIndentCell;
    private DevExpress.XtraReports.UI.XRTableCell _detailsTableDetails1Cell;
    private DevExpress.XtraReports.UI.XRTableCell _detailsTableValue1Cell;
    private DevExpress.XtraReports.UI.XRTableCell _detailsTableDetails2Cell;
    private DevExpress.XtraReports.UI.XRTableCell _detailsTableValue2Cell;
    private DevExpress.XtraReports.UI.XRTableCell _detailsTableDetails3Cell;
    private DevExpress.XtraReports.UI.XRTableCell _detailsTableValue3Cell;
    private DevExpress.XtraReports.UI.XRLine line1;
    private DevExpress.XtraReports.UI.XRLabel _detailsHeaderLabel;
    private DevExpress.XtraReports.UI.XRLabel _detailFooterEmptyLabel;
    private DevExpress.XtraReports.UI.DetailBand _schedulesDetailBand;
    private DevExpress.XtraReports.UI.GroupHeaderBand _schedulesGroupHeaderBand;
    private DevExpress.XtraReports.UI.GroupHeaderBand _schedulesTitleGroupHeaderBand;
    private DevExpress.XtraReports.UI.SubBand _schedulesHasDataSubBand;
    private DevExpress.XtraReports.UI.SubBand _schedulesNoDataSubBand;
    private DevExpress.XtraReports.UI.SubBand _schedulesNoLoadsSubBand;
    private DevExpress.XtraReports.UI.XRTable _schedulesTable;
    private DevExpress.XtraReports.UI.XRTableRow tableRow5;
    private DevExpress.XtraReports.UI.XRTableCell _schedulesTableLeftIndentLabel;
    private DevExpress.XtraReports.UI.XRTableCell _schedulesTableSpeciesLabel;
    private DevExpress.XtraReports.UI.XRTableCell _schedulesTableDirectionLabel;
    private DevExpress.XtraReports.UI.XRTableCell _schedulesTableDurationLabel;
    private DevExpress.XtraReports.UI.XRTableCell _schedulesTableLoadLabel;
    private DevExpress.XtraReports.UI.XRLabel _noSchedulesDataLabel;
    private DevExpress.XtraReports.UI.XRLabel _noLoadsAvailableLabel;
    private DevExpress.XtraReports.UI.XRLabel _fastenerDetailsHeaderLabel;
    private DevExpress.XtraReports.UI.XRLabel _scheduleNameHeaderLabel;
    private DevExpress.XtraReports.UI.XRLabel _applicationTypeHeaderLabel;
    private DevExpress.XtraReports.UI.XRLabel _fastenerDetailsLabel;
    private DevExpress.XtraReports.UI.XRLabel _scheduleNameLabel;
    private DevExpress.XtraReports.UI.XRLabel _applicationTypeLabel;
    private DevExpress.XtraReports.UI.XRTable _schedulesHeaderTable;
    private DevExpress.XtraReports.UI.XRTableRow tableRow3;
    private DevExpress.XtraReports.UI.XRTableCell _schedulesSpeciesHeaderLabel;
    private DevExpress.XtraReports.UI.XRTableCell _schedulesDirectionHeaderLabel;
    private DevExpress.XtraReports.UI.XRTableCell _schedulesDurationHeaderLabel;
    private DevExpress.XtraReports.UI.XRTableCell _schedulesLoadHeaderLabel;
    private DevExpress.XtraReports.UI.XRLabel _speciesLabel;
    private DevExpress.XtraReports.UI.XRLine line4;
    private DevExpress.XtraReports.UI.XRLabel _fastenerSchedulesHeaderLabel;
    private DevExpress.XtraReports.UI.XRLabel _reportNameContinuedLabel;
    private DevExpress.XtraReports.UI.XRLabel _reportNameLabel;
    private DevExpress.XtraReports.UI.XRLabel _regionLabel;
    private DevExpress.XtraReports.UI.XRLabel _regionHeaderLabel;
    private DevExpress.XtraReports.UI.DetailBand _imagesDetailBand;
    private DevExpress.XtraReports.UI.XRControlStyle _tableHeaderStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _tableRowEvenStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _fastenerScheduleGroupHeaderStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _connectorNameHeaderStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _tableRowOddStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _sectionHeadersStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _fastenerScheduleGroupInfoStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _headerLineStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _codeReportsStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _codeReportsHeaderStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _connectorDescriptionStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _connectorNameStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _reportNameTitle;
    private DevExpress.XtraReports.UI.XRControlStyle _regionLabelStyle;
    private DevExpress.XtraReports.UI.XRControlStyle _speciesFilterStyle;

    /// <summary>
    /// All three arguments are required; a null one throws ArgumentNullException with no parameter
    /// name. The header or footer check runs only after the model has been stored.
    /// </summary>
    public ProductInstallationReport(ProductInstallationReportModel reportModel,
                                     HeaderReport headerReport,
                                     FooterReport footerReport)
    {
      // Assigns every control and style field from the layout resource, so it must run before any
      // of those fields is used below.
      InitializeComponent();

      _reportModel = reportModel ?? throw new ArgumentNullException();
      _headerSubreport.ReportSource = headerReport ?? throw new ArgumentNullException();
      _footerSubreport.ReportSource = footerReport ?? throw new ArgumentNullException();

      _regionLabel.Text = _reportModel.Region;
      _speciesLabel.Text = _reportModel.SpeciesFilterLabel;

      // The schema must be in place before the Populate methods call NewRow, since it defines the
      // tables and columns they write to.
      using (StringReader reader = new StringReader(DataSourceSchema))
      {
        _dataSet.ReadXml(reader);
      }

      // With no item, no table is bound to a band. SetVisibleSchedulesSubBand then sees a null
      // DataSource and shows the no-data sub-band.
      if (_reportModel.ProductInstallationItem != null)
      {
        PopulateNameDataTable();
        PopulateImagesDetailBand();
        PopulateDetailsDataTable();
        PopulateSchedulesDataTable();
      }

      // Handlers are attached only after the tables are filled and bound, so their checks see the
      // final data.
      _reportNameContinuedLabel.PrintOnPage += SetContinuedLabelVisibility;
      _schedulesDetailReportBand.BeforePrint += SetVisibleSchedulesSubBand;
      _schedulesGroupHeaderBand.BeforePrint += SetVisibilityNoLoadsSubBand;
    }

    /// <summary>
    /// Returns whatever text the layout gives the title label; the constructor does not set it.
    /// </summary>
    public string ReportName => _reportNameLabel.Text;

    /// <summary>
    /// Writes exactly one row holding the item's name, description and code reports, then binds
    /// that table to the name band.
    /// </summary>
    private void PopulateNameDataTable()
    {
      var dataRow = _dataSet.Tables[_nameDataTableName].NewRow();
      dataRow[_nameColumnName] = _reportModel.ProductInstallationItem.Name;
      dataRow[_descriptionColumnName] = _reportModel.ProductInstallationItem.Description;
      dataRow[_codeReports] = _reportModel.ProductInstallationItem.CodeReports;
      _dataSet.Tables[_nameDataTableName].Rows.Add(dataRow);

      _nameDetailReportBand.DataSource = _dataSet.Tables[_nameDataTableName];
      _nameDetailReportBand.DataMember = _nameDataTableName;
    }

    /// <summary>
    /// Packs the connector properties three per row, to fill the table's three name/value column
    /// pairs. For example, 7 properties give rows at i = 0, 3 and 6. The last row gets only
    /// Detail1/Value1, and its other columns keep their default value. An empty list adds no rows,
    /// but the band is still bound to the empty table.
    /// </summary>
    private void PopulateDetailsDataTable()
    {
      var detailsAndValues = _reportModel.ProductInstallationItem.ConnectorPropertyDTOs.ToList();
      for (int i = 0; i < detailsAndValues.Count; i += 3)
      {
        var dataRow = _dataSet.Tables[_detailsDataTableName].NewRow();
        dataRow[_detail1ColumnName] = detailsAndValues[i].Name;
        dataRow[_value1ColumnName] = detailsAndValues[i].Value;
        if (i + 1 < detailsAndValues.Count)
        {
          dataRow[_detail2ColumnName] = detailsAndValues[i + 1].Name;
          dataRow[_value2ColumnName] = detailsAndValues[i + 1].Value;
        }
        if (i + 2 < detailsAndValues.Count)
        {
          dataRow[_detail3ColumnName] = detailsAndValues[i + 2].Name;
          dataRow[_value3ColumnName] = detailsAndValues[i + 2].Value;
        }
        _dataSet.Tables[_detailsDataTableName].Rows.Add(dataRow);
      }

      _detailsDetailReportBand.DataSource = _dataSet.Tables[_detailsDataTableName];
      _detailsDetailReportBand.DataMember = _detailsDataTableName;
    }

    /// <summary>
    /// Adds one row per schedule, keeping its values in the same order as the sequence. The table
    /// is bound even when there are no schedules, so SetVisibleSchedulesSubBand can count zero rows
    /// and show the no-data message.
    /// </summary>
    private void PopulateSchedulesDataTable()
    {
      if (_reportModel.ProductInstallationItem.ScheduleItems.Any())
      {
        foreach (var schedule in _reportModel.ProductInstallationItem.ScheduleItems)
        {
          var dataRow = _dataSet.Tables[_schedulesDataTableName].NewRow();
          dataRow[_applicationTypeColumnName] = schedule.Application;
          dataRow[_scheduleNameColumnName] = schedule.ScheduleName;
          dataRow[_fastenerDetailsColumnName] = schedule.FastenerDetails;
          dataRow[_speciesColumnName] = schedule.Species;
          dataRow[_directionColumnName] = schedule.Direction;
          dataRow[_durationColumnName] = schedule.Duration;
          dataRow[_loadColumnName] = schedule.Load;
          // Stored for SetVisibilityNoLoadsSubBand, which reads it per row to choose between the
          // load table and the no-loads message.
          dataRow[_hasValidLoadDataColumnName] = schedule.HasValidLoadData;

          _dataSet.Tables[_schedulesDataTableName].Rows.Add(dataRow);
        }
      }

      _schedulesDetailReportBand.DataSource = _dataSet.Tables[_schedulesDataTableName];
      _schedulesDetailReportBand.DataMember = _schedulesDataTableName;
    }

    /// <summary>
    /// Example with a page width of 850: rows hold 5 images each, so 7 images give rows of 5 and 2.
    /// The first row starts at left 30, with boxes at 30, 190, 350, 510 and 670, top 10. The second
    /// row starts at 270, with boxes at 270 and 430, top 170.
    /// </summary>
    private void PopulateImagesDetailBand()
    {
      var rows = CreateImageDTORows();

      // Each row of images is placed below the previous row.
      var bottomPosition = _imageMargin;
      foreach (var row in rows)
      {
        // The count of this row is passed, not the full-row capacity, so a shorter last row is
        // centered on its own.
        var currentPosition = CalculateNewRowLeftF(row.Count());
        foreach (var imageDTO in row)
        {
          XRPictureBox pictureBox = CreatePictureBox(imageDTO, currentPosition, bottomPosition);
          _imagesDetailBand.Controls.Add(pictureBox);

          // Steps one image width plus one margin, which keeps the gaps equal to the spacing
          // CalculateNewRowLeftF assumes.
          currentPosition += _imageWidth + _imageMargin;
        }

        bottomPosition += _imageHeight + _imageMargin;
      }
    }

    /// <summary>
    /// Returns an empty list when there are no images, so PopulateImagesDetailBand adds nothing.
    /// </summary>
    private IEnumerable<IEnumerable<ProductImageDTO>> CreateImageDTORows()
    {
      var rows = new List<List<ProductImageDTO>>();
      if (_reportModel.ProductInstallationItem.ProductImageDTOs.Any())
      {
        var imageDTOs = _reportModel.ProductInstallationItem.ProductImageDTOs.ToList();

        // Here we determine how many images can fit in a row by taking the width of the page,
        // then getting the number of (_imageWidth + 2 * _imageMargin) intervals that can fit in that width.
        var imagesPerRow = (int)(PageSize.Width / (_imageWidth + 2 * _imageMargin));
        
        // Now create a list of lists. Each row is a list, where the number of items is equal to imagesPerRow.
        for (int i = 0; i < imageDTOs.Count; i += imagesPerRow)
        {
          // The Math.Min caps the last row at what remains. With 7 images and 5 per row, the
          // second call is GetRange(5, 2).
          rows.Add(imageDTOs.GetRange(i, Math.Min(imagesPerRow, imageDTOs.Count - i)));
        }
      }
      return rows;
    }

    /// <summary>
    /// Every box has the same fixed size. The image is loaded from the medium-size URI's absolute
    /// form, and ZoomImage scales it to fit inside the box while keeping its proportions.
    /// </summary>
    private XRPictureBox CreatePictureBox(ProductImageDTO imageDTO,
                                          float leftF,
                                          float topF)
    {
      var pictureBox = new XRPictureBox
      {
        HeightF = _imageHeight,
        WidthF = _imageWidth,
        ImageUrl = imageDTO.MediumUri.AbsoluteUri,
        LeftF = leftF,
        TopF = topF,
        Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage,
      };
      return pictureBox;
    }

    private float CalculateNewRowLeftF(int imagesPerRow)
    {
      // Worked example on a page 850 wide: the center is 425. Three images give 425 - 3*75 - 2*5 =
      // 190, and the last box ends at 190 + 2*160 + 150 = 660, which is 235 from each edge. The
      // single-image result equals the general formula with n = 1, since that case has no gaps.
      var centerRow = PageSize.Width * 0.5f;

      if (imagesPerRow > 1)
      {
        // Note the decrement by (_imageWidth * 0.5) per image and (_imageMargin * 0.5) per gap between images at the end.
        // We want the images to be centered on the page and the same distance apart,
        // and for that to work we need this decrement.
        return centerRow - imagesPerRow * _imageWidth * 0.5f - (imagesPerRow - 1) * _imageMargin * 0.5f;
      }

      // If we only have one image, we don't take any margins into account, and the center is
      // defined as the centerRow minus half the image width.
      return centerRow - _imageWidth * 0.5f;
    }

    /// <summary>
    /// PageIndex is zero-based, so the label is hidden on the first page and shown on every later
    /// one. When PageCount is 0, the label keeps its current visibility. The cast assumes the
    /// sender is an XRLabel, which holds for the single subscription in the constructor.
    /// </summary>
    private void SetContinuedLabelVisibility(object sender,
                                              PrintOnPageEventArgs e)
    {
      if (e.PageCount > 0)
      {
        (sender as XRLabel).Visible = (e.PageIndex > 0);
      }
    }

    /// <summary>
    /// Acts only when the schedule table is missing or empty. It then shows the no-data sub-band
    /// alone. When rows exist, it changes nothing, and SetVisibilityNoLoadsSubBand sets the
    /// visibility for each group.
    /// </summary>
    private void SetVisibleSchedulesSubBand(object sender,
                                             PrintEventArgs e)
    {
      var dataTable = _schedulesDetailReportBand.DataSource as DataTable;
      if (dataTable == null || dataTable.Rows.Count <= 0)
      {
        _schedulesGroupHeaderBand.Visible = false;
        _schedulesHasDataSubBand.Visible = false;
        _schedulesNoDataSubBand.Visible = true;
        _schedulesNoLoadsSubBand.Visible = false;
      }
    }

    /// <summary>
    /// Runs before each schedule group header prints, using the band's current row. Only a stored
    /// false shows the no-loads message. A true value, a non-bool value such as DBNull, or no
    /// current row shows the load table.
    /// </summary>
    private void SetVisibilityNoLoadsSubBand(object sender,
                                              PrintEventArgs e)
    {
      var dataRowView = _schedulesDetailReportBand.GetCurrentRow() as DataRowView;
      if (dataRowView != null)
      {
        var hasValidData = dataRowView.Row[_hasValidLoadDataColumnName];
        // The type check is needed because the column may hold DBNull, and unboxing that as bool
        // would throw.
        if (hasValidData is bool && !(bool)hasValidData)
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
    /// Builds the layout from the embedded .repx resource and fetches each control and style by
    /// name. Each string must match a name in that resource, and the fields above depend on these
    /// assignments.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new DevExpress.XtraReports.ReportInitializer(this, "LormeNix.BuilderProducts.Reporting.ProductInstallation.ProductInstallationReport.repx");
      this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
      this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
      this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
      this._nameDetailReportBand = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("_nameDetailReportBand");
      this._detailsDetailReportBand = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("_detailsDetailReportBand");
      this._schedulesDetailReportBand = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("_schedulesDetailReportBand");
      this._topMarginGroupHeaderBand = resources.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("_topMarginGroupHeaderBand");
      this._imagesDetailReportBand = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("_imagesDetailReportBand");
      this._headerSubreport = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("_headerSubreport");
      this._footerSubreport = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("_footerSubreport");
      this._nameDetailsBand = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("_nameDetailsBand");
      this._generalInfoCodeReportsHeaderLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_generalInfoCodeReportsHeaderLabel");
      this._generalInfoCodeReportsLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_generalInfoCodeReportsLabel");
      this._connectorNameLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_connectorNameLabel");
      this._connectorDescriptionLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_connectorDescriptionLabel");
      this.shape1 = resources.GetControl<DevExpress.XtraReports.UI.XRShape>("shape1");
      this._connectorNameShape2 = resources.GetControl<DevExpress.XtraReports.UI.XRShape>("_connectorNameShape2");
      this._detailsTableDetailBand = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("_detailsTableDetailBand");
      this._detailsTableGroupHeaderBand = resources.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("_detailsTableGroupHeaderBand");
      this._detailsGroupFooterBand = resources.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("_detailsGroupFooterBand");
      this._detailsTable = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("_detailsTable");
      this.tableRow1 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow1");
      this._detailsTableEmptyLeftIndentCell = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_detailsTableEmptyLeftIndentCell");
      this._detailsTableDetails1Cell = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_detailsTableDetails1Cell");
      this._detailsTableValue1Cell = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_detailsTableValue1Cell");
      this._detailsTableDetails2Cell = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_detailsTableDetails2Cell");
      this._detailsTableValue2Cell = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_detailsTableValue2Cell");
      this._detailsTableDetails3Cell = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_detailsTableDetails3Cell");
      this._detailsTableValue3Cell = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_detailsTableValue3Cell");
      this.line1 = resources.GetControl<DevExpress.XtraReports.UI.XRLine>("line1");
      this._detailsHeaderLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_detailsHeaderLabel");
      this._detailFooterEmptyLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_detailFooterEmptyLabel");
      this._schedulesDetailBand = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("_schedulesDetailBand");
      this._schedulesGroupHeaderBand = resources.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("_schedulesGroupHeaderBand");
      this._schedulesTitleGroupHeaderBand = resources.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("_schedulesTitleGroupHeaderBand");
      this._schedulesHasDataSubBand = resources.GetControl<DevExpress.XtraReports.UI.SubBand>("_schedulesHasDataSubBand");
      this._schedulesNoDataSubBand = resources.GetControl<DevExpress.XtraReports.UI.SubBand>("_schedulesNoDataSubBand");
      this._schedulesNoLoadsSubBand = resources.GetControl<DevExpress.XtraReports.UI.SubBand>("_schedulesNoLoadsSubBand");
      this._schedulesTable = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("_schedulesTable");
      this.tableRow5 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow5");
      this._schedulesTableLeftIndentLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_schedulesTableLeftIndentLabel");
      this._schedulesTableSpeciesLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_schedulesTableSpeciesLabel");
      this._schedulesTableDirectionLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_schedulesTableDirectionLabel");
      this._schedulesTableDurationLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_schedulesTableDurationLabel");
      this._schedulesTableLoadLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_schedulesTableLoadLabel");
      this._noSchedulesDataLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_noSchedulesDataLabel");
      this._noLoadsAvailableLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_noLoadsAvailableLabel");
      this._fastenerDetailsHeaderLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_fastenerDetailsHeaderLabel");
      this._scheduleNameHeaderLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_scheduleNameHeaderLabel");
      this._applicationTypeHeaderLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_applicationTypeHeaderLabel");
      this._fastenerDetailsLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_fastenerDetailsLabel");
      this._scheduleNameLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_scheduleNameLabel");
      this._applicationTypeLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_applicationTypeLabel");
      this._schedulesHeaderTable = resources.GetControl<DevExpress.XtraReports.UI.XRTable>("_schedulesHeaderTable");
      this.tableRow3 = resources.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow3");
      this._schedulesSpeciesHeaderLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_schedulesSpeciesHeaderLabel");
      this._schedulesDirectionHeaderLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_schedulesDirectionHeaderLabel");
      this._schedulesDurationHeaderLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_schedulesDurationHeaderLabel");
      this._schedulesLoadHeaderLabel = resources.GetControl<DevExpress.XtraReports.UI.XRTableCell>("_schedulesLoadHeaderLabel");
      this._speciesLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_speciesLabel");
      this.line4 = resources.GetControl<DevExpress.XtraReports.UI.XRLine>("line4");
      this._fastenerSchedulesHeaderLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_fastenerSchedulesHeaderLabel");
      this._reportNameContinuedLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_reportNameContinuedLabel");
      this._reportNameLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_reportNameLabel");
      this._regionLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_regionLabel");
      this._regionHeaderLabel = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("_regionHeaderLabel");
      this._imagesDetailBand = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("_imagesDetailBand");
      this._tableHeaderStyle = resources.GetStyle("_tableHeaderStyle");
      this._tableRowEvenStyle = resources.GetStyle("_tableRowEvenStyle");
      this._fastenerScheduleGroupHeaderStyle = resources.GetStyle("_fastenerScheduleGroupHeaderStyle");
      this._connectorNameHeaderStyle = resources.GetStyle("_connectorNameHeaderStyle");
      this._tableRowOddStyle = resources.GetStyle("_tableRowOddStyle");
      this._sectionHeadersStyle = resources.GetStyle("_sectionHeadersStyle");
      this._fastenerScheduleGroupInfoStyle = resources.GetStyle("_fastenerScheduleGroupInfoStyle");
      this._headerLineStyle = resources.GetStyle("_headerLineStyle");
      this._codeReportsStyle = resources.GetStyle("_codeReportsStyle");
      this._codeReportsHeaderStyle = resources.GetStyle("_codeReportsHeaderStyle");
      this._connectorDescriptionStyle = resources.GetStyle("_connectorDescriptionStyle");
      this._connectorNameStyle = resources.GetStyle("_connectorNameStyle");
      this._reportNameTitle = resources.GetStyle("_reportNameTitle");
      this._regionLabelStyle = resources.GetStyle("_regionLabelStyle");
      this._speciesFilterStyle = resources.GetStyle("_speciesFilterStyle");
    }

    /// <summary>
    /// Field initializers run before the constructor body, so the DataSet already exists when the
    /// schema is read into it.
    /// </summary>
    private readonly DataSet _dataSet = new DataSet();
    /// <summary>
    /// Shared sizes, in report units, for every picture box. The images per row, the centering math
    /// and the row spacing all derive from these three values.
    /// </summary>
    private static readonly float _imageMargin = 10f;
    private static readonly float _imageHeight = 150f;
    private static readonly float _imageWidth = 150f;
  }
}
