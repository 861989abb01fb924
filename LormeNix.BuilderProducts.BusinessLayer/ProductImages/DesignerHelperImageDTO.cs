using System;
using LormeNix.BuilderProducts.BusinessLayer.Design;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductImages
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class DesignerHelperImageDTO
    {
        #region Constructors

        /// <summary>
        /// The uri is stored unchecked, so it may be null or relative; nothing here requires it to
        /// be absolute.
        /// </summary>
        public DesignerHelperImageDTO(DesignerType designerType, Uri uri)
        {
            DesignerType = designerType;
            Uri = uri;
        }
        #endregion

        #region Properties

        public DesignerType DesignerType { get; }

        public Uri Uri { get; }

        #endregion
    }
}
