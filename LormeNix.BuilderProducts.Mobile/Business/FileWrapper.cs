/*
 * Saves report bytes as a PDF in the app data directory and hands it to the platform launcher,
 * downloads a URL into the same directory, and opens files with a MIME type chosen from their
 * extension. PrintReport writes the file first and then calls OpenFile on it, so the launcher
 * always receives a path that exists. DownloadFile reports failure by returning null instead of
 * throwing.
 */
using System.IO;
using System.Linq;
using System.Net;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;
using Xamarin.Essentials;

namespace LormeNix.BuilderProducts.Mobile.Business
{
    public sealed class FileWrapper : IFileWrapper
    {
        /// <summary>
        /// The extension constants are matched exactly, without the dot, against the text after the
        /// last '.' of a path; any other extension leaves ContentType unset.
        /// </summary>
        private static readonly string _dwgExtention = "dwg";
        private static readonly string _dxfExtention = "dxf";
        private static readonly string _pdfExtention = "pdf";
        private static readonly string _pngExtention = "png";
        private static readonly string _dwgMIMEType = "application/dwg";
        private static readonly string _dxfMIMEType = "application/dxf";
        private static readonly string _pdfMIMEType = "application/pdf";
        private static readonly string _pngMIMEType = "image/png";

        public void PrintReport(ReportDTO report)
        {
            // The ".pdf" suffix makes OpenFile pick the PDF MIME type, and WriteAllBytes replaces
            // any earlier report with the same name.
            string reportPath = Path.Combine(FileSystem.AppDataDirectory, report.ReportName + ".pdf");
            File.WriteAllBytes(reportPath, report.Report);
            OpenFile(reportPath);
        }

        /// <Summary>
        /// Downloads the file into the app data directory, named after the last segment of the url
        /// </Summary>
        /// <returns>The path where the file is stored on the device, or null if the download failed</returns>
        public string DownloadFile(string url)
        {
            // The local name is everything after the last '/', so "a/b/plan.dwg" is stored as
            // "plan.dwg"; two URLs ending in the same segment write to the same file.
            string downloadPath = Path.Combine(FileSystem.AppDataDirectory, url.Split('/').Last());
            using (WebClient webClient = new WebClient())
            {
                try
                {
                    webClient.DownloadFile(url, downloadPath);
                }
                catch (WebException)
                {
                    // Only WebException is turned into a null result; any other exception from the
                    // download still propagates to the caller.
                    downloadPath = null;
                }
            }
            return downloadPath;
        }

        public void OpenFile(string path)
        {
            ReadOnlyFile file = new ReadOnlyFile(path);
            // For "plan.v2.dxf" the last split part is "dxf"; a path with no dot yields the whole
            // path, which matches none of the four extensions.
            string extension = path.Split('.').Last();
            if (extension == _dwgExtention)
            {
                file.ContentType = _dwgMIMEType;
            }
            else if (extension == _dxfExtention)
            {
                file.ContentType = _dxfMIMEType;
            }
            else if (extension == _pdfExtention)
            {
                file.ContentType = _pdfMIMEType;
            }
            else if (extension == _pngExtention)
            {
                file.ContentType = _pngMIMEType;
            }
            Launcher.OpenAsync(new OpenFileRequest { File = file });
        }
    }
}
