/*
 * Describes one drawing of a product as read-only data: the product Id, the drawing type, a
 * description, three file Uris (AutoCad, UniversalCad, Pdf) and small, medium and large thumbnail
 * Uris.
 */
using System;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductImages
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ProductDrawingDTO
    {
        #region Constructors

        /// <summary>
        /// No argument is checked or defaulted. Any Uri passed as null is stored and read back as
        /// null, so callers should test each link before using it.
        /// </summary>
        public ProductDrawingDTO(Guid productId, DrawingType drawingType, string description, Uri autoCadUri, Uri universalCadUri, Uri pdfUri, Uri smallThumbnailUri, Uri mediumThumbnailUri, Uri largeThumbnailUri)
        {
            ProductId = productId;
            DrawingType = drawingType;
            Description = description;
            AutoCadUri = autoCadUri;
            UniversalCadUri = universalCadUri;
            PdfUri = pdfUri;
            SmallThumbnailUri = smallThumbnailUri;
            MediumThumbnailUri = mediumThumbnailUri;
            LargeThumbnailUri = largeThumbnailUri;
        }

        #endregion


        #region Properties

        public Guid ProductId { get; }

        public DrawingType DrawingType { get; }

        public string Description { get; }

        public Uri AutoCadUri { get; }

        public Uri UniversalCadUri { get; }

        public Uri PdfUri { get; }

        public Uri SmallThumbnailUri { get; }

        public Uri MediumThumbnailUri { get; }

        public Uri LargeThumbnailUri { get; }

        #endregion
    }
}
