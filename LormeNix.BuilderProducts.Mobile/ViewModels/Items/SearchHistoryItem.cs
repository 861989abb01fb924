/*
 * Wraps a SearchHistoryEntryModel for display without copying it. SearchText reads through to the
 * model, and SearchDateTime reads and writes the model directly, so setting it on the item changes
 * the shared model.
 */
using System;
using LormeNix.BuilderProducts.Mobile.Models;

namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
    public sealed class SearchHistoryItem
    {
        #region Private Fields

        private readonly SearchHistoryEntryModel _searchHistoryEntryModel;

        #endregion // Private Fields

        #region Public API

        public SearchHistoryItem(SearchHistoryEntryModel searchHistoryEntryModel)
        {
            // A null model is rejected here, so both properties can dereference the model without
            // a null check.
            _searchHistoryEntryModel = searchHistoryEntryModel ?? throw new ArgumentNullException(nameof(searchHistoryEntryModel));
        }

        public string SearchText => _searchHistoryEntryModel.SearchText;

        public DateTime SearchDateTime
        {
            get => _searchHistoryEntryModel.SearchDateTime;
            set => _searchHistoryEntryModel.SearchDateTime = value;
        }

        #endregion // Public API
    }
}
