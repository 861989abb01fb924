/*
 * A recently viewed product ID with a changeable view time; it is persisted only by schema 2 and
 * schema 3.
 */
using System;

namespace LormeNix.BuilderProducts.Mobile.Models
{
    /// <summary>
    /// Model for Recently Viewed entries
    /// </summary>
    public sealed class RecentViewedEntryModel
    {
        private readonly Guid _productId;
        private DateTime _viewedDateTime;

        public RecentViewedEntryModel(Guid productId, DateTime viewDateTime)
        {
            _productId = productId;
            _viewedDateTime = viewDateTime;
        }

        public Guid ProductId
        {
            get { return _productId; }
        }

        /// <summary>
        /// The converters persist this with ToBinary and restore it with FromBinary, so its
        /// DateTimeKind survives a save and load.
        /// </summary>
        public DateTime ViewedDateTime
        {
            get { return _viewedDateTime; }
            set { _viewedDateTime = value; }
        }
    }
}
