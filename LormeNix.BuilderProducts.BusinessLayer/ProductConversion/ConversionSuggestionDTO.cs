/*
 * Carries one conversion suggestion as read-only data: the constructor sets every value and the
 * properties only have getters. SearchedProductId always holds a Guid, while Id, ReferenceId, Msrp
 * and IsObsolete are nullable and may be absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ConversionSuggestionDTO
    {
        #region Constructors

        public ConversionSuggestionDTO(string name, string referenceName, Guid searchedProductId, Guid? id, Guid? referenceId, decimal? msrp, string description, string upcEach, IEnumerable<CodeReportDTO> codeReports, bool? isObsolete)
        {
            Name = name;
            ReferenceName = referenceName;
            SearchedProductId = searchedProductId;
            Id = id;
            ReferenceId = referenceId;
            Msrp = msrp;
            Description = description;
            UpcEach = upcEach;
            // A null codeReports becomes an empty sequence, so CodeReports is never null and
            // callers can enumerate it without a null check.
            CodeReports = codeReports ?? Enumerable.Empty<CodeReportDTO>();
            IsObsolete = isObsolete;
        }

        #endregion

        #region Properties
        public string Name { get; }

        public string ReferenceName { get; }

        public Guid SearchedProductId { get; }

        public Guid? Id { get; }

        public Guid? ReferenceId { get; }

        public decimal? Msrp { get; }

        public string Description { get; }

        public string UpcEach { get; }

        public IEnumerable<CodeReportDTO> CodeReports { get; }

        public bool? IsObsolete { get; }
        #endregion
    }
}
