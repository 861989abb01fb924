/*
 * Drives the Android home screen: two rows of connector-group tiles, a horizontally scrolling
 * carousel of featured products that advances on its own, a strip of recently viewed products, and
 * a search box with a suggestions list. The constructor subscribes to the view model's
 * retrieved/failed events and to user-data changes. OnCreateView inflates the layout, wires the
 * controls and starts all three retrievals, and the event handlers then fill each section or
 * switch it to a status text with a retry button. Tile and suggestion clicks are re-raised as this
 * fragment's own events, and listeners read the matching Selected* property to learn what was
 * chosen. A 5-second timer scrolls the featured carousel and is stopped by touching it or by
 * destroying the view.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using LormeNix.BuilderProducts.Common;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.Droid.Adapters;
using LormeNix.BuilderProducts.Mobile.ViewModels;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using System;
using System.Linq;

namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
    /// <summary>
    /// Implements View.IOnTouchListener so the fragment itself can be the featured scroll view's
    /// touch listener and halt the automatic carousel when the user touches it.
    /// </summary>
    public class HomeFragment : Android.Support.V4.App.Fragment, View.IOnTouchListener
    {
        #region Fields

        /// <summary>
        /// Supplies group images, featured and recent products; its completion events, subscribed
        /// in the constructor, drive every section's visible state.
        /// </summary>
        private readonly HomeViewModel _homeViewModel;
        /// <summary>
        /// Holds BrowserSearchText, the search text shared with the product browser; the search box
        /// writes to it when focus is lost and CancelSearch reads it back.
        /// </summary>
        private readonly UserDataManager _userDataManager;
        private View _homeView;
        private SearchSuggestionsArrayAdapter _suggestionsArrayAdapter;

        private ListView _historySuggestionsListView;
        private LinearLayout _suggestionsLayout;
        private Button _cancelSearch;

        private LinearLayout _groupsLayout;
        private Button _seeMoreGroupsButton;
        private ProgressBar _groupImageProgress;
        private TextView _groupStatusTextView;
        private Button _groupRetryButton;
        /// <summary>
        /// Set by a group tile's click before ConnectorGroupSelected is raised, so handlers of that
        /// event can read SelectedConnectorGroup.
        /// </summary>
        private ConnectorGroup _selectedConnectorGroup;

        private ProgressBar _featuredProgress;
        private HorizontalScrollView _featuredScrollView;
        private LinearLayout _featuredLayout;
        private TextView _featuredStatusTextView;
        private Button _featuredRetryButton;

        private ProgressBar _recentProgress;
        private TextView _noRecentTextView;
        private HorizontalScrollView _recentScrollView;
        private LinearLayout _recentLayout;
        private TextView _recentStatusTextView;
        private Button _recentRetryButton;
        private Button _clearRecentButton;

        /// <summary>
        /// A System.Timers.Timer raises Elapsed off the UI thread, which is why _timer_Elapsed
        /// posts its scrolling work to the scroll view.
        /// </summary>
        private System.Timers.Timer _timer;

        private EditText _searchText;

        #endregion Fields

        #region Events

        /// <summary>
        /// These events carry EventArgs.Empty; listeners read the matching Selected* property.
        /// ProductBrowserSelected instead passes a StringEventArgs holding the search text.
        /// </summary>
        public event EventHandler ConnectorGroupSelected;
        public event EventHandler FeaturedProductSelected;
        public event EventHandler RecentProductSelected;
        public event EventHandler ProductBrowserSelected;

        #endregion Events

        #region Constructor

        public HomeFragment(HomeViewModel homeViewModel, UserDataManager userDataManager)
        {
            _homeViewModel = homeViewModel;
            _userDataManager = userDataManager;

            // Created with a 5000 ms interval but not started here;
            // _homeViewModel_FeaturedProductsRetrieved starts it once carousel tiles exist.
            _timer = new System.Timers.Timer(5000);
            _timer.Elapsed += _timer_Elapsed;
            _homeViewModel.GroupImagesRetrieved += _homeViewModel_GroupImagesRetrieved;
            _homeViewModel.GroupImagesRetrievalFailed += _homeViewModel_GroupImagesRetrievalFailed;
            _homeViewModel.FeaturedProductSelected += _homeViewModel_FeaturedProductSelected;
            _homeViewModel.FeaturedProductsRetrieved += _homeViewModel_FeaturedProductsRetrieved;
            _homeViewModel.FeaturedProductsRetrievalFailed += _homeViewModel_FeaturedProductsRetrievalFailed;
            _userDataManager.DesignRegionChanged += _userDataManager_DesignRegionChanged;
            _userDataManager.BrowserSearchTextChanged += _userDataManager_BrowserSearchTextChanged;
            _homeViewModel.RecentProductsRetrieved += _homeViewModel_RecentProductsRetrieved;
            _homeViewModel.RecentProductSelected += _homeViewModel_RecentProductSelected;
            _homeViewModel.RecentProductsRetrievalFailed += _homeViewModel_RecentProductsRetrievalFailed;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// False before OnCreateView has run, because the suggestions layout is still null then.
        /// </summary>
        public bool IsSuggestionsViewVisible
        {
            get
            {
                return _suggestionsLayout != null && _suggestionsLayout.Visibility == ViewStates.Visible;
            }
        }

        public ConnectorGroup SelectedConnectorGroup
        {
            get
            {
                return _selectedConnectorGroup;
            }
        }

        /// <summary>
        /// Meaningful after FeaturedProductSelected has been raised; the value is kept by the view
        /// model.
        /// </summary>
        public Guid SelectedFeaturedProductID
        {
            get
            {
                return _homeViewModel.SelectedFeaturedProductID;
            }
        }

        public string SelectedFeaturedProductName
        {
            get
            {
                return _homeViewModel.SelectedFeaturedProductName;
            }
        }

        public Guid SelectedRecentProductId
        {
            get
            {
                return _homeViewModel.SelectedRecentProductID;
            }
        }

        public string SelectedRecentProductName
        {
            get
            {
                return _homeViewModel.SelectedRecentProductName;
            }
        }

        #endregion Properties

        #region Overrides

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view to the
            // container itself.
            _homeView = inflater.Inflate(Resource.Layout.fragment_home, container, false);
            _searchText = _homeView.FindViewById(Resource.Id.searchTextView) as EditText;
            _suggestionsLayout = _homeView.FindViewById(Resource.Id.suggestionsLayout) as LinearLayout;
            _historySuggestionsListView = _homeView.FindViewById(Resource.Id.historySuggestionsListView) as ListView;
            _groupsLayout = _homeView.FindViewById(Resource.Id.groupsLayout) as LinearLayout;
            _seeMoreGroupsButton = _homeView.FindViewById(Resource.Id.seeMoreGroupsButton) as Button;
            // See-more sends the user to the product browser with whatever text is currently in
            // the search box.
            _seeMoreGroupsButton.Click += delegate
            {
                NavigateToProductBrowser();
            };
            _groupImageProgress = _homeView.FindViewById(Resource.Id.groupImagesProgress) as ProgressBar;
            _groupStatusTextView = _homeView.FindViewById(Resource.Id.groupStatusTextView) as TextView;
            _groupRetryButton = _homeView.FindViewById(Resource.Id.groupRetryButton) as Button;
            _featuredProgress = _homeView.FindViewById(Resource.Id.featuredProgress) as ProgressBar;
            _featuredScrollView = _homeView.FindViewById(Resource.Id.featuredScrollView) as HorizontalScrollView;
            _featuredLayout = _homeView.FindViewById(Resource.Id.featuredLayout) as LinearLayout;
            _featuredStatusTextView = _homeView.FindViewById(Resource.Id.featuredStatusTextView) as TextView;
            _featuredRetryButton = _homeView.FindViewById(Resource.Id.featuredRetryButton) as Button;
            _recentProgress = _homeView.FindViewById(Resource.Id.recentViewedProgress) as ProgressBar;
            _recentScrollView = _homeView.FindViewById(Resource.Id.recentScrollView) as HorizontalScrollView;
            _recentLayout = _homeView.FindViewById(Resource.Id.recentLayout) as LinearLayout;
            _recentStatusTextView = _homeView.FindViewById(Resource.Id.recentStatusTextView) as TextView;
            _recentRetryButton = _homeView.FindViewById(Resource.Id.recentRetryButton) as Button;
            _noRecentTextView = _homeView.FindViewById(Resource.Id.noRecentTextView) as TextView;
            _clearRecentButton = _homeView.FindViewById(Resource.Id.clearRecentButton) as Button;

            _searchText.EditorAction += _searchText_EditorAction;
            _searchText.FocusChange += _searchText_FocusChange;
            _searchText.TextChanged += _searchText_TextChanged;
            _cancelSearch = _homeView.FindViewById(Resource.Id.cancelSearchButton) as Button;
            _cancelSearch.Click += _cancelSearch_Click;

            // The suggestions adapter is created per view from the fragment's Context, so it is
            // rebuilt each time the view is recreated.
            _suggestionsArrayAdapter = new SearchSuggestionsArrayAdapter(Context);
            _historySuggestionsListView.Adapter = _suggestionsArrayAdapter;

            _historySuggestionsListView.ItemClick += _historySuggestionsListView_ItemClick;

            _groupRetryButton.Click += _groupRetryButton_Click;
            _featuredRetryButton.Click += _featuredRetryButton_Click;
            _recentRetryButton.Click += _recentRetryButton_Click;
            _clearRecentButton.Click += _clearRecentButton_Click;
            // Tile widths depend on the scroll view's width, so they are recalculated on every
            // layout change of the featured row, for example after rotation.
            _featuredLayout.LayoutChange += _featuredLayout_LayoutChange;

            // Each view creation starts all three retrievals; results come back through the
            // handlers subscribed in the constructor.
            _homeViewModel.RetrieveGroupImages();
            _homeViewModel.RetrieveFeaturedProducts();
            _homeViewModel.RetrieveViewedProducts();

            return _homeView;
        }

        /// <summary>
        /// Stopping the timer keeps a tick from posting carousel scrolling to a view that is being
        /// torn down.
        /// </summary>
        public override void OnDestroyView()
        {
            _timer.Stop();
            base.OnDestroyView();
        }

        #endregion Overrides

        #region Implementation of View.IOnTouchListener

        /// <summary>
        /// Any touch on the featured scroll view stops automatic scrolling; it restarts only when
        /// featured products are retrieved again. Returning false leaves the touch to the scroll
        /// view so manual scrolling still works.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (_timer.Enabled)
            {
                _timer.Stop();
            }
            return false;
        }

        #endregion Implementation of View.IOnTouchListener

        #region Public Methods

        /// <summary>
        /// Puts the recent section into its loading state and asks for fresh data;
        /// _homeViewModel_RecentProductsRetrieved or the failure handler then replaces this state.
        /// </summary>
        public void UpdateRecentlyViewedProducts()
        {
            _noRecentTextView.Visibility = ViewStates.Gone;
            _recentProgress.Visibility = ViewStates.Visible;
            _recentScrollView.Visibility = ViewStates.Gone;
            _homeViewModel.RetrieveViewedProducts();
        }

        /// <summary>
        /// Does nothing before the view exists. Otherwise it hides the keyboard and the
        /// suggestions, restores the box to the stored BrowserSearchText and so drops any
        /// unsubmitted typing, and stops the adapter's queue.
        /// </summary>
        public void CancelSearch()
        {
            if (_homeView != null)
            {
                InputMethodManager imm = (InputMethodManager)Activity?.GetSystemService(Context.InputMethodService);
                if (imm != null && imm.IsAcceptingText)
                {
                    imm.HideSoftInputFromWindow(_searchText.WindowToken, HideSoftInputFlags.None);
                }

                _cancelSearch.Visibility = ViewStates.Gone;
                // Invisible rather than Gone keeps the suggestions layout's space reserved in the
                // screen layout.
                _suggestionsLayout.Visibility = ViewStates.Invisible;
                _searchText.Text = _userDataManager.BrowserSearchText;
                // If the box had focus, this raises the focus-lost handler, which writes the box
                // text back to BrowserSearchText; the box already holds that stored value, so the
                // stored text is unchanged.
                _searchText.ClearFocus();
                _suggestionsArrayAdapter.EndQueueProcessing();
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Rebuilds the group tiles in two horizontal rows of two. The loop removes children from
        /// the front until one remains, so the layout's last child is kept. For example, [row1,
        /// row2, X] becomes [X], then the new rows are inserted at 0 and 1, giving [row1, row2, X].
        /// This lets a repeat call, such as after a region change, replace the old rows instead of
        /// adding more.
        /// </summary>
        private void SetupGroupTiles(ViewGroup viewGroup)
        {
            while (_groupsLayout.ChildCount > 1)
            {
                _groupsLayout.RemoveView(_groupsLayout.GetChildAt(0));
            }
            LinearLayout firstRow = new LinearLayout(Context);
            firstRow.Orientation = Orientation.Horizontal;
            firstRow.AddView(CreateGroupTile(viewGroup, ConnectorGroup.PlatedTruss));
            firstRow.AddView(CreateGroupTile(viewGroup, ConnectorGroup.GlulamBeamConnectors));
            _groupsLayout.AddView(firstRow, 0);
            LinearLayout secondRow = new LinearLayout(Context);
            secondRow.Orientation = Orientation.Horizontal;
            secondRow.AddView(CreateGroupTile(viewGroup, ConnectorGroup.Hangers));
            secondRow.AddView(CreateGroupTile(viewGroup, ConnectorGroup.GeneralHardware));
            _groupsLayout.AddView(secondRow, 1);
        }

        /// <summary>
        /// viewGroup is used only as the inflation parent, so the tile gets proper layout
        /// parameters without being attached to it.
        /// </summary>
        private View CreateGroupTile(ViewGroup viewGroup, ConnectorGroup type)
        {
            LayoutInflater inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
            View view = inflater.Inflate(Resource.Layout.tileview_group, viewGroup, false);
            // Single throws unless exactly one item in ConnectorGroups has this group, so the view
            // model must hold each of the four groups exactly once.
            ConnectorGroupItem connectorGroup = _homeViewModel.ConnectorGroups.Single(x => x.Group == type);
            // The click captures this tile's group item, so each tile reports its own group.
            view.Click += delegate (object sender, EventArgs e)
            {
                _selectedConnectorGroup = connectorGroup.Group;
                ConnectorGroupSelected?.Invoke(this, EventArgs.Empty);
            };
            ImageView imageView = view.FindViewById(Resource.Id.groupImage) as ImageView;
            // Image bytes are decoded in full for each tile every time the tiles are rebuilt.
            imageView.SetImageBitmap(BitmapFactory.DecodeByteArray(connectorGroup.ImageData, 0, connectorGroup.ImageData.Length));

            TextView textView = view.FindViewById(Resource.Id.groupName) as TextView;
            textView.Text = new DisplayStringResolver().GetEnumDisplayName(connectorGroup.Group);
            return view;
        }

        #endregion Private Methods

        #region HomeViewModel Event Handlers

        private void _homeViewModel_GroupImagesRetrieved(object sender, EventArgs e)
        {
            // Tiles are built before the layout is made visible, so it appears already filled.
            SetupGroupTiles(_groupsLayout);
            _groupImageProgress.Visibility = ViewStates.Gone;
            _groupsLayout.Visibility = ViewStates.Visible;
        }

        private void _homeViewModel_GroupImagesRetrievalFailed(object sender, EventArgs e)
        {
            // Failure hides the tiles and spinner and shows the status text and retry button;
            // _groupRetryButton_Click reverses these and retries.
            _groupsLayout.Visibility = ViewStates.Gone;
            _groupImageProgress.Visibility = ViewStates.Gone;
            _groupStatusTextView.Visibility = ViewStates.Visible;
            _groupRetryButton.Visibility = ViewStates.Visible;
        }

        private void _groupRetryButton_Click(object sender, EventArgs e)
        {
            _groupImageProgress.Visibility = ViewStates.Visible;
            _groupStatusTextView.Visibility = ViewStates.Gone;
            _groupRetryButton.Visibility = ViewStates.Gone;
            _homeViewModel.RetrieveGroupImages();
        }

        /// <summary>
        /// Builds one tile per featured product and appends it to the carousel row, then starts the
        /// auto-scroll timer.
        /// </summary>
        private void _homeViewModel_FeaturedProductsRetrieved(object sender, EventArgs e)
        {
            _featuredProgress.Visibility = ViewStates.Gone;
            _featuredScrollView.Visibility = ViewStates.Visible;

            LayoutInflater inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);

            foreach (SearchResultProductItem productItem in _homeViewModel.FeaturedProducts)
            {
                // Inflated against the fragment view's parent only to obtain layout parameters;
                // the tile is added to _featuredLayout below.
                var layout = inflater.Inflate(Resource.Layout.tileview_product, View.Parent as ViewGroup, false);
                layout.Click += delegate (object obj, EventArgs args)
                {
                    // The index is looked up when the tile is clicked, so the view model is asked
                    // to select by the product's current position in FeaturedProducts.
                    _homeViewModel.SelectFeaturedProduct(_homeViewModel.FeaturedProducts.IndexOf(productItem));
                };
                var layoutParams = layout.LayoutParameters;
                // Each tile is as wide as the scroll view minus twice its right margin, so one
                // tile fills a page. For example, a 1080 px wide scroll view with a 16 px margin
                // gives 1048 px. The scroll view may not be measured yet and report 0, and the
                // LayoutChange handler recalculates once layout runs.
                layoutParams.Width = _featuredScrollView.Width - (layout.LayoutParameters as Android.Views.ViewGroup.MarginLayoutParams).RightMargin * 2;
                layout.LayoutParameters = layoutParams;
                ImageView imageView = layout.FindViewById(Resource.Id.image) as ImageView;
                imageView.SetImageBitmap(BitmapFactory.DecodeByteArray(productItem.ThumbnailData, 0, productItem.ThumbnailData.Length));
                TextView textView = layout.FindViewById(Resource.Id.name) as TextView;
                textView.Text = productItem.Name;
                TextView descriptiton = layout.FindViewById(Resource.Id.description) as TextView;
                descriptiton.Text = productItem.Description;
                _featuredLayout.AddView(layout);
            }

            // The timer starts only after the tiles exist, because _timer_Elapsed reads child
            // views of _featuredLayout.
            _timer.Start();
            _featuredScrollView.SetOnTouchListener(this);
        }

        private void _homeViewModel_FeaturedProductsRetrievalFailed(object sender, EventArgs e)
        {
            _featuredScrollView.Visibility = ViewStates.Gone;
            _featuredProgress.Visibility = ViewStates.Gone;
            _featuredStatusTextView.Visibility = ViewStates.Visible;
            _featuredRetryButton.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Restores the loading state before retrying, so a later success or failure handler sets
        /// the final state.
        /// </summary>
        private void _featuredRetryButton_Click(object sender, EventArgs e)
        {
            _featuredProgress.Visibility = ViewStates.Visible;
            _featuredStatusTextView.Visibility = ViewStates.Gone;
            _featuredRetryButton.Visibility = ViewStates.Gone;
            _homeViewModel.RetrieveFeaturedProducts();
        }

        /// <summary>
        /// Repeats the width rule used when the tiles were created, for every current tile, so
        /// widths follow the scroll view's latest width.
        /// </summary>
        private void _featuredLayout_LayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            for (int i = 0; i < _featuredLayout.ChildCount; i++)
            {
                var layout = _featuredLayout.GetChildAt(i);
                var layoutParams = layout.LayoutParameters;
                layoutParams.Width = _featuredScrollView.Width - (layout.LayoutParameters as Android.Views.ViewGroup.MarginLayoutParams).RightMargin * 2;
                layout.LayoutParameters = layoutParams;
            }
        }

        /// <summary>
        /// Rebuilds the group tiles only while the fragment has a view. The root view serves as the
        /// inflation parent, and the tiles use the view model's current images.
        /// </summary>
        private void _userDataManager_DesignRegionChanged(object sender, EventArgs e)
        {
            ViewGroup viewGroup = View as ViewGroup;
            if (viewGroup != null)
            {
                SetupGroupTiles(viewGroup);
            }
        }

        /// <summary>
        /// Keeps the search box in step when the shared search text is changed elsewhere.
        /// </summary>
        private void _userDataManager_BrowserSearchTextChanged(object sender, EventArgs e)
        {
            _searchText.Text = _userDataManager.BrowserSearchText;
        }

        private void _homeViewModel_FeaturedProductSelected(object sender, EventArgs e)
        {
            FeaturedProductSelected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs on a timer thread, so the scroll is posted to the UI thread. It treats the carousel
        /// as five equal pages. pageWidth is the fifth tile's right edge divided by 5, the current
        /// page comes from ScrollX, and the next page wraps with % 5. For example, with a right
        /// edge of 5320, pageWidth is 1064. At ScrollX 2128 the page is 2, so it scrolls to tile 3.
        /// At ScrollX 4256 the page is 4, and (4 + 1) % 5 = 0 returns to the first tile.
        /// </summary>
        private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _featuredScrollView.Post(() =>
            {
                int pageWidth = _featuredLayout.GetChildAt(4).Right / 5;
                int position = ((_featuredScrollView.ScrollX / pageWidth) + 1) % 5;
                var tile = _featuredLayout.GetChildAt(position);
                _featuredScrollView.SmoothScrollTo(tile.Left, 0);
            });
        }

        /// <summary>
        /// If recent products exist, it rebuilds the strip from scratch and enables the clear
        /// button. If none exist, it empties the strip, shows the no-recent text and disables the
        /// clear button. Either way the spinner is hidden.
        /// </summary>
        private void _homeViewModel_RecentProductsRetrieved(object sender, EventArgs e)
        {
            if (_homeViewModel.RecentlyViewedProducts.Any())
            {
                _recentProgress.Visibility = ViewStates.Gone;
                _noRecentTextView.Visibility = ViewStates.Gone;
                _recentScrollView.Visibility = ViewStates.Visible;
                _clearRecentButton.Enabled = true;
                // The button's text colour is set by hand as RGB, with blue when enabled and grey
                // (148, 148, 148) when disabled, to signal whether clearing is possible.
                _clearRecentButton.SetTextColor(new Color(0, 112, 236));
                _recentLayout.RemoveAllViews();
                LayoutInflater inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);

                foreach (MyListItem productItem in _homeViewModel.RecentlyViewedProducts)
                {
                    var layout = inflater.Inflate(Resource.Layout.tileview_recentlyviewed, View.Parent as ViewGroup, false);
                    layout.Click += delegate (object obj, EventArgs args)
                    {
                        // The click passes the captured item itself to the view model, unlike the
                        // featured tiles, which select by index.
                        _homeViewModel.SelectRecentProduct(productItem);
                    };

                    ImageView imageView = layout.FindViewById(Resource.Id.thumbnailImage) as ImageView;
                    // A product without thumbnail bytes keeps whatever image the tile layout
                    // defines.
                    if (productItem.ThumbnailData != null)
                    {
                        imageView.SetImageBitmap(BitmapFactory.DecodeByteArray(productItem.ThumbnailData, 0, productItem.ThumbnailData.Length));
                    }

                    TextView textView = layout.FindViewById(Resource.Id.name) as TextView;
                    textView.Text = productItem.Name;
                    TextView lastViewed = layout.FindViewById(Resource.Id.lastViewed) as TextView;
                    lastViewed.Text = productItem.LastViewedText;
                    _recentLayout.AddView(layout);
                }
            }
            else
            {
                _recentLayout.RemoveAllViews();
                _recentProgress.Visibility = ViewStates.Gone;
                _noRecentTextView.Visibility = ViewStates.Visible;
                _clearRecentButton.Enabled = false;
                _clearRecentButton.SetTextColor(new Color(148, 148, 148));
            }
        }

        /// <summary>
        /// Hides every recent-section view except the status text and retry button, which
        /// _recentRetryButton_Click hides again before retrying.
        /// </summary>
        private void _homeViewModel_RecentProductsRetrievalFailed(object sender, EventArgs e)
        {
            _recentScrollView.Visibility = ViewStates.Gone;
            _noRecentTextView.Visibility = ViewStates.Gone;
            _recentProgress.Visibility = ViewStates.Gone;
            _recentStatusTextView.Visibility = ViewStates.Visible;
            _recentRetryButton.Visibility = ViewStates.Visible;
        }

        private void _recentRetryButton_Click(object sender, EventArgs e)
        {
            _recentProgress.Visibility = ViewStates.Visible;
            _recentStatusTextView.Visibility = ViewStates.Gone;
            _recentRetryButton.Visibility = ViewStates.Gone;
            _homeViewModel.RetrieveViewedProducts();
        }

        private void _homeViewModel_RecentProductSelected(object sender, EventArgs e)
        {
            RecentProductSelected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clears first and then retrieves again, so the section is redrawn by the normal retrieved
        /// handler, which shows the empty state when nothing remains.
        /// </summary>
        private void _clearRecentButton_Click(object sender, EventArgs e)
        {
            _homeViewModel.ClearRecentProducts();
            _homeViewModel.RetrieveViewedProducts();
        }

        #endregion HomeViewModel Event Handlers

        #region Search

        private void _cancelSearch_Click(object sender, EventArgs e)
        {
            CancelSearch();
        }

        /// <summary>
        /// Gaining focus opens the suggestions and starts the adapter's queue processing. Losing
        /// focus saves the typed text as the shared search text and then closes search through
        /// CancelSearch.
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

        private void _searchText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Every text change passes the whole current text to the adapter, not just the changed
            // characters.
            _suggestionsArrayAdapter.UpdateSearchText(_searchText.Text);
        }

        /// <summary>
        /// The kind of row is told apart by which name TextView it contains. A row with neither
        /// leaves the stored search text unchanged, but navigation still happens. The event
        /// argument is built from the search box, which picks up the chosen text through
        /// _userDataManager_BrowserSearchTextChanged if setting BrowserSearchText raises that
        /// event.
        /// </summary>
        private void _historySuggestionsListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            TextView historyTextView = e.View.FindViewById(Resource.Id.historyNameTextView) as TextView;
            if (historyTextView != null)
            {
                _userDataManager.BrowserSearchText = historyTextView.Text;
            }
            else
            {
                TextView popularTextView = e.View.FindViewById(Resource.Id.suggestionNameTextView) as TextView;
                if (popularTextView != null)
                {
                    _userDataManager.BrowserSearchText = popularTextView.Text;
                }
            }
            NavigateToProductBrowser();
        }

        private void _searchText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Any editor action is treated as a search submit; the action id is not checked.
            NavigateToProductBrowser();
        }

        /// <summary>
        /// Shared by see-more, suggestion clicks and editor actions. It hides the keyboard if it is
        /// accepting text, then raises ProductBrowserSelected with the box's current text.
        /// </summary>
        private void NavigateToProductBrowser()
        {
            InputMethodManager imm = (InputMethodManager)Activity?.GetSystemService(Context.InputMethodService);
            if (imm != null && imm.IsAcceptingText)
            {
                imm.HideSoftInputFromWindow(_searchText.WindowToken, HideSoftInputFlags.None);
            }

            ProductBrowserSelected?.Invoke(this, new StringEventArgs(_searchText.Text));
        }

        #endregion
    }
}
