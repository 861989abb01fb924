using System;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductLists
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ShareListLinkEntry
    {
        #region Constructors

        /// <summary>
        /// Read-only form of a product id and quantity. The quantity is stored without a range
        /// check.
        /// </summary>
        public ShareListLinkEntry(Guid id, int quantity)
        {
            ID = id;
            Quantity = quantity;
        }

        #endregion

        #region Properties

        public Guid ID { get; }

        public int Quantity { get; }

        #endregion
    }
}
