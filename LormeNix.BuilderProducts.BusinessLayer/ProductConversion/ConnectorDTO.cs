using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ConnectorDTO
    {
        #region Constructors

        /// <summary>
        /// Only codeReports is defaulted; the strings are stored as given and may be null.
        /// </summary>
        public ConnectorDTO(Guid id, string name, decimal msrp, string description, string series, string upc, bool isObsolete, IEnumerable<CodeReportDTO> codeReports)
        {
            Id = id;
            Name = name;
            Msrp = msrp;
            Description = description;
            Series = series;
            Upc = upc;
            IsObsolete = isObsolete;
            // Null becomes empty, so CodeReports is never null. The sequence is kept by reference,
            // so a deferred query runs again on every enumeration.
            CodeReports = codeReports ?? Enumerable.Empty<CodeReportDTO>();
        }

        #endregion

        #region Properties

        public Guid Id { get; }

        public string Name { get; }

        public decimal Msrp { get; }

        public string Description { get; }

        public string Series { get; }

        public string Upc { get; }

        public bool IsObsolete { get; }

        public IEnumerable<CodeReportDTO> CodeReports { get; }

        #endregion
    }
}
