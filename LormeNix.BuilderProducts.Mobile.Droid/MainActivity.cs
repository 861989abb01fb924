using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.Droid.Fragments;
using LormeNix.BuilderProducts.Mobile.ViewModels;

namespace LormeNix.BuilderProducts.Mobile.Droid
{
    /// <summary>Hosts the app's screens: five tabs, the screens they lead to, and the toolbar actions of each screen.</summary>
    [Activity(Label = "LormeNix Builder Products", MainLauncher = true)]
    public sealed class MainActivity : FragmentActivity
    {
        private const string _clientID = "LormeNixBuilderProductsAndroid";

        /// <summary>
        /// Screens opened with Show, most recent on top. ShowTab empties it, so tabs are roots and
        /// Back from a tab leaves the activity.
        /// </summary>
        private readonly Stack<Fragment> _backStack = new Stack<Fragment>();
        private UserDataManager _userDataManager;
        private Version _appVersion;
        private Fragment _current;
        private View _tabBar;

        private HomeFragment _home;
        private ProductBrowserFragment _browser;
        private ProductConversionFragment _conversion;
        private MyListFragment _myList;
        private AboutFragment _about;
        private ProductDetailsFragment _details;
        private DualSpecificationFragment _dualSpecification;
        private ShareListFragment _shareList;
        private ReceivedListFragment _receivedList;
        private SearchRefinementFragment _refinement;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The fragments are created below with their view models, so none is restored from a saved state
            base.OnCreate(null);
            SetContentView(Resource.Layout.activity_main);

            // Client options are registered before any Resolve call in this method.
            DependencyResolver.RegisterClientOptions(_clientID, discoveryServiceLocation: System.Environment.GetEnvironmentVariable("LORMENIX_DISCOVERY_SERVICE_LOCATION"));
            _userDataManager = DependencyResolver.Resolve<UserDataManager>();
            // The AppVersion string resource must parse as a Version, such as "3.3" or "3.3.1".
            // Otherwise the constructor throws and the activity does not start.
            _appVersion = new Version(GetString(Resource.String.AppVersion));

            _home = new HomeFragment(DependencyResolver.Resolve<HomeViewModel>(), _userDataManager);
            _browser = new ProductBrowserFragment(DependencyResolver.Resolve<ProductBrowserViewModel>(), _userDataManager);
            _conversion = new ProductConversionFragment(DependencyResolver.Resolve<ProductConversionViewModel>(), _userDataManager);
            _myList = new MyListFragment(DependencyResolver.Resolve<MyListViewModel>(), _userDataManager);
            _about = new AboutFragment(_userDataManager);
            _details = new ProductDetailsFragment(DependencyResolver.Resolve<ProductDetailsViewModel>());
            _dualSpecification = new DualSpecificationFragment(DependencyResolver.Resolve<DualSpecificationViewModel>());
            _shareList = new ShareListFragment(DependencyResolver.Resolve<ShareMyListViewModel>());
            _receivedList = new ReceivedListFragment(DependencyResolver.Resolve<ReceivedListViewModel>(), _userDataManager);

            _home.ConnectorGroupSelected += (s, e) => { ShowTab(_browser); _browser.SelectGroup(_home.SelectedConnectorGroup); };
            _home.ProductBrowserSelected += (s, e) => { _browser.SetInitialSearchText(((StringEventArgs)e).Value); ShowTab(_browser); };
            _home.FeaturedProductSelected += (s, e) => ShowDetails(_home.SelectedFeaturedProductID);
            _home.RecentProductSelected += (s, e) => ShowDetails(_home.SelectedRecentProductId);
            _browser.ItemClicked += (s, e) => ShowDetails(_browser.SelectedProduct.ID);
            _conversion.ItemClicked += (s, e) => ShowDualSpecification();
            _myList.ItemClicked += (s, e) => ShowDetails(_myList.SelectedItem.MaterialID);
            _receivedList.ItemClicked += (s, e) => ShowDetails(_receivedList.SelectedItem.MaterialID);
            _details.ImageClicked += (s, e) => ShowImages(_details.SelectedImageIndex, _details.ImagePreviews);
            _details.CatalogPageClicked += (s, index) => ShowImages(index, _details.CatalogPages);
            _details.DrawingThumbnailClicked += (s, index) => ShowImages(index, _details.DrawingThumbnails);
            // Both outcomes pop back to the screen that opened the share list.
            _shareList.Sent += (s, e) => GoBack();
            _shareList.SendCanceled += (s, e) => GoBack();

            _tabBar = FindViewById(Resource.Id.tabBar);
            FindViewById<Button>(Resource.Id.homeTab).Click += (s, e) => ShowTab(_home);
            FindViewById<Button>(Resource.Id.browserTab).Click += (s, e) => ShowTab(_browser);
            FindViewById<Button>(Resource.Id.conversionTab).Click += (s, e) => ShowTab(_conversion);
            FindViewById<Button>(Resource.Id.myListTab).Click += (s, e) => ShowTab(_myList);
            FindViewById<Button>(Resource.Id.aboutTab).Click += (s, e) => ShowTab(_about);

            var transaction = SupportFragmentManager.BeginTransaction();
            // Every screen but home is added hidden up front, so Switch can simply show it. Home
            // is added by its first Switch. Image viewers and refinement screens are created per
            // use instead.
            foreach (Fragment fragment in new Fragment[] { _browser, _conversion, _myList, _about, _details, _dualSpecification, _shareList, _receivedList })
            {
                transaction.Add(Resource.Id.fragmentContainer, fragment).Hide(fragment);
            }
            // Committed synchronously so the fragments are attached before the badge is set and
            // before Switch checks IsAdded.
            transaction.CommitNow();
            _browser.SetRefinementsBadge(FindViewById<TextView>(Resource.Id.refinementsBadge));

            // Onboarding fills the container with the tab bar hidden and is not on the back stack,
            // so Back calls Skip on it.
            if (_userDataManager.ShowOnboardingForVersion(_appVersion))
            {
                var onboarding = new OnboardingFragment(_userDataManager);
                onboarding.ContinueButtonClicked += (s, e) =>
                {
                    _userDataManager.FirstLaunch = false;
                    _userDataManager.SetLastOpenedVersion(_appVersion);
                    SupportFragmentManager.BeginTransaction().Remove(onboarding).CommitNow();
                    // The onboarding fragment was just removed, so _current is cleared to keep
                    // Switch from hiding it.
                    _current = null;
                    ShowHome();
                };
                _tabBar.Visibility = ViewStates.Gone;
                SupportFragmentManager.BeginTransaction().Add(Resource.Id.fragmentContainer, onboarding).CommitNow();
                _current = onboarding;
            }
            else
            {
                ShowHome();
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_main, menu);
            return true;
        }

        /// <summary>
        /// Each action appears only on its own screen. Switch calls InvalidateOptionsMenu, so this
        /// reruns on every screen change.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            menu.FindItem(Resource.Id.action_refine).SetVisible(_current == _browser);
            menu.FindItem(Resource.Id.action_apply).SetVisible(_current == _refinement);
            menu.FindItem(Resource.Id.action_reset).SetVisible(_current == _refinement);
            menu.FindItem(Resource.Id.action_clear).SetVisible(_current == _myList);
            menu.FindItem(Resource.Id.action_print).SetVisible(_current == _myList || _current == _receivedList);
            menu.FindItem(Resource.Id.action_share).SetVisible(_current == _myList);
            menu.FindItem(Resource.Id.action_send).SetVisible(_current == _shareList);
            menu.FindItem(Resource.Id.action_cancel).SetVisible(_current == _shareList);
            menu.FindItem(Resource.Id.action_add_to_list).SetVisible(_current == _dualSpecification);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.action_refine:
                    // A fresh screen edits a copy of the browser's refinements. Only Apply hands
                    // them back; leaving any other way discards the edits, because Switch removes
                    // this screen.
                    _refinement = new SearchRefinementFragment();
                    _refinement.SetSearchInput(_browser.GetCopyOfSearchRefinements());
                    Show(_refinement);
                    break;
                case Resource.Id.action_apply:
                    _browser.ApplySearchRefinements(_refinement.ProductSearchInput);
                    GoBack();
                    break;
                case Resource.Id.action_reset:
                    _refinement.Reset();
                    break;
                case Resource.Id.action_clear:
                    _myList.ConfirmClearMyList();
                    break;
                case Resource.Id.action_print:
                    // Print is visible only on these two screens, so anything other than My List
                    // means the received list.
                    if (_current == _myList) _myList.PrintListReport(); else _receivedList.PrintListReport();
                    break;
                case Resource.Id.action_share:
                    // The list is handed over before showing, so the share screen sends the
                    // current items.
                    _shareList.SetListItems(_myList.ListItems);
                    Show(_shareList);
                    break;
                case Resource.Id.action_send:
                    _shareList.Send();
                    break;
                case Resource.Id.action_cancel:
                    _shareList.ConfirmCancelSend();
                    break;
                case Resource.Id.action_add_to_list:
                    _dualSpecification.AddToMyList();
                    break;
                default:
                    return base.OnOptionsItemSelected(item);
            }
            return true;
        }

        /// <summary>
        /// Order matters: an open suggestions list closes first, and the share screen asks before
        /// discarding. Onboarding is skipped, then the back stack is used. With an empty stack the
        /// default behaviour finishes the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            if (_current == _home && _home.IsSuggestionsViewVisible) _home.CancelSearch();
            else if (_current == _browser && _browser.IsSuggestionsViewVisible) _browser.CancelSearch();
            else if (_current == _conversion && _conversion.IsSuggestionsViewVisible) _conversion.CancelSearch();
            else if (_current == _shareList) _shareList.ConfirmCancelSend();
            else if (_current is OnboardingFragment onboarding) onboarding.Skip();
            else if (_backStack.Count > 0) GoBack();
            else base.OnBackPressed();
        }

        private void ShowHome()
        {
            ShowTab(_home);

            // A shared-list link (lormenix://sharedlist?list=<base64>) opens the received list
            string sharedList = Intent?.Data?.GetQueryParameter("list");
            if (sharedList != null)
            {
                Show(_receivedList);
                _receivedList.SetProductList(sharedList);
            }
        }

        private void ShowTab(Fragment tab)
        {
            _backStack.Clear();
            Switch(tab);
        }

        /// <summary>
        /// Pushes the current screen so GoBack returns to it.
        /// </summary>
        private void Show(Fragment fragment)
        {
            _backStack.Push(_current);
            Switch(fragment);
        }

        private void GoBack()
        {
            // Stack.Pop throws on an empty stack. Every caller is reached only from a screen
            // opened with Show, or after checking Count.
            Switch(_backStack.Pop());
        }

        private void Switch(Fragment fragment)
        {
            var transaction = SupportFragmentManager.BeginTransaction();
            if (_current != null)
            {
                // Image viewers and refinement screens are created anew each time, so they are
                // removed instead of hidden to avoid piling up hidden instances.
                if (_current is ImageViewerFragment || _current == _refinement) transaction.Remove(_current); else transaction.Hide(_current);
            }
            if (fragment.IsAdded) transaction.Show(fragment); else transaction.Add(Resource.Id.fragmentContainer, fragment);
            // Set on every switch, which also restores the bar hidden during onboarding.
            _tabBar.Visibility = ViewStates.Visible;
            _current = fragment;
            transaction.CommitNow();
            // Home's recent products are refreshed each time it becomes visible.
            if (fragment == _home) _home.UpdateRecentlyViewedProducts();
            InvalidateOptionsMenu();
        }

        private void ShowDetails(Guid productID)
        {
            Show(_details);
            // The ID is set after the switch commits, so the fragment is already added when it
            // receives it.
            _details.SetProductID(productID);
        }

        private void ShowDualSpecification()
        {
            var product = _conversion.SelectedProduct;
            // Conversion rows without a product ID open nothing.
            if (product.ProductId.HasValue)
            {
                _dualSpecification.ProductName = product.Name;
                _dualSpecification.ReferenceProductName = product.ReferenceName;
                Show(_dualSpecification);
                _dualSpecification.SetProductID(product.ProductId.Value);
            }
        }

        private void ShowImages(int index, List<Android.Graphics.Bitmap> images)
        {
            var imageViewer = new ImageViewerFragment();
            imageViewer.SetImages(index, images);
            imageViewer.BackClicked += (s, e) => GoBack();
            Show(imageViewer);
        }
    }
}
