// Stand-in for the DevExpress PDF export (XtraReport.ExportToPdf): a small hand-written PDF 1.4 with the standard Helvetica and
// Helvetica-Bold fonts (WinAnsiEncoding, no font files), text, rules and frames, and uncompressed content streams.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting
{
    internal static class PdfWriter
    {
        private const float PointsPerUnit = 0.72f;

        // Advance widths in 1/1000 em of characters 32..126 (Adobe's Helvetica metrics); other characters count as 556.
        private static readonly short[] _regularWidths =
        {
            278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278, 556, 556, 556, 556, 556, 556, 556, 556,
            556, 556, 278, 278, 584, 584, 584, 556, 1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778,
            667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556, 333, 556, 556, 500, 556, 556, 278, 556,
            556, 222, 222, 500, 222, 833, 556, 556, 556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584
        };

        private static readonly short[] _boldWidths =
        {
            278, 333, 474, 556, 556, 889, 722, 238, 333, 333, 389, 584, 278, 333, 278, 278, 556, 556, 556, 556, 556, 556, 556, 556,
            556, 556, 333, 333, 584, 584, 584, 611, 975, 722, 722, 722, 722, 667, 611, 778, 722, 278, 556, 722, 611, 833, 722, 778,
            667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 333, 278, 333, 584, 556, 333, 556, 611, 556, 611, 556, 333, 611,
            611, 278, 278, 556, 278, 889, 611, 611, 611, 611, 389, 556, 333, 611, 556, 778, 556, 556, 500, 389, 280, 389, 584
        };

        /// <summary>Width of the text in hundredths of an inch.</summary>
        public static float Measure(string text, bool bold, float size)
        {
            var widths = bold ? _boldWidths : _regularWidths;
            return text.Sum(c => c >= 32 && c <= 126 ? widths[c - 32] : 556) * size / 1000 / PointsPerUnit;
        }

        public static void Write(List<List<Item>> pages, Size pageSize, Stream stream)
        {
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            void AddObject(string body)
            {
                offsets.Add(pdf.Length);
                pdf.Append(offsets.Count).Append(" 0 obj\n").Append(body).Append("\nendobj\n");
            }

            float width = pageSize.Width * PointsPerUnit, height = pageSize.Height * PointsPerUnit;
            AddObject("<< /Type /Catalog /Pages 2 0 R >>");
            AddObject("<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((x, i) => $"{5 + 2 * i} 0 R")) + $"] /Count {pages.Count} >>");
            AddObject("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            AddObject("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
            foreach (var page in pages)
            {
                var content = Content(page, height);
                AddObject($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {N(width)} {N(height)}] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents {offsets.Count + 2} 0 R >>");
                AddObject($"<< /Length {content.Length} >>\nstream\n{content}endstream");
            }

            var xref = pdf.Length;
            pdf.Append($"xref\n0 {offsets.Count + 1}\n0000000000 65535 f \n");
            offsets.ForEach(x => pdf.Append(x.ToString("D10")).Append(" 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {offsets.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");

            // Each character becomes one byte here, and any character above 255 is written as '?',
            // so text outside Latin-1 does not survive, unlike the DevExpress PDF export, which
            // keeps such text.
            var bytes = pdf.ToString().Select(x => x <= 255 ? (byte)x : (byte)'?').ToArray();
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Content(List<Item> items, float pageHeight)
        {
            var content = new StringBuilder();
            foreach (var item in items)
            {
                float x = (DocumentBuilder.Margin + item.X) * PointsPerUnit, top = pageHeight - (DocumentBuilder.Margin + item.Y) * PointsPerUnit;
                var color = $"{N(item.Color.R / 255f)} {N(item.Color.G / 255f)} {N(item.Color.B / 255f)}";
                if (item.Text != null)
                {
                    var text = item.Text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
                    content.Append($"BT /{(item.Bold ? "F2" : "F1")} {N(item.Size)} Tf {color} rg {N(x)} {N(top - item.Size)} Td ({text}) Tj ET\n");
                }
                else if (item.Frame)
                {
                    content.Append($"{color} RG {N(x)} {N(top - item.Height * PointsPerUnit)} {N(item.Width * PointsPerUnit)} {N(item.Height * PointsPerUnit)} re S\n");
                }
                else
                {
                    content.Append($"{color} RG {N(x)} {N(top)} m {N(x + item.Width * PointsPerUnit)} {N(top)} l S\n");
                }
            }
            return content.ToString();
        }

        private static string N(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
