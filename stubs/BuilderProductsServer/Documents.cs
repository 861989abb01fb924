// Stand-in for the LormeNix file store and mail relay: the files behind the URIs the services hand out (one blank placeholder PNG for
// every image, small generated PDF, DXF and DWG drawings and catalog pages) and sent e-mail as a message file.
using System.Text;
using LormeNix.BuilderProducts.BusinessLayer.Email;

namespace BuilderProductsServer
{
    public static class Documents
    {
        private static readonly byte[] _placeholderPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAIAAACQkWg2AAAAFElEQVR42mN4RyJgGNUwqmH4agAAkxvKH09ekeIAAAAASUVORK5CYII=");

        /// <summary>
        /// The bytes and content type of a file path under /files/ ("drawings/lfh26_app1.pdf"), or null for an unknown kind of file.
        /// </summary>
        public static (byte[] Bytes, string ContentType)? File(string path)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            switch (Path.GetExtension(path))
            {
                case ".png":
                    return (_placeholderPng, "image/png");
                case ".pdf":
                    return (Pdf(new[] { "LormeNix Builder Products", path.StartsWith("catalog/") ? $"Catalog page {name}" : $"Drawing {name}" }), "application/pdf");
                case ".dxf":
                    return (Encoding.ASCII.GetBytes($"0\nSECTION\n2\nENTITIES\n0\nTEXT\n8\n0\n10\n0.0\n20\n0.0\n30\n0.0\n40\n0.25\n1\n{name}\n0\nENDSEC\n0\nEOF\n"), "application/dxf");
                case ".dwg":
                    return (Encoding.ASCII.GetBytes($"AC1032 {name}"), "application/acad");
                default:
                    return null;
            }
        }

        /// <summary>
        /// A one-page PDF (Helvetica, 12 pt) showing the given lines.
        /// </summary>
        public static byte[] Pdf(IEnumerable<string> lines)
        {
            string text = string.Join("\n", lines.Select((x, i) => $"BT /F1 12 Tf 50 {760 - 16 * i} Td ({x.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")}) Tj ET"));
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                $"<< /Length {Encoding.Latin1.GetByteCount(text)} >>\nstream\n{text}\nendstream",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            offsets.ForEach(x => pdf.Append($"{x:D10} 00000 n \n"));
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.Latin1.GetBytes(pdf.ToString());
        }

        /// <summary>
        /// The message as an RFC 822 (.eml) text, attachments in base64.
        /// </summary>
        public static string Mail(string clientId, SendEmailRequestDTO email)
        {
            string boundary = Guid.NewGuid().ToString("N");
            var mail = new StringBuilder();
            mail.Append($"From: {email.FromEmail ?? "no-reply@lormenix.example"}\r\nTo: {string.Join(", ", email.ToEmails ?? Enumerable.Empty<string>())}\r\n");
            if (email.BccEmails?.Any() == true)
            {
                mail.Append($"Bcc: {string.Join(", ", email.BccEmails)}\r\n");
            }
            mail.Append($"Subject: {email.Subject}\r\nDate: {DateTime.UtcNow:R}\r\nX-Client: {clientId}\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"{boundary}\"\r\n\r\n");
            mail.Append($"--{boundary}\r\nContent-Type: text/{(email.IsBodyHtml ? "html" : "plain")}; charset=utf-8\r\n\r\n{email.Body}\r\n");
            foreach (var attachment in email.Attachments ?? Enumerable.Empty<AttachmentRequestDTO>())
            {
                mail.Append($"--{boundary}\r\nContent-Type: application/octet-stream; name=\"{attachment.Name}\"\r\nContent-Disposition: attachment; filename=\"{attachment.Name}\"\r\n");
                mail.Append($"Content-Transfer-Encoding: base64\r\n\r\n{Convert.ToBase64String(attachment.Content ?? Array.Empty<byte>(), Base64FormattingOptions.InsertLineBreaks)}\r\n");
            }
            return mail.Append($"--{boundary}--\r\n").ToString();
        }
    }
}
