/*
 * Connects a product search screen to a shared view model: a search box with history and
 * suggestions, group and subgroup spinners that narrow the search, and a paged result list. Every
 * user action (typed search, suggestion tap, spinner change, clear button, retry) ends in the
 * private Search(string) or in the view model's Search, and the view model then raises
 * SearchSuccessful or SearchFailed to switch between the list and the status text. The refinements
 * live in _searchInputItem, which is rebuilt from a copy taken from the view model and pushed back
 * with ApplySearchRefinements; UpdateBadge shows its applied option count on a badge the host
 * supplies. OnCreateView assigns every view field, so the members that touch views without a null
 * check need it to have run first. Long-press multi-choice mode lets several results be added to
 * the user's list at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using LormeNix.BuilderProducts.BusinessLayer;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.Droid.Adapters;
using LormeNix.BuilderProducts.Mobile.ViewModels;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using Android.Support.V4.App;
using Android.Support.Design.Widget;

namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
    public sealed class ProductBrowserFragment : Android.Support.V4.App.Fragment, TextView.IOnEditorActionListener, AbsListView.IMultiChoiceModeListener
    {
        /// <summary>
        /// Fixed UI text. The last three are appended after a number or name, so a count of 3 gives
        /// "3 Selected" or "3 Product(s) Added to My List".
        /// </summary>
        private static readonly string _statusNoResults = "No Products Found";
        private static readonly string _statusSearchFailed = "Unable To Connect";
        private static readonly string _selectedTitle = " Selected";
        private static readonly string _multipleAddedToListMessage = " Product(s) Added to My List";
        private static readonly string _singleAddedToListMessage = " Added to My List";

        /// <summary>
        /// Both are supplied by the constructor and shared with ProductBrowserArrayAdapter, which
        /// reads results and list data from the same instances.
        /// </summary>
        private readonly ProductBrowserViewModel _productBrowserViewModel;
        private readonly UserDataManager _userDataManager;

        private ProductBrowserArrayAdapter _productBrowserArrayAdapter;
        private SearchSuggestionsArrayAdapter _suggestionsArrayAdapter;

        private View _browserView;

        private Spinner _groupSpinner;
        private ImageButton _clearGroupButton;

        private LinearLayout _subgroupLayout;
        private Spinner _subgroupSpinner;
        private ImageButton _clearSubgroupButton;

        private ListView _listView;

        private TextView _statusTextView;
        private ProgressBar _progressSpinner;
        private ProgressBar _progressFooter;
        private Button _retryButton;

        private EditText _searchText;
        private LinearLayout _suggestionsLayout;
        private Button _cancelSearch;
        private ListView _historySuggestionsListView;

        /// <summary>
        /// Set only by a click on a real result row, and read through SelectedProduct once
        /// ItemClicked has been raised.
        /// </summary>
        private SearchResultProductItem _selectedProduct;
        /// <summary>
        /// Working copy of the refinements that maps spinner positions to options. Position 0 of
        /// each option list means nothing selected, and that is why every clear button hides at 0.
        /// </summary>
        private ProductSearchInputItem _searchInputItem;

        /// <summary>
        /// Search text handed in before the view is shown. OnCreateView or OnHiddenChanged uses it
        /// and then resets it to empty.
        /// </summary>
        private string _initialSearchText = string.Empty;

        /// <summary>
        /// Optional badge from the host. While it is null, UpdateBadge does nothing.
        /// </summary>
        private TextView _refinementsBadge;

        /// <summary>
        /// Raised only after _selectedProduct has been set to the clicked result.
        /// </summary>
        public event EventHandler ItemClicked;

        /// <summary>
        /// The view model events are subscribed here, for the fragment's whole lifetime. Their
        /// handlers change the view fields that OnCreateView assigns.
        /// </summary>
        public ProductBrowserFragment(ProductBrowserViewModel productBrowserViewModel, UserDataManager userDataManager)
        {
            _productBrowserViewModel = productBrowserViewModel;
            _userDataManager = userDataManager;

            _productBrowserViewModel.SearchSuccessful += _viewModel_SearchSuccessful;
            _productBrowserViewModel.SearchFailed += _productBrowserViewModel_SearchFailed;
        }

        public SearchResultProductItem SelectedProduct
        {
            get
            {
                return _selectedProduct;
            }
        }

        public bool IsSearching
        {
            get { return _productBrowserViewModel.IsSearching; }
        }

        /// <summary>
        /// False before OnCreateView has run, because the layout is still null.
        /// </summary>
        public bool IsSuggestionsViewVisible
        {
            get { return _suggestionsLayout != null && _suggestionsLayout.Visibility == ViewStates.Visible; }
        }

        /// <summary>
        /// Runs the view model's current term and refinements again. Unlike Search(string), it
        /// leaves the box, the spinner, the keyboard and the history untouched.
        /// </summary>
        public void Search()
        {
            _productBrowserViewModel.Search();
        }

        /// <summary>
        /// Picking a group always clears the subgroup. The view model is updated and searched even
        /// when no view exists yet; only the spinner work is skipped then.
        /// </summary>
        public void SelectGroup(ConnectorGroup connectorGroup)
        {
            var productSearchReqDTO = _productBrowserViewModel.GetCopyOfSearchRefinements();
            productSearchReqDTO.SelectedConnectorGroup = connectorGroup;
            productSearchReqDTO.SelectedConnectorSubgroup = null;

            _searchInputItem = new ProductSearchInputItem(productSearchReqDTO);

            // The spinner is null until OnCreateView runs, and later code reads the group from
            // _searchInputItem rather than from the spinner.
            if (_groupSpinner != null)
            {
                SetSpinnerSelection(_groupSpinner, _searchInputItem.SelectedConnectorGroupOption);

                _clearGroupButton.Visibility = _searchInputItem.SelectedConnectorGroupOption == 0
                    ? ViewStates.Gone
                    : ViewStates.Visible;

                SetupSubgroupOptions();
            }

            _productBrowserViewModel.ApplySearchRefinements(_searchInputItem.ProductSearchInput);
            _productBrowserViewModel.Search();

            UpdateBadge();
        }

        /// <summary>
        /// Returns the view model's copy, so changes made by the caller take effect only through
        /// ApplySearchRefinements.
        /// </summary>
        public ProductSearchRequestDTO GetCopyOfSearchRefinements()
        {
            return _productBrowserViewModel.GetCopyOfSearchRefinements();
        }

        /// <summary>
        /// Needs OnCreateView to have run, because it uses _groupSpinner and _clearGroupButton
        /// without a null check. It searches through Search(string), so the term also goes into the
        /// suggestion history.
        /// </summary>
        public void ApplySearchRefinements(ProductSearchRequestDTO searchInputDTO)
        {
            _searchInputItem = new ProductSearchInputItem(searchInputDTO);

            SetSpinnerSelection(_groupSpinner, _searchInputItem.SelectedConnectorGroupOption);

            _clearGroupButton.Visibility = _searchInputItem.SelectedConnectorGroupOption == 0
                ? ViewStates.Gone
                : ViewStates.Visible;

            SetupSubgroupOptions();

            _productBrowserViewModel.ApplySearchRefinements(searchInputDTO);
            Search(_productBrowserViewModel.SearchTerm);

            UpdateBadge();
        }

        public void SetRefinementsBadge(TextView refinementsBadge)
        {
            _refinementsBadge = refinementsBadge;
            UpdateBadge();
        }

        /// <summary>
        /// When the fragment becomes visible with pending text, it searches for that text unless
        /// the view model's term already matches it ignoring case. For example, "Cable" against
        /// "cable" starts no search and leaves the pending text set.
        /// </summary>
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);

            if (!hidden && !string.IsNullOrWhiteSpace(_initialSearchText))
            {
                if (_productBrowserViewModel.SearchTerm == null || !_productBrowserViewModel.SearchTerm.Equals(_initialSearchText, StringComparison.OrdinalIgnoreCase))
                {
                    Search(_initialSearchText);
                    _initialSearchText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Assigns every view field, wires all listeners and adapters, and restores the persisted
        /// search text and the refinements. It starts no search itself.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _browserView = inflater.Inflate(Resource.Layout.view_ProductBrowserTab, container, false);

            _listView = _browserView.FindViewById(Resource.Id.ProductList) as ListView;
            _statusTextView = _browserView.FindViewById(Resource.Id.StatusText) as TextView;
            _progressSpinner = _browserView.FindViewById(Resource.Id.ProgressBarSpinner) as ProgressBar;
            _retryButton = _browserView.FindViewById(Resource.Id.RetryButton) as Button;

            _searchText = _browserView.FindViewById(Resource.Id.SearchText) as EditText;
            _suggestionsLayout = _browserView.FindViewById(Resource.Id.SuggestionsLayout) as LinearLayout;
            _cancelSearch = _browserView.FindViewById(Resource.Id.CancelSearchButton) as Button;
            _historySuggestionsListView = _browserView.FindViewById(Resource.Id.HistorySuggestionsList) as ListView;

            // The box stays disabled while a search runs. The success and failure handlers enable
            // it again.
            _searchText.Enabled = !_productBrowserViewModel.IsSearching;
            // The persisted browser text is written to both the box and the view model, so a later
            // Search() uses the same term the user sees.
            _searchText.Text = _userDataManager.BrowserSearchText;
            _productBrowserViewModel.SearchTerm = _userDataManager.BrowserSearchText;

            _listView.ScrollChange += _listView_ScrollChange;
            _listView.ItemClick += _listView_ItemClick;
            _listView.SetMultiChoiceModeListener(this);
            _retryButton.Click += _retryButton_Click;

            _cancelSearch.Click += _cancelSearch_Click;
            _searchText.FocusChange += _searchText_FocusChange;
            _searchText.TextChanged += _searchText_TextChanged;
            _searchText.SetOnEditorActionListener(this);

            // Only the progress bar from the footer layout is added to the list. It appears while
            // the next page is loading and sits after the last result row.
            var footer = inflater.Inflate(Resource.Layout.view_LormeNixFooterProgress, null);
            _progressFooter = footer.FindViewById(Resource.Id.ProgressFooter) as ProgressBar;
            _listView.AddFooterView(_progressFooter);
            _listView.SetFooterDividersEnabled(false);

            // The adapter reads results straight from the view model, so NotifyDataSetChanged is
            // enough to refresh the list after a search.
            _productBrowserArrayAdapter = new ProductBrowserArrayAdapter(Context, _productBrowserViewModel, _userDataManager);
            _productBrowserArrayAdapter.ProductAddedToList += _productBrowserArrayAdapter_ProductAddedToList;
            _listView.Adapter = _productBrowserArrayAdapter;

            _suggestionsArrayAdapter = new SearchSuggestionsArrayAdapter(Context);
            _historySuggestionsListView.Adapter = _suggestionsArrayAdapter;
            _historySuggestionsListView.ItemClick += _historySuggestionsListView_ItemClick;

            _userDataManager.DesignRegionChanged += _userDataManager_DesignRegionChanged;
            _userDataManager.BrowserSearchTextChanged += _userDataManager_BrowserSearchTextChanged;

            _groupSpinner = _browserView.FindViewById(Resource.Id.GroupSpinner) as Spinner;
            _clearGroupButton = _browserView.FindViewById(Resource.Id.ClearGroupButton) as ImageButton;

            _subgroupLayout = _browserView.FindViewById(Resource.Id.SubgroupLayout) as LinearLayout;
            _subgroupSpinner = _browserView.FindViewById(Resource.Id.SubgroupSpinner) as Spinner;
            _clearSubgroupButton = _browserView.FindViewById(Resource.Id.ClearSubgroupButton) as ImageButton;

            // The first option is the "no selection" entry, and its label is replaced for display.
            // With options ["", "A", "B"], the spinner shows "All Groups", "A", "B".
            _searchInputItem = new ProductSearchInputItem(_productBrowserViewModel.GetCopyOfSearchRefinements());

            var groupOptions = _searchInputItem.ConnectorGroupOptions.ToList();
            groupOptions[0] = "All Groups";

            _groupSpinner.Adapter = new ArrayAdapter<string>(Context, Resource.Layout.view_SimpleSpinnerItemLeftPaddingItem, groupOptions);

            _groupSpinner.ItemSelected += _groupSpinner_ItemSelected;
            _subgroupSpinner.ItemSelected += _subgroupSpinner_ItemSelected;

            _clearGroupButton.Click += _cleargroupButton_Click;
            _clearSubgroupButton.Click += _clearSubgroupButton_Click;

            // A fresh copy is taken before the current group is selected. SetSpinnerSelection
            // defers the selection, so ItemSelected fires after this method returns.
            _searchInputItem = new ProductSearchInputItem(_productBrowserViewModel.GetCopyOfSearchRefinements());

            SetSpinnerSelection(_groupSpinner, _searchInputItem.SelectedConnectorGroupOption);

            _clearGroupButton.Visibility = _searchInputItem.SelectedConnectorGroupOption == 0
                ? ViewStates.Gone
                : ViewStates.Visible;

            SetupSubgroupOptions();

            // Text handed in earlier becomes the term without starting a search. Clearing it keeps
            // OnHiddenChanged from acting on it again.
            if (!string.IsNullOrWhiteSpace(_initialSearchText))
            {
                _productBrowserViewModel.SearchTerm = _initialSearchText;
                _initialSearchText = string.Empty;
            }

            return _browserView;
        }

        /// <summary>
        /// Returning true consumes every editor action, but only the IME Search action starts a
        /// search, using the box text.
        /// </summary>
        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            if (actionId == ImeAction.Search)
            {
                Search(_searchText.Text);
            }

            return true;
        }

        /// <summary>
        /// Does nothing before the view exists. The box is reset to the persisted text, so text
        /// typed since the last focus loss is dropped, and suggestion processing stops.
        /// </summary>
        public void CancelSearch()
        {
            if (_browserView != null)
            {
                var inputMethodManager = Activity?.GetSystemService(Context.InputMethodService) as InputMethodManager;

                if (inputMethodManager != null && inputMethodManager.IsAcceptingText)
                {
                    inputMethodManager.HideSoftInputFromWindow(_searchText.WindowToken, HideSoftInputFlags.None);
                }

                _cancelSearch.Visibility = ViewStates.Gone;
                _suggestionsLayout.Visibility = ViewStates.Invisible;
                _searchText.Text = _userDataManager.BrowserSearchText;
                _searchText.ClearFocus();
                _suggestionsArrayAdapter.EndQueueProcessing();
            }
        }

        /// <summary>
        /// The title uses the ListView's checked count. The adapter keeps its own selection set,
        /// toggled in step, which OnActionItemClicked reads.
        /// </summary>
        public void OnItemCheckedStateChanged(ActionMode mode, int position, long id, bool @checked)
        {
            mode.Title = _listView.CheckedItemCount.ToString() + _selectedTitle;

            _productBrowserArrayAdapter.TogglePositionSelection(position);
        }

        /// <summary>
        /// Any menu click ends the mode. Only "add to my list" with at least one selection adds
        /// items: each selected ID is added, then one snackbar shows the count.
        /// </summary>
        public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            var numberOfItemsSelected = _productBrowserArrayAdapter.SelectedItemIDs.Count();

            if (item.ItemId == Resource.Id.MenuItem_AddToMyList && numberOfItemsSelected > 0)
            {
                foreach (var id in _productBrowserArrayAdapter.SelectedItemIDs)
                {
                    _userDataManager.AddMaterialToMyList(id);
                }

                Snackbar.Make(View, numberOfItemsSelected.ToString() + _multipleAddedToListMessage, Snackbar.LengthLong).Show();
            }

            mode.Finish();
            return true;
        }

        public bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            mode.MenuInflater.Inflate(Resource.Menu.menu_LormeNixProductBrowserContextualMenu, menu);
            return true;
        }

        /// <summary>
        /// Runs on every way out of the mode, so the adapter's selections never outlive it.
        /// </summary>
        public void OnDestroyActionMode(ActionMode mode)
        {
            _productBrowserArrayAdapter.ClearSelections();
        }

        /// <summary>
        /// Returning false tells Android the menu was not changed.
        /// </summary>
        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            return false;
        }

        /// <summary>
        /// Stores the text for later, but switches the term type to product name or reference name
        /// at once, in both the view model and the local copy, and refreshes the badge.
        /// </summary>
        public void SetInitialSearchText(string value)
        {
            _initialSearchText = value;

            var productSearchReqDTO = _productBrowserViewModel.GetCopyOfSearchRefinements();
            productSearchReqDTO.SelectedSearchTermType = SearchTermType.ProductNameOrReferenceName;

            _productBrowserViewModel.ApplySearchRefinements(productSearchReqDTO);

            _searchInputItem = new ProductSearchInputItem(productSearchReqDTO);

            UpdateBadge();
        }

        /// <summary>
        /// Loads the next page once the last visible row is within three of the end and pages
        /// remain. For example, with 50 results the request starts when row 47 becomes visible,
        /// provided CurrentPage + 1 &lt; TotalPages.
        /// </summary>
        private void _listView_ScrollChange(object sender, View.ScrollChangeEventArgs e)
        {
            if (_listView.LastVisiblePosition > _productBrowserViewModel.AllSearchResults.Count() - 4
                && _productBrowserViewModel.CurrentPage + 1 < _productBrowserViewModel.TotalPages)
            {
                _productBrowserViewModel.SearchNextPage();
                _progressFooter.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// With results, the list is refreshed and every status element is hidden. With none, only
        /// the status text shows, and the list stays hidden as Search(string) left it.
        /// </summary>
        private void _viewModel_SearchSuccessful(object sender, EventArgs e)
        {
            if (_productBrowserViewModel.AllSearchResults.Any())
            {
                _listView.Visibility = ViewStates.Visible;
                _productBrowserArrayAdapter.NotifyDataSetChanged();

                _retryButton.Visibility = ViewStates.Invisible;
                _progressSpinner.Visibility = ViewStates.Invisible;
                _statusTextView.Visibility = ViewStates.Invisible;
                _progressFooter.Visibility = ViewStates.Gone;
            }
            else
            {
                _statusTextView.Text = _statusNoResults;

                _statusTextView.Visibility = ViewStates.Visible;
                _progressSpinner.Visibility = ViewStates.Invisible;
                _progressFooter.Visibility = ViewStates.Gone;
            }

            _searchText.Enabled = true;
        }

        /// <summary>
        /// On failure the list is removed from the layout and Retry is offered. Retry searches with
        /// the current box text.
        /// </summary>
        private void _productBrowserViewModel_SearchFailed(object sender, EventArgs e)
        {
            _listView.Visibility = ViewStates.Gone;

            _statusTextView.Text = _statusSearchFailed;

            _statusTextView.Visibility = ViewStates.Visible;
            _retryButton.Visibility = ViewStates.Visible;
            _progressSpinner.Visibility = ViewStates.Gone;
            _progressFooter.Visibility = ViewStates.Gone;

            _searchText.Enabled = true;
        }

        /// <summary>
        /// The footer row's position equals the result count, so this check ignores clicks on the
        /// loading footer.
        /// </summary>
        private void _listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (e.Position < _productBrowserViewModel.AllSearchResults.Count())
            {
                _selectedProduct = _productBrowserViewModel.AllSearchResults.ElementAt(e.Position);
                ItemClicked?.Invoke(this, EventArgs.Empty);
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

        /// <summary>
        /// Gaining focus opens suggestions and starts their processing. On focus loss the text is
        /// saved first, because CancelSearch reloads the box from that saved value and would
        /// otherwise discard the edit.
        /// </summary>
        private void _searchText_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                _cancelSearch.Visibility = ViewStates.Visible;
                _suggestionsLayout.Visibility = ViewStates.Visible;
                _suggestionsArrayAdapter.BeginQueueProcessing();
            }
            else
            {
                _userDataManager.BrowserSearchText = _searchText.Text;
                CancelSearch();
            }
        }

        /// <summary>
        /// Each edit is forwarded so the suggestion adapter can update its list for the new text.
        /// </summary>
        private void _searchText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            _suggestionsArrayAdapter.UpdateSearchText(_searchText.Text);
        }

        /// <summary>
        /// History rows and suggestion rows use different layouts. The row's view ID decides which
        /// kind was tapped, and history is checked first.
        /// </summary>
        private void _historySuggestionsListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var historyTextView = e.View.FindViewById(Resource.Id.historyNameTextView) as TextView;
            if (historyTextView != null)
            {
                Search(historyTextView.Text);
                return;
            }

            var suggestionTextView = e.View.FindViewById(Resource.Id.suggestionNameTextView) as TextView;
            if (suggestionTextView != null)
            {
                Search(suggestionTextView.Text);
            }
        }

        /// <summary>
        /// Common search path. It writes the term to the box and the view model, starts the search,
        /// shows the spinner, closes the keyboard and suggestions, records the term in history, and
        /// disables the box until a result handler enables it again.
        /// </summary>
        private void Search(string text)
        {
            _searchText.Text = text;
            _productBrowserViewModel.SearchTerm = text;
            _productBrowserViewModel.Search();

            // Makes the adapter read the view model again as soon as the search starts.
            _productBrowserArrayAdapter.NotifyDataSetChanged();

            _listView.Visibility = ViewStates.Invisible;
            _progressSpinner.Visibility = ViewStates.Visible;
            _statusTextView.Visibility = ViewStates.Invisible;
            _retryButton.Visibility = ViewStates.Invisible;

            var inputMethodManager = Activity?.GetSystemService(Context.InputMethodService) as InputMethodManager;

            if (inputMethodManager != null && inputMethodManager.IsAcceptingText)
            {
                inputMethodManager.HideSoftInputFromWindow(_searchText.WindowToken, HideSoftInputFlags.None);
            }

            _cancelSearch.Visibility = ViewStates.Gone;
            _suggestionsLayout.Visibility = ViewStates.Invisible;
            _searchText.ClearFocus();
            _suggestionsArrayAdapter.EndQueueProcessing();
            // Stored after suggestion processing has ended, so the new history entry appears the
            // next time the box gains focus.
            _suggestionsArrayAdapter.AddSearchHistoryEntry(text);
            _searchText.Enabled = false;
        }

        /// <summary>
        /// A region change can change the groups on offer, so the group list is rebuilt from fresh
        /// refinements. The list scrolls back to the top, then the search runs again with the
        /// current box text.
        /// </summary>
        private void _userDataManager_DesignRegionChanged(object sender, EventArgs e)
        {
            if (_listView.Adapter.Count > 0)
            {
                _listView.SmoothScrollToPosition(0);
            }

            _searchInputItem = new ProductSearchInputItem(_productBrowserViewModel.GetCopyOfSearchRefinements());

            var groupOptions = _searchInputItem.ConnectorGroupOptions.ToList();
            groupOptions[0] = "All Groups";

            _groupSpinner.Adapter = new ArrayAdapter<string>(Context, Resource.Layout.view_SimpleSpinnerItemLeftPaddingItem, groupOptions);

            SetSpinnerSelection(_groupSpinner, _searchInputItem.SelectedConnectorGroupOption);

            _clearGroupButton.Visibility = _searchInputItem.SelectedConnectorGroupOption == 0
                ? ViewStates.Gone
                : ViewStates.Visible;

            SetupSubgroupOptions();

            UpdateBadge();

            _productBrowserViewModel.ApplySearchRefinements(_searchInputItem.ProductSearchInput);
            Search(_searchText.Text);
        }

        /// <summary>
        /// Only keeps the box in sync with the stored text; no search starts.
        /// </summary>
        private void _userDataManager_BrowserSearchTextChanged(object sender, EventArgs e)
        {
            _searchText.Text = _userDataManager.BrowserSearchText;
        }

        /// <summary>
        /// Events that carry no view are skipped. Otherwise the subgroup options are rebuilt for
        /// the new group before the search, so the refinements searched match what the spinners
        /// show.
        /// </summary>
        private void _groupSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (e.View != null)
            {
                _clearGroupButton.Visibility = e.Position == 0
                    ? ViewStates.Gone
                    : ViewStates.Visible;

                _searchInputItem.SelectedConnectorGroupOption = e.Position;
                _productBrowserViewModel.ApplySearchRefinements(_searchInputItem.ProductSearchInput);

                SetupSubgroupOptions();

                Search(_productBrowserViewModel.SearchTerm);
                UpdateBadge();
            }
        }

        /// <summary>
        /// Unlike the group handler, this one also runs for events that carry no view.
        /// </summary>
        private void _subgroupSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            _clearSubgroupButton.Visibility = e.Position == 0
                ? ViewStates.Gone
                : ViewStates.Visible;

            _searchInputItem.SelectedConnectorSubgroupOption = e.Position;
            _productBrowserViewModel.ApplySearchRefinements(_searchInputItem.ProductSearchInput);

            Search(_productBrowserViewModel.SearchTerm);
            UpdateBadge();
        }

        /// <summary>
        /// The subgroup row shows only when a group is selected, with its first option relabelled
        /// as for groups. It is hidden with Invisible, so it keeps its space in the layout.
        /// </summary>
        private void SetupSubgroupOptions()
        {
            if (_searchInputItem.SelectedConnectorGroupOption != 0)
            {
                var subgroupOptions = _searchInputItem.ConnectorSubgroupOptions.ToList();
                subgroupOptions[0] = "All Subgroups";

                _subgroupSpinner.Adapter = new ArrayAdapter<string>(Context, Resource.Layout.view_SimpleSpinnerItemLeftPaddingItem, subgroupOptions);

                SetSpinnerSelection(_subgroupSpinner, _searchInputItem.SelectedConnectorSubgroupOption);

                _clearSubgroupButton.Visibility = _searchInputItem.SelectedConnectorSubgroupOption == 0
                    ? ViewStates.Gone
                    : ViewStates.Visible;

                _subgroupLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                _subgroupLayout.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Post queues the selection on the spinner's UI queue, so it is applied after a new
        /// adapter is in place. Any ItemSelected handler then runs later, not inside the caller.
        /// </summary>
        private void SetSpinnerSelection(Spinner spinner, int selection)
        {
            spinner.Post(new Java.Lang.Runnable(() =>
            {
                spinner.SetSelection(selection);
            }));
        }

        /// <summary>
        /// Clears the group in the local copy first, so SetupSubgroupOptions hides the subgroup row
        /// before the view model gets the refinements and searches again.
        /// </summary>
        private void _cleargroupButton_Click(object sender, EventArgs e)
        {
            _searchInputItem.SelectedConnectorGroupOption = 0;

            SetSpinnerSelection(_groupSpinner, 0);

            _clearGroupButton.Visibility = ViewStates.Gone;

            SetupSubgroupOptions();
            _productBrowserViewModel.ApplySearchRefinements(_searchInputItem.ProductSearchInput);

            Search(_productBrowserViewModel.SearchTerm);
            UpdateBadge();
        }

        /// <summary>
        /// Only the subgroup is reset; the selected group and its subgroup list stay as they are.
        /// </summary>
        private void _clearSubgroupButton_Click(object sender, EventArgs e)
        {
            _searchInputItem.SelectedConnectorSubgroupOption = 0;

            SetSpinnerSelection(_subgroupSpinner, 0);

            _clearSubgroupButton.Visibility = ViewStates.Gone;

            _productBrowserViewModel.ApplySearchRefinements(_searchInputItem.ProductSearchInput);

            Search(_productBrowserViewModel.SearchTerm);
            UpdateBadge();
        }

        /// <summary>
        /// The badge hides when there is no input item or the applied count is 0. Otherwise it
        /// shows the count, so two applied options show "2".
        /// </summary>
        private void UpdateBadge()
        {
            if (_refinementsBadge != null)
            {
                if (_searchInputItem == null || _searchInputItem.AppliedOptionCount == 0)
                {
                    _refinementsBadge.Visibility = ViewStates.Gone;
                    return;
                }
                else
                {
                    _refinementsBadge.Text = _searchInputItem.AppliedOptionCount.ToString();

                    if (_refinementsBadge.Visibility != ViewStates.Visible)
                    {
                        _refinementsBadge.Visibility = ViewStates.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// The adapter reports one product as a string, which becomes for example "&lt;name&gt;
        /// Added to My List".
        /// </summary>
        private void _productBrowserArrayAdapter_ProductAddedToList(object sender, string e)
        {
            Snackbar.Make(View, e + _singleAddedToListMessage, Snackbar.LengthLong).Show();
        }
    }
}
