/*
 * Wraps either a certification or a code report as a plain name and address pair, so both kinds
 * can be shown in one certification list; each constructor rejects a null source and copies the
 * two values once.
 */
namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
    using System;
    using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
    using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;

    public sealed class CertificationItem
    {
        private readonly string _name;
        private readonly string _url;


        public CertificationItem(CertificationDTO certificationDTO)
        {
            if (certificationDTO == null)
            {
                throw new ArgumentNullException(nameof(certificationDTO));
            }

            _name = certificationDTO.Name;
            _url = certificationDTO.Address;
        }

        /// <summary>
        /// Code reports have the same shape, so their Address fills URL just as a certification's
        /// does.
        /// </summary>
        public CertificationItem(CodeReportDTO codeReportDTO)
        {
            if (codeReportDTO == null)
            {
                throw new ArgumentNullException(nameof(codeReportDTO));
            }

            _name = codeReportDTO.Name;
            _url = codeReportDTO.Address;
        }

        public string Name => _name;
        public string URL => _url;
    }
}
