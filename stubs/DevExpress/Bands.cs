// Stand-in for the DevExpress XtraReports bands and reports (DevExpress.XtraReports.UI) and the printed document
// (DevExpress.XtraPrinting): only the members the project calls, plus what its layouts set (group fields, repeat on every page).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.UI
{
    /// <summary>A band; its sub-bands are the <see cref="SubBand"/>s among its controls.</summary>
    public class Band : XRControl
    {
    }

    public class TopMarginBand : Band
    {
    }

    public class BottomMarginBand : Band
    {
    }

    public class PageFooterBand : Band
    {
    }

    public class DetailBand : Band
    {
    }

    public class SubBand : Band
    {
    }

    public class GroupHeaderBand : Band
    {
        /// <summary>Comma-separated columns; a new group starts when one of them changes.</summary>
        internal string GroupFields { get; set; }
        internal bool RepeatEveryPage { get; set; }
    }

    public class GroupFooterBand : Band
    {
    }

    /// <summary>A report or detail report band: its bands are printed over the rows of its data source.</summary>
    public class XtraReportBase : Band
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; }

        internal DataRowView CurrentRow { get; set; }

        public object GetCurrentRow() => CurrentRow;
    }

    public class DetailReportBand : XtraReportBase
    {
    }

    public class XtraReport : XtraReportBase, IDisposable
    {
        public bool Landscape { get; set; }

        /// <summary>The XSD of the report's data set, from its layout.</summary>
        public string DataSourceSchema { get; internal set; }

        /// <summary>Letter, in hundredths of an inch.</summary>
        public Size PageSize => Landscape ? new Size(1100, 850) : new Size(850, 1100);

        public PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase();

        public void SuspendLayout()
        {
        }

        public void CreateDocument(bool buildForRedactionIfPossible)
        {
            PrintingSystem.Document = new Document(DocumentBuilder.Build(this));
        }

        public void ExportToPdf(Stream stream)
        {
            if (PrintingSystem.Document == null)
            {
                CreateDocument(false);
            }
            PdfWriter.Write(PrintingSystem.Document.Pages.Items, PageSize, stream);
        }

        /// <summary>Releases the built document.</summary>
        public void Dispose()
        {
            // This stub only drops the built document. In DevExpress, disposing a report also
            // disposes its printing system and its controls.
            PrintingSystem.Document = null;
        }
    }
}

namespace DevExpress.XtraPrinting
{
    public class PrintingSystemBase
    {
        public Document Document { get; internal set; }
    }

    public class Document
    {
        internal Document(List<List<Item>> pages)
        {
            Pages = new PageList(pages);
        }

        public PageList Pages { get; }
    }

    public class PageList
    {
        internal PageList(List<List<Item>> items)
        {
            Items = items;
        }

        internal List<List<Item>> Items { get; }

        public int Count => Items.Count;
    }
}
