/*
 * Builds the page header sub-report from an embedded layout and fills its customer table from the
 * request's customer info. If the info is null, or all four of its fields are null or empty, the
 * whole table is hidden. Otherwise every cell is set, each cut to its own line limit by TakeLines,
 * so an empty field shows as a blank cell.
 */
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;
using System;
using System.Linq;

namespace LormeNix.BuilderProducts.Reporting
{
    public class HeaderReport : DevExpress.XtraReports.UI.XtraReport
    {
        // Constants
        private static int _basicInfoMaxLines = 1;
        private static int _projectAddressMaxLines = 2;

        // Constructor
        public HeaderReport(CustomerInfoRequestDTO customerInfo, bool useLandscapeLayout = false)
        {
            InitializeComponent();
            // Set after the layout is loaded, so it overrides whatever orientation the resource
            // holds.
            Landscape = useLandscapeLayout;

            // A field of only whitespace counts as present and keeps the table visible. TakeLines
            // then drops its blank lines, so that cell renders empty.
            if (!string.IsNullOrEmpty(customerInfo?.CustomerName) ||
                !string.IsNullOrEmpty(customerInfo?.ProjectAddress) ||
                !string.IsNullOrEmpty(customerInfo?.ContactName) ||
                !string.IsNullOrEmpty(customerInfo?.ContactNumber))
            {
                _customerNameCell.Text = TakeLines(customerInfo?.CustomerName, _basicInfoMaxLines);
                _contactNameCell.Text = TakeLines(customerInfo?.ContactName, _basicInfoMaxLines);
                _contactNumberCell.Text = TakeLines(customerInfo?.ContactNumber, _basicInfoMaxLines);
                _projectAddressCell.Text = TakeLines(customerInfo?.ProjectAddress, _projectAddressMaxLines);
            }
            else
            {
                _customerInfoTable.Visible = false;
            }
        }

        /// <summary>
        /// Splits on Environment.NewLine only, drops blank lines, trims the rest and keeps the
        /// first numLines, joined again with Environment.NewLine. For example, lines " a ", "",
        /// "b", "c" with a limit of 2 give "a" and "b" on two lines. Null input gives an empty
        /// string, and text separated by a different line ending is treated as one line.
        /// </summary>
        private string TakeLines(string input, int numLines)
        {
            var textToSplit = input ?? string.Empty;

            var result = string.Join(Environment.NewLine,
                                     textToSplit.Split(new[] { Environment.NewLine }, StringSplitOptions.None)
                                     .Where(x => !string.IsNullOrWhiteSpace(x))
                                     .Select(x => x.Trim())
                                     .Take(numLines));

            return result;
        }

        // Designer Elements
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private XRTable _customerInfoTable;
        private XRLine _headerLine;
        private XRPictureBox _lormenixLogoPictureBox;
        private XRLabel _builderProductsEmailLabel;
        private XRLabel _builderProductsFaxLabel;
        private XRLabel _builderProductsTitleLabel;
        private XRLabel _builderProductsWebsiteLabel;
        private XRLabel _builderProductsPhoneLabel;
        private XRTableRow _customerNameRow;
        private XRTableRow _contactNameRow;
        private XRTableRow _contactNumberRow;
        private XRTableRow _projectAddressRow;
        private XRTableCell _customerNameHeaderCell;
        private XRTableCell _customerNameCell;
        private XRTableCell _contactNameHeaderCell;
        private XRTableCell _contactNameCell;
        private XRTableCell _contactNumberHeaderCell;
        private XRTableCell _contactNumberCell;
        private XRTableCell _projectAddressHeaderCell;
        private XRTableCell _projectAddressCell;
        private XRControlStyle _headerLineStyle;
        private XRControlStyle _builderProductsTitleStyle;
        private XRControlStyle _builderProductsContactStyle;
        private XRControlStyle _contactHeaderStyle;

        /// <summary>
        /// Loads the layout resource and binds each field to the control or style with the same
        /// name. The names used here must match those in the resource.
        /// </summary>
        private void InitializeComponent()
        {
            ReportInitializer initializer = new ReportInitializer(this, "LormeNix.BuilderProducts.Reporting.HeaderReport.repx");

            TopMargin = initializer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>(nameof(TopMargin));
            BottomMargin = initializer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>(nameof(BottomMargin));
            Detail = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>(nameof(Detail));
            _customerInfoTable = initializer.GetControl<XRTable>(nameof(_customerInfoTable));
            _headerLine = initializer.GetControl<XRLine>(nameof(_headerLine));
            _lormenixLogoPictureBox = initializer.GetControl<XRPictureBox>(nameof(_lormenixLogoPictureBox));
            _builderProductsEmailLabel = initializer.GetControl<XRLabel>(nameof(_builderProductsEmailLabel));
            _builderProductsFaxLabel = initializer.GetControl<XRLabel>(nameof(_builderProductsFaxLabel));
            _builderProductsTitleLabel = initializer.GetControl<XRLabel>(nameof(_builderProductsTitleLabel));
            _builderProductsWebsiteLabel = initializer.GetControl<XRLabel>(nameof(_builderProductsWebsiteLabel));
            _builderProductsPhoneLabel = initializer.GetControl<XRLabel>(nameof(_builderProductsPhoneLabel));
            _customerNameRow = initializer.GetControl<XRTableRow>(nameof(_customerNameRow));
            _contactNameRow = initializer.GetControl<XRTableRow>(nameof(_contactNameRow));
            _contactNumberRow = initializer.GetControl<XRTableRow>(nameof(_contactNumberRow));
            _projectAddressRow = initializer.GetControl<XRTableRow>(nameof(_projectAddressRow));
            _customerNameHeaderCell = initializer.GetControl<XRTableCell>(nameof(_customerNameHeaderCell));
            _customerNameCell = initializer.GetControl<XRTableCell>(nameof(_customerNameCell));
            _contactNameHeaderCell = initializer.GetControl<XRTableCell>(nameof(_contactNameHeaderCell));
            _contactNameCell = initializer.GetControl<XRTableCell>(nameof(_contactNameCell));
            _contactNumberHeaderCell = initializer.GetControl<XRTableCell>(nameof(_contactNumberHeaderCell));
            _contactNumberCell = initializer.GetControl<XRTableCell>(nameof(_contactNumberCell));
            _projectAddressHeaderCell = initializer.GetControl<XRTableCell>(nameof(_projectAddressHeaderCell));
            _projectAddressCell = initializer.GetControl<XRTableCell>(nameof(_projectAddressCell));

            _headerLineStyle = initializer.GetStyle(nameof(_headerLineStyle));
            _builderProductsTitleStyle = initializer.GetStyle(nameof(_builderProductsTitleStyle));
            _builderProductsContactStyle = initializer.GetStyle(nameof(_builderProductsContactStyle));
            _contactHeaderStyle = initializer.GetStyle(nameof(_contactHeaderStyle));
        }
    }
}
