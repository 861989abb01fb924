// Stand-in for the DevExpress XtraReports controls (DevExpress.XtraReports.UI), the few XtraPrinting and Parameters types the
// reports name, and System.Drawing.Printing.PrintEventArgs/PrintEventHandler (the BeforePrint signature; not in .NET any more).
// Only the members the project calls, plus what its layouts set (bold, font size, [Column] bindings).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraPrinting;

namespace System.Drawing.Printing
{
    public class PrintEventArgs : CancelEventArgs
    {
    }

    public delegate void PrintEventHandler(object sender, PrintEventArgs e);
}

namespace DevExpress.XtraPrinting
{
    public enum ImageSizeMode
    {
        ZoomImage
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
    }
}

namespace DevExpress.XtraReports.UI
{
    public class XRControl
    {
        public XRControl()
        {
            Controls = new XRControlCollection(this);
        }

        public virtual string Text { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        public Color ForeColor { get; set; } = Color.Black;
        public float LeftF { get; set; }
        public float TopF { get; set; }
        public float WidthF { get; set; }
        public float HeightF { get; set; }
        public XRControlCollection Controls { get; }

        /// <summary>The nearest report or detail report band holding this control (whose current row its bindings read).</summary>
        public XtraReportBase Report
        {
            get
            {
                for (var parent = Parent; parent != null; parent = parent.Parent)
                {
                    if (parent is XtraReportBase report)
                    {
                        return report;
                    }
                }
                return null;
            }
        }

        public event PrintEventHandler BeforePrint;
        public event PrintOnPageEventHandler PrintOnPage;

        internal string Name { get; set; }
        internal XRControl Parent { get; set; }
        internal bool Bold { get; set; }
        internal float FontSize { get; set; } = 9;

        /// <summary>Property name → column of the current row, from "[Column]" values in the layout.</summary>
        internal Dictionary<string, string> Bindings { get; } = new Dictionary<string, string>();

        internal bool HasPrintOnPage => PrintOnPage != null;

        internal bool RaiseBeforePrint()
        {
            var e = new PrintEventArgs();
            BeforePrint?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaisePrintOnPage(int pageIndex, int pageCount) => PrintOnPage?.Invoke(this, new PrintOnPageEventArgs(pageIndex, pageCount));

        /// <summary>The value of a property as printed: its column in the current row when bound (DBNull as null), else <paramref name="value"/>.</summary>
        internal object Bound(string property, object value)
        {
            if (!Bindings.TryGetValue(property, out var column))
            {
                return value;
            }
            var row = Report?.GetCurrentRow() as DataRowView;
            return row == null || row.Row[column] is DBNull ? null : row.Row[column];
        }
    }

    public class XRControlCollection : Collection<XRControl>
    {
        private readonly XRControl _owner;

        internal XRControlCollection(XRControl owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, XRControl item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }
    }

    public class XRLabel : XRControl
    {
    }

    public class XRTableCell : XRLabel
    {
    }

    public class XRTable : XRControl
    {
        public XRTableRowCollection Rows => new XRTableRowCollection(this);
    }

    public class XRTableRow : XRControl
    {
    }

    public class XRTableRowCollection
    {
        private readonly XRTable _table;

        internal XRTableRowCollection(XRTable table)
        {
            _table = table;
        }

        public XRTableRow this[int index] => _table.Controls.OfType<XRTableRow>().ElementAt(index);
    }

    public class XRLine : XRControl
    {
    }

    public class XRShape : XRControl
    {
    }

    public class XRPictureBox : XRControl
    {
        public string ImageUrl { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }
    }

    /// <summary>Page number; its Text is the format, {0} the page number and {1} the last page number.</summary>
    public class XRPageInfo : XRControl
    {
        public int StartPageNumber { get; set; } = 1;
    }

    public class XRControlStyle
    {
    }

    public class PrintOnPageEventArgs : EventArgs
    {
        public PrintOnPageEventArgs(int pageIndex, int pageCount)
        {
            PageIndex = pageIndex;
            PageCount = pageCount;
        }

        public int PageIndex { get; }
        public int PageCount { get; }
    }

    public delegate void PrintOnPageEventHandler(object sender, PrintOnPageEventArgs e);
}
