/*
 * A search string with a changeable timestamp; every schema stores the text followed by the
 * timestamp's ToBinary value.
 */
using System;

namespace LormeNix.BuilderProducts.Mobile.Models
{
    /// <summary>
    /// Model for Search History entries
    /// </summary>
    public sealed class SearchHistoryEntryModel
    {
        private readonly string _searchText;
        private DateTime _searchDateTime;

        public SearchHistoryEntryModel(string searchText, DateTime searchDateTime)
        {
            _searchText = searchText;
            _searchDateTime = searchDateTime;
        }

        public string SearchText
        {
            get { return _searchText; }
        }

        /// <summary>
        /// Updating the time while keeping the text lets a list entry be reused instead of
        /// duplicated.
        /// </summary>
        public DateTime SearchDateTime
        {
            get { return _searchDateTime; }
            set { _searchDateTime = value; }
        }
    }
}
