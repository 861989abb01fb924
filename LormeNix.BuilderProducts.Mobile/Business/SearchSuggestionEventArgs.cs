using System;

namespace LormeNix.BuilderProducts.Mobile.Business
{
    public sealed class SearchSuggestionEventArgs : EventArgs
    {
        /// <summary>
        /// Readonly and set only in the constructor, so every handler sees the same text.
        /// </summary>
        private readonly string _searchText;

        public SearchSuggestionEventArgs(string searchText)
        {
            _searchText = searchText;
        }

        ///<summary>
        /// The Text of the strign in question
        ///</summary>
        public string SearchText
        {
            get { return _searchText; }
        }
    }
}
