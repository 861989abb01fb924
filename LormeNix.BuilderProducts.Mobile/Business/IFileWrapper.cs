/*
 * Declares file actions: printing a report, downloading from a URL to a returned string, and
 * opening a path.
 */
using LormeNix.BuilderProducts.BusinessLayer.Reporting;

namespace LormeNix.BuilderProducts.Mobile.Business
{
    public interface IFileWrapper
    {
        void PrintReport(ReportDTO report);
        string DownloadFile(string url);
        void OpenFile(string path);
    }
}
