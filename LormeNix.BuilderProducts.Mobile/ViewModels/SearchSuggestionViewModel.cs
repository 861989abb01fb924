/*
 * Keeps a newest-first, filterable copy of the user's search history and runs a background loop
 * that fetches product name suggestions for typed text. QueueSearchForSuggestions filters the
 * history and enqueues a request; once BeginSuggestionQueueProcessing has started the loop, it
 * polls every 250 ms, sends only the newest request, fills AutocompleteResults and raises
 * SuggestionsFound. EndSuggestionQueueProcessing sets a flag that ends the loop at its next check.
 * History changes go to UserDataManager first and are then mirrored in the local list.
 */
namespace LormeNix.BuilderProducts.Mobile.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
    using LormeNix.BuilderProducts.Mobile.Business;
    using LormeNix.BuilderProducts.Mobile.ViewModels.Items;

    /// <summary>Provides data and methods to perform product search suggestions.</summary>
    public sealed class SearchSuggestionViewModel
    {
        private readonly UserDataManager _userDataManager;
        private readonly IProductSearchService _productSearchService;
        /// <summary>
        /// Pending suggestion requests, shared by the caller's thread and the background loop and
        /// guarded by locking the list itself.
        /// </summary>
        private readonly List<ProductSuggestionRequestDTO> _suggestionInputs;

        private List<SearchHistoryItem> _searchHistoryItems;
        private List<string> _autocompleteResults;

        /// <summary>
        /// Checked by the loop before each pass; setting it ends the loop once the current pass
        /// finishes.
        /// </summary>
        private bool _cancelSuggestionsTask;
        /// <summary>
        /// Prevents a second loop from starting; the continuation clears it once the loop exits.
        /// </summary>
        private bool _isSuggesting;

        public SearchSuggestionViewModel(UserDataManager userDataManager
            , IProductSearchService productSearchService)
        {
            _userDataManager = userDataManager ?? throw new ArgumentNullException(nameof(userDataManager));
            _productSearchService = productSearchService ?? throw new ArgumentNullException(nameof(productSearchService));
            _suggestionInputs = new List<ProductSuggestionRequestDTO>();
            _autocompleteResults = new List<string>();
            _searchHistoryItems = new List<SearchHistoryItem>();

            foreach (var searchEntry in _userDataManager.SearchHistory)
            {
                _searchHistoryItems.Add(new SearchHistoryItem(searchEntry));
            }

            OrderSearchHistory();
        }

        public event EventHandler SuggestionsFound;

        /// <summary>Gets all search history entries.</summary>
        /// <remarks>Entries are listed in descending order, by date.</remarks>
        public List<SearchHistoryItem> SearchHistoryItems => _searchHistoryItems;

        public List<string> AutocompleteResults => _autocompleteResults;

        public void AddSearchHistoryEntry(string searchText)
        {
            if (!string.IsNullOrWhiteSpace(searchText))
            {
                // Matching ignores case, so adding "Bolt" after "bolt" refreshes the existing
                // entry's date instead of adding a duplicate.
                var existingEntry = _searchHistoryItems.FirstOrDefault(x => x.SearchText.Equals(searchText, StringComparison.OrdinalIgnoreCase));

                if (existingEntry == null)
                {
                    // The entry is stored through UserDataManager first, and the record it returns
                    // is wrapped for display.
                    var newEntry = new SearchHistoryItem(_userDataManager.AddSearchEntry(searchText));
                    _searchHistoryItems.Add(newEntry);
                }
                else
                {
                    UpdateSearchSuggestionDate(_searchHistoryItems.IndexOf(existingEntry));
                }

                OrderSearchHistory();
            }
        }

        /// <summary>Sets a new search date for the given index.</summary>
        public void UpdateSearchSuggestionDate(int index)
        {
            // Out-of-range indexes are ignored; the index refers to the current, possibly
            // filtered, newest-first order.
            if (index > -1
                && index < _searchHistoryItems.Count)
            {
                var entry = _searchHistoryItems[index];
                _userDataManager.UpdateSearchEntry(entry.SearchText);

                OrderSearchHistory();
            }
        }

        ///<summary>
        /// Removes the given item from recent search history.
        /// </summary>
        public void RemoveFromSearchHistory(int index)
        {
            if (index > -1
                && index < _searchHistoryItems.Count)
            {
                var entry = _searchHistoryItems[index];
                _userDataManager.RemoveSearchEntry(entry.SearchText);
                _searchHistoryItems.RemoveAt(index);
            }
        }

        public void BeginSuggestionQueueProcessing()
        {
            _cancelSuggestionsTask = false;
            // Because the cancel flag is reset before this check, calling End and then Begin
            // before the loop notices keeps the running loop going.
            if (!_isSuggesting)
            {
                _isSuggesting = true;
                Task.Run(GetSuggestions).ContinueWith(x => _isSuggesting = false);
            }
        }

        public void EndSuggestionQueueProcessing()
        {
            _cancelSuggestionsTask = true;
        }

        public void QueueSearchForSuggestions(string searchText)
        {
            // History is rebuilt from all stored entries, keeping those whose text contains
            // searchText ignoring case; for example "bolt" keeps "Anchor Bolt".
            _searchHistoryItems.Clear();

            foreach (var search in _userDataManager.SearchHistory)
            {
                if (search.SearchText.ToLower().Contains(searchText.ToLower()))
                {
                    _searchHistoryItems.Add(new SearchHistoryItem(search));
                }
            }

            OrderSearchHistory();

            lock (_suggestionInputs)
            {
                // Each request asks for at most 8 suggestions; only the newest one queued before
                // the loop's next pass is sent.
                _suggestionInputs.Add(new ProductSuggestionRequestDTO
                {
                    SearchTerm = searchText
                    , MaxResults = 8
                });
            }
        }

        private void OrderSearchHistory()
        {
            // Replaces the list with a new sorted instance, so a caller still holding an earlier
            // SearchHistoryItems reference does not see the new order.
            _searchHistoryItems = _searchHistoryItems.OrderByDescending(x => x.SearchDateTime).ToList();
        }

        private void GetSuggestions()
        {
            while (!_cancelSuggestionsTask)
            {
                // The count is read without the lock as a quick check; the locked block below does
                // the actual take.
                if (_suggestionInputs.Count > 0)
                {
                    ProductSuggestionRequestDTO requestDTO = null;

                    lock (_suggestionInputs)
                    {
                        // Takes the newest request and discards all older ones, so several queued
                        // inputs lead to a single service call.
                        while (_suggestionInputs.Count > 0)
                        {
                            requestDTO = _suggestionInputs.LastOrDefault();
                            _suggestionInputs.Clear();
                        }
                    }

                    if (requestDTO != null)
                    {
                        var suggestions = _productSearchService.SuggestConnectorsByName(requestDTO);

                        // If new input arrived during the service call, these results are dropped
                        // and the newer request is handled on the next pass.
                        if (_suggestionInputs.Count == 0)
                        {
                            lock (_autocompleteResults)
                            {
                                _autocompleteResults.Clear();

                                foreach (var suggestion in suggestions)
                                {
                                    _autocompleteResults.Add(suggestion.Name);
                                }
                            }

                            // Raised on the background task's thread, not on the thread that
                            // queued the search.
                            SuggestionsFound?.Invoke(this, EventArgs.Empty);
                        }
                    }
                }

                // NOTE:  Sleep to give other operations a chance to finish
                // prior to next loop iteration.
                Thread.Sleep(250);
            }
        }
    }
}
