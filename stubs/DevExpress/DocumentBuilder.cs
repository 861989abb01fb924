// Stand-in for the DevExpress document engine (what XtraReport.CreateDocument does): prints a report's bands over its data
// rows (group headers when their fields change, sub-bands, detail, detail report bands, group footers, sub-reports), raising
// BeforePrint as it goes, and flows what was printed down Letter pages. Page-level bands (top margin, group headers repeated on
// every page, page footer, bottom margin) go on every page; then PrintOnPage is raised per page and page numbers are filled in.
// Plain: Helvetica text wrapped at spaces, a row per TopF, pictures as a frame holding their address, no exact geometry.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>Something drawn on a page, in hundredths of an inch from the top left of the printable area:
    /// text, else a frame when Frame, else a rule along its top.</summary>
    internal sealed class Item
    {
        public float X, Y, Width, Height, Size;
        public string Text;
        public bool Frame, Bold;
        public Color Color;
        public XRControl Source;

        public Item Moved(float dx, float dy)
        {
            var item = (Item)MemberwiseClone();
            item.X += dx;
            item.Y += dy;
            return item;
        }
    }

    /// <summary>What a band or control printed: items placed from its top left, and its height.</summary>
    internal sealed class Block
    {
        public readonly List<Item> Items = new List<Item>();
        public float Height;

        public void Add(Block block, float dx, float dy)
        {
            Items.AddRange(block.Items.Select(x => x.Moved(dx, dy)));
            Height = Math.Max(Height, dy + block.Height);
        }

        public void Append(Block block) => Add(block, 0, Height);
    }

    internal static class DocumentBuilder
    {
        public const float Margin = 50;

        public static List<List<Item>> Build(XtraReport report)
        {
            var pages = new List<List<Item>>();
            float width = report.PageSize.Width - 2 * Margin, height = report.PageSize.Height - 2 * Margin;
            var content = Run(report, width);
            if (content == null)
            {
                return pages;
            }

            var top = new List<Block>();
            var bottom = new List<Block>();
            foreach (var band in report.Controls.OfType<Band>())
            {
                if (band is TopMarginBand || band is GroupHeaderBand header && header.RepeatEveryPage)
                {
                    Print(band, width, top);
                }
                else if (band is PageFooterBand || band is BottomMarginBand)
                {
                    Print(band, width, bottom);
                }
            }
            Block pageTop = Stack(top), pageBottom = Stack(bottom);

            // Flow the content down the pages: a block that does not fit goes to the next page, one taller than a page is cut.
            float room = height - pageTop.Height - pageBottom.Height;
            var bodies = new List<Block> { new Block() };
            foreach (var block in content)
            {
                var rest = block;
                while (rest != null)
                {
                    var body = bodies[bodies.Count - 1];
                    float cut = Cut(rest, room - body.Height);
                    if (rest.Height <= room - body.Height || cut <= 0 && body.Height <= 0)
                    {
                        body.Append(rest);
                        rest = null;
                    }
                    else if (rest.Height <= room || cut <= 0)
                    {
                        bodies.Add(new Block());
                    }
                    else
                    {
                        body.Append(Part(rest, 0, cut));
                        rest = Part(rest, cut, rest.Height);
                        bodies.Add(new Block());
                    }
                }
            }

            foreach (var body in bodies)
            {
                var page = new Block();
                page.Add(pageTop, 0, 0);
                page.Add(body, 0, pageTop.Height);
                page.Add(pageBottom, 0, height - pageBottom.Height);
                pages.Add(page.Items);
            }

            for (int i = 0; i < pages.Count; i++)
            {
                foreach (var item in pages[i].ToList())
                {
                    if (item.Source is XRPageInfo pageInfo)
                    {
                        item.Text = string.Format(pageInfo.Text, pageInfo.StartPageNumber + i, pageInfo.StartPageNumber - 1 + pages.Count);
                    }
                    else if (item.Source?.HasPrintOnPage == true)
                    {
                        item.Source.RaisePrintOnPage(i, pages.Count);
                        if (!item.Source.Visible)
                        {
                            pages[i].Remove(item);
                        }
                    }
                }
            }
            return pages;
        }

        /// <summary>Prints a report or detail report band over the rows of its data source (once without one);
        /// null when its BeforePrint cancels it or it is hidden.</summary>
        private static List<Block> Run(XtraReportBase report, float width)
        {
            var rows = (report.DataSource as DataTable)?.DefaultView.Cast<DataRowView>().ToList();
            report.CurrentRow = rows?.FirstOrDefault();
            if (!report.RaiseBeforePrint() || !report.Visible)
            {
                return null;
            }

            var blocks = new List<Block>();
            var bands = report.Controls.OfType<Band>().ToList();
            var headers = bands.OfType<GroupHeaderBand>().Where(x => !x.RepeatEveryPage).ToList();
            if (rows?.Count == 0)
            {
                // No rows: the headers (and their sub-bands) still print once, the detail does not.
                headers.ForEach(x => Print(x, width, blocks));
            }

            DataRowView previous = null;
            foreach (var row in rows ?? new List<DataRowView> { null })
            {
                report.CurrentRow = row;
                var open = previous == null;
                foreach (var header in headers)
                {
                    open = open || GroupKey(header, row) != GroupKey(header, previous);
                    if (open)
                    {
                        Print(header, width, blocks);
                    }
                }
                foreach (var band in bands.Where(x => x is DetailBand || x is DetailReportBand))
                {
                    if (band is DetailReportBand detailReport)
                    {
                        blocks.AddRange(Run(detailReport, width) ?? new List<Block>());
                    }
                    else
                    {
                        Print(band, width, blocks);
                    }
                }
                previous = row;
            }

            bands.OfType<GroupFooterBand>().ToList().ForEach(x => Print(x, width, blocks));
            return blocks;
        }

        private static string GroupKey(GroupHeaderBand header, DataRowView row)
        {
            return header.GroupFields == null || row == null
                       ? string.Empty
                       : string.Join("\u001f", header.GroupFields.Split(',').Select(x => Convert.ToString(row.Row[x.Trim()], CultureInfo.InvariantCulture)));
        }

        /// <summary>Prints a band unless its BeforePrint cancels it or it is hidden, then its sub-bands.</summary>
        private static void Print(Band band, float width, List<Block> blocks)
        {
            if (band.RaiseBeforePrint() && band.Visible)
            {
                blocks.Add(Render(band, width));
            }
            foreach (var subBand in band.Controls.OfType<SubBand>())
            {
                Print(subBand, width, blocks);
            }
        }

        /// <summary>A band's controls, a row per TopF, side by side at LeftF in a row.</summary>
        private static Block Render(Band band, float width)
        {
            var block = new Block();
            foreach (var row in band.Controls.Where(x => !(x is Band)).GroupBy(x => x.TopF).OrderBy(x => x.Key))
            {
                var line = new Block();
                foreach (var control in row)
                {
                    var drawn = Draw(control, control.WidthF > 0 ? control.WidthF : width - control.LeftF);
                    if (drawn != null)
                    {
                        line.Add(drawn, control.LeftF, 0);
                    }
                }
                block.Append(line);
            }
            return block;
        }

        /// <summary>A control as printed for the current row; null when its BeforePrint cancels it (a cell prints blank) or it is hidden.</summary>
        private static Block Draw(XRControl control, float width)
        {
            var printed = control.RaiseBeforePrint();
            if (!printed && !(control is XRTableCell) || !control.Visible || !((control.Bound("Visible", true) as bool?) ?? true))
            {
                return null;
            }

            var block = new Block();
            switch (control)
            {
                case XRSubreport subreport:
                    var parts = subreport.ReportSource == null ? null : Run(subreport.ReportSource, width);
                    parts?.ForEach(block.Append);
                    break;
                case XRTable table:
                    foreach (var drawn in table.Controls.Select(x => Draw(x, width)).Where(x => x != null))
                    {
                        block.Append(drawn);
                    }
                    break;
                case XRTableRow row:
                    float total = row.Controls.Sum(x => x.WidthF), left = 0;
                    foreach (var cell in row.Controls)
                    {
                        var drawn = Draw(cell, width * cell.WidthF / total);
                        if (drawn != null)
                        {
                            block.Add(drawn, left, 0);
                        }
                        left += width * cell.WidthF / total;
                    }
                    break;
                case XRPictureBox picture:
                    block.Items.Add(new Item { Width = width, Height = picture.HeightF, Frame = true, Color = Color.Gray, Source = picture });
                    block.Add(Text(picture, Convert.ToString(picture.Bound(nameof(picture.ImageUrl), picture.ImageUrl)), width - 10, 6), 5, 5);
                    block.Height = picture.HeightF;
                    break;
                case XRLine line:
                    block.Items.Add(new Item { Y = 4, Width = width, Color = line.ForeColor, Source = line });
                    block.Height = 8;
                    break;
                default:
                    var text = printed ? Convert.ToString(control.Bound(nameof(control.Text), control.Text), CultureInfo.CurrentCulture) : string.Empty;
                    block = Text(control, text, width, control.FontSize);
                    break;
            }
            return block;
        }

        /// <summary>Text wrapped to the width at spaces (a longer word where the line is full) and at its line breaks; an empty text still takes a line.</summary>
        private static Block Text(XRControl control, string text, float width, float size)
        {
            var block = new Block();
            foreach (var paragraph in (text ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
            {
                var line = string.Empty;
                foreach (var word in paragraph.Split(' '))
                {
                    var longer = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && PdfWriter.Measure(longer, control.Bold, size) > width)
                    {
                        AddLine(block, control, line, width, size);
                        longer = word;
                    }
                    line = longer;

                    // A word wider than the line is cut where the line is full.
                    while (line.Length > 1 && PdfWriter.Measure(line, control.Bold, size) > width)
                    {
                        var fits = line.Length - 1;
                        while (fits > 1 && PdfWriter.Measure(line.Substring(0, fits), control.Bold, size) > width)
                        {
                            fits--;
                        }
                        AddLine(block, control, line.Substring(0, fits), width, size);
                        line = line.Substring(fits);
                    }
                }
                AddLine(block, control, line, width, size);
            }
            return block;
        }

        private static void AddLine(Block block, XRControl control, string line, float width, float size)
        {
            if (line.Length > 0)
            {
                block.Items.Add(new Item { Y = block.Height, Width = width, Height = size * 1.8f, Size = size, Text = line, Bold = control.Bold, Color = control.ForeColor, Source = control });
            }
            block.Height += size * 1.8f;
        }

        private static Block Stack(IEnumerable<Block> blocks)
        {
            var stack = new Block();
            foreach (var block in blocks)
            {
                stack.Append(block);
            }
            return stack;
        }

        /// <summary>The highest place up to <paramref name="room"/> where the block can be cut without cutting through an item; 0 when none.</summary>
        private static float Cut(Block block, float room)
        {
            return block.Items.SelectMany(x => new[] { x.Y, x.Y + x.Height })
                        .Where(y => y > 0 && y <= room && !block.Items.Any(x => x.Y < y && y < x.Y + x.Height))
                        .DefaultIfEmpty(0)
                        .Max();
        }

        private static Block Part(Block block, float from, float to)
        {
            var part = new Block { Height = to - from };
            part.Items.AddRange(block.Items.Where(x => x.Y >= from && x.Y < to).Select(x => x.Moved(0, -from)));
            return part;
        }
    }
}
