using System;
using System.Threading;

using Android.Content;
using Android.Views;
using Android.Widget;

using LormeNix.BuilderProducts.Mobile.ViewModels;

namespace LormeNix.BuilderProducts.Mobile.Droid.Adapters
{
    /// <summary>
    /// Lists the matching search history entries first, then the suggestions found for the search text.
    /// </summary>
    public sealed class SearchSuggestionsArrayAdapter : BaseAdapter
    {
        private readonly Context _context;
        private readonly SearchSuggestionViewModel _suggestionViewModel;

        /// <summary>
        /// Suggestions are found on a background thread; the list is refreshed on the thread that created the adapter.
        /// </summary>
        private readonly SynchronizationContext _uiContext;

        public SearchSuggestionsArrayAdapter(Context context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _suggestionViewModel = DependencyResolver.Resolve<SearchSuggestionViewModel>();
            // Must be constructed on the UI thread. If no SynchronizationContext is current here,
            // the Post in the suggestion handler has nothing to post to.
            _uiContext = SynchronizationContext.Current;

            _suggestionViewModel.SuggestionsFound += _suggestionViewModel_SuggestionsFound;
        }

        /// <summary>
        /// History entries take the first positions, suggestions the rest. With 2 history entries
        /// and 3 suggestions, Count is 5 and position 3 shows AutocompleteResults[1].
        /// </summary>
        public override int Count => _suggestionViewModel.SearchHistoryItems.Count + _suggestionViewModel.AutocompleteResults.Count;

        public override Java.Lang.Object GetItem(int position) => position;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            var historyCount = _suggestionViewModel.SearchHistoryItems.Count;

            if (position < historyCount)
            {
                View historyView = inflater.Inflate(Resource.Layout.listitem_search_history, parent, false);
                historyView.FindViewById<TextView>(Resource.Id.historyNameTextView).Text = _suggestionViewModel.SearchHistoryItems[position].SearchText;

                return historyView;
            }

            View suggestionView = inflater.Inflate(Resource.Layout.listitem_search_suggestion, parent, false);
            suggestionView.FindViewById<TextView>(Resource.Id.suggestionNameTextView).Text = _suggestionViewModel.AutocompleteResults[position - historyCount];

            return suggestionView;
        }

        public void BeginQueueProcessing()
        {
            _suggestionViewModel.BeginSuggestionQueueProcessing();
        }

        public void EndQueueProcessing()
        {
            _suggestionViewModel.EndSuggestionQueueProcessing();
        }

        public void UpdateSearchText(string searchText)
        {
            _suggestionViewModel.QueueSearchForSuggestions(searchText);
            // Redraws at once with the current lists; results of the queued search arrive later
            // through SuggestionsFound.
            NotifyDataSetChanged();
        }

        public void AddSearchHistoryEntry(string searchText)
        {
            _suggestionViewModel.AddSearchHistoryEntry(searchText);
            NotifyDataSetChanged();
        }

        private void _suggestionViewModel_SuggestionsFound(object sender, EventArgs e)
        {
            // Post is asynchronous, so the refresh runs later on the UI thread rather than inside
            // the background callback.
            _uiContext.Post(_ => NotifyDataSetChanged(), null);
        }
    }
}
