using System;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductImages
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ProductImageDTO
    {
        #region Constructors

        /// <summary>
        /// The Uris are stored unchecked and may be null.
        /// </summary>
        public ProductImageDTO(Guid productId, string imageName, Uri smallUri, Uri mediumUri, Uri largeUri, bool isMainImage)
        {
            ProductId = productId;
            ImageName = imageName;
            SmallUri = smallUri;
            MediumUri = mediumUri;
            LargeUri = largeUri;
            // Nothing here ensures a single main image per product. Grouping by ProductId and
            // picking by IsMainImage is left to the reader.
            IsMainImage = isMainImage;
        }

        #endregion
        #region Properties

        public Guid ProductId { get; }

        public bool IsMainImage { get; }

        public string ImageName { get; }

        public Uri SmallUri { get; }

        public Uri MediumUri { get; }

        public Uri LargeUri { get; }

        #endregion
    }
}
