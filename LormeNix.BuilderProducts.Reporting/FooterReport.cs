/*
 * Builds the page footer sub-report from an embedded layout resource, then sets its orientation,
 * an optional start page number and the version label text. The constructor rejects a blank label.
 * It calls InitializeComponent before touching any control, because the controls exist only once
 * the layout is loaded.
 */
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using System;

namespace LormeNix.BuilderProducts.Reporting
{
    public class FooterReport: DevExpress.XtraReports.UI.XtraReport
    {
        // Constants
        private static readonly string _reportingServiceTitle = "Builder Products Reporting";
        private static readonly string _versionLabel = " - v";

        // Constructor
        public FooterReport(string versionLabel, int? startPageNumber = null, bool useLandscapeLayout = false)
        {
            if (string.IsNullOrWhiteSpace(versionLabel))
            {
                throw new ArgumentException(nameof(versionLabel));
            }

            InitializeComponent();
            Landscape = useLandscapeLayout;

            // A null value, or one of 1 or less, keeps the layout's own start page; for example, 5
            // makes the first footer read page 5.
            if (startPageNumber.HasValue && startPageNumber.Value > 1)
            {
                _pageNumber.StartPageNumber = (int)startPageNumber;
            }

            _footerTitleVersionLabel.Text = versionLabel;
        }

        // Designer Elements
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        private XRPageInfo _pageNumber;
        private XRLine _footerLine;
        private XRLabel _footerTitleVersionLabel;
        private XRControlStyle _headerLineStyle;
        private XRControlStyle _footerTextStyle;

        private void InitializeComponent()
        {
            ReportInitializer initializer = new ReportInitializer(this, "LormeNix.BuilderProducts.Reporting.FooterReport.repx");

            TopMargin = initializer.GetControl<TopMarginBand>(nameof(TopMargin));
            BottomMargin = initializer.GetControl<BottomMarginBand>(nameof(BottomMargin));
            Detail = initializer.GetControl<DetailBand>(nameof(Detail));
            _pageNumber = initializer.GetControl<XRPageInfo>(nameof(_pageNumber));
            _footerLine = initializer.GetControl<XRLine>(nameof(_footerLine));
            _footerTitleVersionLabel = initializer.GetControl<XRLabel>(nameof(_footerTitleVersionLabel));

            _headerLineStyle = initializer.GetStyle(nameof(_headerLineStyle));
            _footerTextStyle = initializer.GetStyle(nameof(_footerTextStyle));
        }
    }
}
