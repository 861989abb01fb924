/*
 * Android fragment for searching product conversions, showing the results and adding one or more
 * of them to the user's list. Submitting from the keyboard, tapping a suggestion, pressing retry
 * or a design region change all go through Search. Search pushes the term into the view model,
 * starts the search, shows the spinner and disables the search box. The view model's
 * SearchSuccessful or SearchFailed event then restores the list, status and retry views and
 * re-enables input. Multi-choice mode keeps a selection set in the results adapter, which the
 * action menu reads to add items in bulk.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using LormeNix.BuilderProducts.BusinessLayer;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.Droid.Adapters;
using LormeNix.BuilderProducts.Mobile.ViewModels;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xamarin.Essentials;

namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
    public sealed class ProductConversionFragment : Android.Support.V4.App.Fragment, TextView.IOnEditorActionListener, AbsListView.IMultiChoiceModeListener
    {
        /// <summary>
        /// Texts shown in the status view. The last three are suffixes joined to a count or a
        /// product name, which is why they start with a space.
        /// </summary>
        private static readonly string _statusNoResults = "No Products Found";
        private static readonly string _statusNoSearchTerm = "Use the search bar to find conversions";
        private static readonly string _statusSearchFailed = "Unable To Connect";
        private static readonly string _selectedTitle = " Selected";
        private static readonly string _multipleAddedToListMessage = " Product(s) Added to My List";
        private static readonly string _singleAddedToListMessage = " Added to My List";

        private ProductConversionViewModel _productConversionViewModel;
        private UserDataManager _userDataManager;

        private ProductConversionArrayAdapter _productConversionArrayAdapter;
        private SearchSuggestionsArrayAdapter _suggestionsArrayAdapter;

        private View _conversionView;
        private EditText _searchText;
        private Button _cancelSearch;
        private ListView _listView;
        private ProgressBar _progressSpinner;
        private TextView _statusTextView;
        private Button _retryButton;
        private ListView _historySuggestionsListView;
        private LinearLayout _suggestionsLayout;

        private CancellationTokenSource _suggestionTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Set by the result-list click handler just before ItemClicked is raised, so subscribers
        /// can read SelectedProduct inside their handler.
        /// </summary>
        private ConversionSearchResultItem _selectedProduct;
        /// <summary>
        /// Carries no data. Listeners read SelectedProduct to find the clicked result.
        /// </summary>
        public event EventHandler ItemClicked;

        /// <summary>
        /// Throws ArgumentNullException for either null dependency. It subscribes to the view model
        /// and region events at construction, before any view exists, and the handlers use the view
        /// fields, so they assume OnCreateView has already run.
        /// </summary>
        public ProductConversionFragment(ProductConversionViewModel productConversionViewModel, UserDataManager userDataManager)
        {
            _productConversionViewModel = productConversionViewModel ?? throw new ArgumentNullException(nameof(productConversionViewModel));
            _userDataManager = userDataManager ?? throw new ArgumentNullException(nameof(userDataManager));

            _productConversionViewModel.SearchSuccessful += _viewModel_SearchSuccessful;
            _productConversionViewModel.SearchFailed += _viewModel_SearchFailed;
            _userDataManager.DesignRegionChanged += _userDataManager_DesignRegionChanged;
        }

        public ConversionSearchResultItem SelectedProduct { get { return _selectedProduct; } }

        /// <summary>
        /// False until OnCreateView has assigned the suggestions layout.
        /// </summary>
        public bool IsSuggestionsViewVisible { get { return _suggestionsLayout != null && _suggestionsLayout.Visibility == ViewStates.Visible; } }

        /// <summary>
        /// Inflates the layout without attaching it to the container, looks up every view, shows
        /// the no-search-term prompt and wires all listeners. The results adapter is given the same
        /// view model, so the NotifyDataSetChanged calls elsewhere redraw whatever
        /// ConversionSearchResults holds.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _conversionView = inflater.Inflate(Resource.Layout.FragmentProductConversion, container, false);

            _searchText = _conversionView.FindViewById<EditText>(Resource.Id.search_EditText);
            _cancelSearch = _conversionView.FindViewById<Button>(Resource.Id.cancelSearch);
            _listView = _conversionView.FindViewById<ListView>(Resource.Id.productConversions_ListView);
            _progressSpinner = _conversionView.FindViewById<ProgressBar>(Resource.Id.productConversions_Progress);
            _retryButton = _conversionView.FindViewById<Button>(Resource.Id.retry_Button);

            _suggestionsLayout = _conversionView.FindViewById<LinearLayout>(Resource.Id.suggestionsLayout);
            _historySuggestionsListView = _conversionView.FindViewById<ListView>(Resource.Id.historySuggestions_ListView);

            _statusTextView = _conversionView.FindViewById<TextView>(Resource.Id.productConversions_StatusText);
            _statusTextView.Text = _statusNoSearchTerm;

            _suggestionsArrayAdapter = new SearchSuggestionsArrayAdapter(Context);
            _historySuggestionsListView.Adapter = _suggestionsArrayAdapter;
            _historySuggestionsListView.ItemClick += _historySuggestionsListView_ItemClick;

            _searchText.SetOnEditorActionListener(this);
            _searchText.FocusChange += _searchText_FocusChange;
            _searchText.Click += _searchText_Click;
            _searchText.TextChanged += _searchText_TextChanged;
            _cancelSearch.Click += _cancelSearch_Click;

            _listView.ItemClick += _listView_ItemClick;
            _listView.SetMultiChoiceModeListener(this);

            _retryButton.Click += _retryButton_Click;

            _productConversionArrayAdapter = new ProductConversionArrayAdapter(Context, _productConversionViewModel, _userDataManager);
            _productConversionArrayAdapter.ProductAddedToList += _productConversionArrayAdapter_ProductAddedToList;
            _listView.Adapter = _productConversionArrayAdapter;

            return _conversionView;
        }

        /// <summary>
        /// The title uses the list's own checked count, so three checked rows give "3 Selected".
        /// The adapter keeps a separate selection set, flipped once per change, which
        /// OnActionItemClicked reads.
        /// </summary>
        public void OnItemCheckedStateChanged(ActionMode mode, int position, long id, bool @checked)
        {
            mode.Title = _listView.CheckedItemCount.ToString() + _selectedTitle;
            _productConversionArrayAdapter.TogglePositionSelection(position);
        }

        /// <summary>
        /// Items are added only for the add-to-list menu item with at least one selection. Any
        /// other item, or an empty selection, just ends the mode. Finish leads to
        /// OnDestroyActionMode, which clears the adapter's selections.
        /// </summary>
        public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            // Counted before the loop so the snackbar reports the batch size. For example, two IDs
            // give "2 Product(s) Added to My List".
            var qty = _productConversionArrayAdapter.SelectedItemIDs.Count();

            if (item.ItemId == Resource.Id.addMaterialToFavorites
                && qty > 0)
            {
                foreach (var itemID in _productConversionArrayAdapter.SelectedItemIDs)
                {
                    _userDataManager.AddMaterialToMyList(itemID);
                }
                Snackbar.Make(this.View, qty.ToString() + _multipleAddedToListMessage, Snackbar.LengthLong).Show();
            }

            mode.Finish();
            return true;
        }

        public bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            mode.MenuInflater.Inflate(Resource.Menu.menu_selectable_list_items, menu);
            return true;
        }

        /// <summary>
        /// Clearing here keeps the adapter's selection set in step with the list, whose checked
        /// state ends with the mode.
        /// </summary>
        public void OnDestroyActionMode(ActionMode mode)
        {
            _productConversionArrayAdapter.ClearSelections();
        }

        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        { 
            // False tells the framework the menu was not changed.
            return false; 
        }

        /// <summary>
        /// Returns true for every action, so IME actions other than Search are consumed without
        /// effect.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Search)
            {
                Search(_searchText.Text);
            }

            return true;
        }

        /// <summary>
        /// Safe to call before the view is created because of the null check. It puts back the view
        /// model's previous search term instead of the typed text, hides the keyboard and
        /// suggestions, and stops the suggestion queue started on focus or click.
        /// </summary>
        public void CancelSearch()
        {
            if (_conversionView != null)
            {
                // If the fragment has no Activity the cast gives null and the keyboard step is
                // skipped.
                var imm = (InputMethodManager)Activity?.GetSystemService(Context.InputMethodService);
                if (imm != null && imm.IsAcceptingText)
                {
                    imm.HideSoftInputFromWindow(_searchText.WindowToken, HideSoftInputFlags.None);
                }

                _cancelSearch.Visibility = ViewStates.Gone;
                _suggestionsLayout.Visibility = ViewStates.Invisible;
                _searchText.Text = _productConversionViewModel.PreviousSearchTerm;
                _searchText.ClearFocus();
                _suggestionsArrayAdapter.EndQueueProcessing();
            }
        }
        #region Event handlers
        /// <summary>
        /// Only focus gain matters here. The click handler repeats the same steps so a tap on a
        /// field that is already focused, which raises no focus change, still reopens the
        /// suggestions.
        /// </summary>
        private void _searchText_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                _cancelSearch.Visibility = ViewStates.Visible;
                _suggestionsLayout.Visibility = ViewStates.Visible;
                _suggestionsArrayAdapter.BeginQueueProcessing();
            }
        }
        private void _searchText_Click(object sender, EventArgs e)
        {
            _cancelSearch.Visibility = ViewStates.Visible;
            _suggestionsLayout.Visibility = ViewStates.Visible;
            _suggestionsArrayAdapter.BeginQueueProcessing();
        }

        /// <summary>
        /// Every edit goes to the suggestions adapter, including the text assigned in Search and
        /// CancelSearch.
        /// </summary>
        private void _searchText_TextChanged(object sender, TextChangedEventArgs e)
        {
            _suggestionsArrayAdapter.UpdateSearchText(_searchText.Text);
        }

        /// <summary>
        /// The result arrives later through the view model events. Until then the list, status and
        /// retry views are hidden, the spinner is shown and the search box is disabled. The box is
        /// re-enabled only by SearchSuccessful or SearchFailed.
        /// </summary>
        private void Search(string text)
        {
            // Writing the box first keeps it in step when the term comes from a suggestion tap. It
            // also raises TextChanged.
            _searchText.Text = text;
            _productConversionViewModel.SearchTerm = text;
            _productConversionViewModel.Search();

            _productConversionArrayAdapter.NotifyDataSetChanged();
            _listView.Visibility = ViewStates.Invisible;
            _progressSpinner.Visibility = ViewStates.Visible;
            _statusTextView.Visibility = ViewStates.Invisible;
            _retryButton.Visibility = ViewStates.Invisible;

            var imm = Activity?.GetSystemService(Context.InputMethodService) as InputMethodManager;
            if (imm != null && imm.IsAcceptingText)
            {
                imm.HideSoftInputFromWindow(_searchText.WindowToken, HideSoftInputFlags.None);
            }

            _cancelSearch.Visibility = ViewStates.Gone;
            _suggestionsLayout.Visibility = ViewStates.Invisible;
            _searchText.ClearFocus();
            _suggestionsArrayAdapter.EndQueueProcessing();
            // Recorded for every call, including retries, region changes and blank terms.
            _suggestionsArrayAdapter.AddSearchHistoryEntry(text);
            _searchText.Enabled = false; //disable while waiting for a response
        }

        /// <summary>
        /// Suggestion rows come in two layouts. The history row is tried first, then the suggestion
        /// row. A row with neither text view is ignored.
        /// </summary>
        private void _historySuggestionsListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var possibleTextView = e.View.FindViewById(Resource.Id.historyNameTextView) as TextView;
            if (possibleTextView != null)
            {
                Search(possibleTextView.Text);
                return;
            }
            var possibleSuggestionTextView = e.View.FindViewById(Resource.Id.suggestionNameTextView) as TextView;
            if (possibleSuggestionTextView != null)
            {
                Search(possibleSuggestionTextView.Text);
            }
        }

        /// <summary>
        /// With results the list is shown. With none, the status depends on the term: a blank or
        /// whitespace term such as "  " shows the search-bar prompt, anything else shows no
        /// products found. The adapter is refreshed in both cases.
        /// </summary>
        private void _viewModel_SearchSuccessful(object sender, EventArgs e)
        {
            if (_productConversionViewModel.ConversionSearchResults.Any())
            {
                _listView.Visibility = ViewStates.Visible;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(_productConversionViewModel.SearchTerm))
                {
                    _statusTextView.Text = _statusNoSearchTerm;
                }
                else
                {
                    _statusTextView.Text = _statusNoResults;
                }
                _listView.Visibility = ViewStates.Gone;
                _statusTextView.Visibility = ViewStates.Visible;
            }
            _progressSpinner.Visibility = ViewStates.Invisible;

            _productConversionArrayAdapter.NotifyDataSetChanged();
            _searchText.Enabled = true; //enable since we got a response
        }

        /// <summary>
        /// Shows the retry button, which reruns Search with whatever text is in the box.
        /// </summary>
        private void _viewModel_SearchFailed(object sender, EventArgs e)
        {
            _listView.Visibility = ViewStates.Gone;
            _statusTextView.Text = _statusSearchFailed;
            _statusTextView.Visibility = ViewStates.Visible;
            _retryButton.Visibility = ViewStates.Visible;
            _progressSpinner.Visibility = ViewStates.Gone;
            _searchText.Enabled = true; //enable since we got a response
        }

        /// <summary>
        /// Positions outside the current results are ignored. The selected product is stored before
        /// ItemClicked is raised, and the keyboard is hidden afterwards.
        /// </summary>
        private void _listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (e.Position < _productConversionViewModel.ConversionSearchResults.Count)
            {
                _selectedProduct = _productConversionViewModel.ConversionSearchResults[e.Position];

                ItemClicked?.Invoke(this, EventArgs.Empty);
                var imm = (InputMethodManager)Activity?.GetSystemService(Context.InputMethodService);
                if (imm != null && imm.IsAcceptingText)
                {
                    imm.HideSoftInputFromWindow(_searchText.WindowToken, HideSoftInputFlags.None);
                }
            }
        }

        private void _retryButton_Click(object sender, EventArgs e)
        {
            Search(_searchText.Text);
        }

        private void _cancelSearch_Click(object sender, EventArgs e)
        {
            CancelSearch();
        }

        private void _productConversionArrayAdapter_ProductAddedToList(object sender, string e)
        {
            // The adapter supplies the string placed before the message.
            Snackbar.Make(this.View, e + _singleAddedToListMessage, Snackbar.LengthLong).Show();
        }

        /// <summary>
        /// A region change repeats the search with the current box text, so results match the new
        /// region.
        /// </summary>
        private void _userDataManager_DesignRegionChanged(object sender, EventArgs e)
        {
            Search(_searchText.Text);
        }
        #endregion
    }
}
