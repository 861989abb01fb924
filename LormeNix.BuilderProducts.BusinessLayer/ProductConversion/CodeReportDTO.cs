using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class CodeReportDTO
    {
        #region Constructors

        /// <summary>
        /// Mirrors CertificationDTO field for field, yet is a separate type. Arguments are stored
        /// unchecked, so the strings may be null.
        /// </summary>
        public CodeReportDTO(string name, string address, CertificationGroup agency)
        {
            Name = name;
            Address = address;
            Agency = agency;
        }

        #endregion

        #region Properties

        public string Name { get; }

        public string Address { get; }

        public CertificationGroup Agency { get; }

        #endregion
    }
}
