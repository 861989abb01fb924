namespace LormeNix.BuilderProducts.BusinessLayer.Reporting
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ReportDTO
    {
        #region Constructors

        public ReportDTO(byte[] report, string reportName, int pageCount)
        {
            // An empty array is stored as null, so readers test only for null; for example, new
            // byte[0] gives Report == null.
            Report = report?.Length > 0 ? report : null;
            ReportName = reportName;
            PageCount = pageCount;
        }

        #endregion

        #region Properties

        public byte[] Report { get; }

        public string ReportName { get; }

        public int PageCount { get; }

        #endregion
    }
}
