using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class CompetitorConnectorDTO
    {
        #region Constructors

        public CompetitorConnectorDTO(Guid id, string name, bool isObsolete, IEnumerable<CodeReportDTO> codeReports)
        {
            Id = id;
            Name = name;
            IsObsolete = isObsolete;
            // A null codeReports becomes an empty sequence, so readers can enumerate CodeReports
            // without a null check. A non-null sequence is kept as passed, not copied.
            CodeReports = codeReports ?? Enumerable.Empty<CodeReportDTO>();
        }

        #endregion

        #region Properties

        public Guid Id { get; }

        public string Name { get; }

        public bool IsObsolete { get; }

        public IEnumerable<CodeReportDTO> CodeReports { get; }

        #endregion

    }
}
