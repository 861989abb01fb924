/*
 * Shows a product list shared by another user and lets the user copy chosen entries into their own
 * list. The constructor subscribes to the view model's retrieval and print events, and their
 * handlers switch between the list, status text, retry button and spinner. In multi-choice action
 * mode, selections are tracked by the adapter. A plain tap stores the tapped item and raises
 * ItemClicked, so the host can read SelectedItem.
 */
using Android.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using LormeNix.BuilderProducts.Mobile.ViewModels;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using LormeNix.BuilderProducts.Mobile.Droid.Adapters;
using Android.Support.V4.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using LormeNix.BuilderProducts.Mobile.Business;
using Android.Support.Design.Widget;

namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
    public sealed class ReceivedListFragment : Fragment, AbsListView.IMultiChoiceModeListener
    {
        #region Constants

        private static readonly string _unableToConnectStatus = "Unable To Connect";
        private static readonly string _emptyListStatus = "No Products Found";
        private static readonly string _selectedTitle = " Selected";
        private static readonly string _addedToListMessage = " Product(s) Added to My List";
        private static readonly string _reportFailed = "Print report failed";
        private static readonly string _retryString = "Retry";
        /// <summary>
        /// Milliseconds, passed to Snackbar.Make as a custom duration.
        /// </summary>
        private static readonly int _printFailedAlertDuration = 5000;
        #endregion

        #region Public events
        /// <summary>
        /// Raised after SelectedItem has been set, so handlers can read it right away.
        /// </summary>
        public event EventHandler ItemClicked;
        #endregion

        #region Member variables
        private readonly ReceivedListViewModel _receivedListViewModel;
        private readonly UserDataManager _userDataManager;

        private View _receivedListView;
        private View _containerView;
        private ListView _listView;
        private ReceivedListArrayAdapter _receivedListArrayAdapter;
        private TextView _statusTextView;
        private ProgressBar _progressSpinner;
        private Button _retryButton;

        /// <summary>
        /// Null until the first tap on a list row.
        /// </summary>
        private MyListItem _selectedItem;
        #endregion

        #region Constructor
        /// <summary>
        /// Handlers use view fields that are assigned in OnCreateView, so the view model must not
        /// raise these events before the view exists.
        /// </summary>
        public ReceivedListFragment(ReceivedListViewModel receivedListViewModel, UserDataManager userDataManager)
        {
            _receivedListViewModel = receivedListViewModel;
            _userDataManager = userDataManager;

            _receivedListViewModel.ListRetrieved += _receivedListViewModel_ListRetrieved;
            _receivedListViewModel.ListRetrievalFailed += _receivedListViewModel_ListRetrievalFailed;
            _receivedListViewModel.PrintReportSucceeded += _receivedListViewModel_PrintReportSucceeded;
            _receivedListViewModel.PrintReportFailed += _receivedListViewModel_PrintReportFailed;
        }
        #endregion

        #region Public properties
        public MyListItem SelectedItem
        {
            get { return _selectedItem; }
        }

        /// <summary>
        /// Expects Base64 of a UTF-8 JSON array of ShareListLinkEntry, and invalid Base64 throws
        /// FormatException. The result of RetrieveList arrives later through ListRetrieved or
        /// ListRetrievalFailed.
        /// </summary>
        public void SetProductList(string products)
        {
            var decodedBytes = Convert.FromBase64String(products);
            var decodedProducts = System.Text.Encoding.UTF8.GetString(decodedBytes);
            _receivedListViewModel.SetProductList(JsonConvert.DeserializeObject<IEnumerable<ShareListLinkEntry>>(decodedProducts));
            _receivedListViewModel.RetrieveList();
        }

        /// <summary>
        /// The spinner is hidden again by either print result handler. The snackbar's retry action
        /// also calls this method.
        /// </summary>
        public void PrintListReport()
        {
            _progressSpinner.Visibility = ViewStates.Visible;
            _receivedListViewModel.PrintListReport();
        }
        #endregion

        #region Overrides
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the framework attaches the returned view itself.
            _receivedListView = inflater.Inflate(Resource.Layout.fragment_list_received, container, false);

            _listView = _receivedListView.FindViewById(Resource.Id.receivedListView) as ListView;
            _statusTextView = _receivedListView.FindViewById(Resource.Id.statusTextView) as TextView;
            _progressSpinner = _receivedListView.FindViewById(Resource.Id.progressSpinner) as ProgressBar;
            _retryButton = _receivedListView.FindViewById(Resource.Id.retryButton) as Button;

            // Kept as the anchor for the print-failure snackbar.
            _containerView = container;

            _listView.ItemClick += _listView_ItemClick;
            _listView.SetMultiChoiceModeListener(this);

            _receivedListArrayAdapter = new ReceivedListArrayAdapter(Context, _receivedListViewModel, _userDataManager);
            _listView.Adapter = _receivedListArrayAdapter;

            _retryButton.Click += _retryButton_Click;

            return _receivedListView;
        }

        public void OnItemCheckedStateChanged(ActionMode mode, int position, long id, bool @checked)
        {
            // For example, three checked rows give the title "3 Selected".
            mode.Title = _listView.CheckedItemCount + _selectedTitle;
            // The adapter flips its own record for this position, so it stays in step with the
            // ListView's checks only if each change passes through here once.
            _receivedListArrayAdapter.TogglePositionSelection(position);
        }

        /// <summary>
        /// Only IDs that still match a MaterialID in ListItems are added and counted, so the
        /// snackbar count can be lower than the number selected. The mode always finishes, even for
        /// other items or an empty selection.
        /// </summary>
        public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_add_to_my_list && _receivedListArrayAdapter.SelectedItemIDs.Count() > 0)
            {
                var addedToMyListCount = 0;

                foreach (var itemID in _receivedListArrayAdapter.SelectedItemIDs)
                {
                    var selectedListItem = _receivedListViewModel.ListItems.FirstOrDefault(x => x.MaterialID == itemID);

                    if(selectedListItem != null)
                    {
                        _receivedListViewModel.AddToMyList(selectedListItem);
                        addedToMyListCount++;
                    }
                }

                Snackbar.Make(View, addedToMyListCount + _addedToListMessage, Snackbar.LengthLong).Show();
            }

            mode.Finish();
            return true;
        }

        public bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            mode.MenuInflater.Inflate(Resource.Menu.contexual_received_list, menu);
            return true;
        }

        public void OnDestroyActionMode(ActionMode mode)
        {
            // Runs however the mode ends, whether after an action or on back, so selections never
            // carry over into the next mode.
            _receivedListArrayAdapter.ClearSelections();
        }

        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            // False tells the framework the menu needs no refresh.
            return false;
        }
        #endregion

        #region Event handler
        /// <summary>
        /// Either branch hides the spinner and retry button. Only a non-empty list refreshes the
        /// adapter and is shown.
        /// </summary>
        private void _receivedListViewModel_ListRetrieved(object sender, EventArgs e)
        {
            if (_receivedListViewModel.ListItems.Count > 0)
            {
                _listView.Visibility = ViewStates.Visible;
                _statusTextView.Visibility = ViewStates.Invisible;
                _retryButton.Visibility = ViewStates.Invisible;
                _progressSpinner.Visibility = ViewStates.Invisible;

                _receivedListArrayAdapter.NotifyDataSetChanged();
            }
            else
            {
                _statusTextView.Text = _emptyListStatus;
                _statusTextView.Visibility = ViewStates.Visible;
                _listView.Visibility = ViewStates.Invisible;
                _retryButton.Visibility = ViewStates.Invisible;
                _progressSpinner.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Failure is the only state that shows the retry button.
        /// </summary>
        private void _receivedListViewModel_ListRetrievalFailed(object sender, EventArgs e)
        {
            _statusTextView.Text = _unableToConnectStatus;
            _statusTextView.Visibility = ViewStates.Visible;
            _retryButton.Visibility = ViewStates.Visible;
            _listView.Visibility = ViewStates.Invisible;
            _progressSpinner.Visibility = ViewStates.Invisible;
        }

        private void _receivedListViewModel_PrintReportSucceeded(object sender, EventArgs e)
        {
            _progressSpinner.Visibility = ViewStates.Invisible;
        }

        private void _receivedListViewModel_PrintReportFailed(object sender, EventArgs e)
        {
            _progressSpinner.Visibility = ViewStates.Invisible;

            // The 5000 ms duration and the retry action let the user restart printing, which shows
            // the spinner again.
            var snackbar = Snackbar.Make(_containerView, _reportFailed, _printFailedAlertDuration);
            snackbar.SetAction(_retryString, (_) => PrintListReport());
            snackbar.Show();
        }

        private void _listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // e.Position is used directly as an index into ListItems, so the adapter must present
            // items in the same order.
            _selectedItem = _receivedListViewModel.ListItems[e.Position];
            ItemClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only the spinner stays visible until the next retrieval event picks the final state.
        /// </summary>
        private void _retryButton_Click(object sender, EventArgs e)
        {
            _statusTextView.Visibility = ViewStates.Invisible;
            _listView.Visibility = ViewStates.Invisible;
            _retryButton.Visibility = ViewStates.Invisible;
            _progressSpinner.Visibility = ViewStates.Visible;

            _receivedListViewModel.RetrieveList();
        }
        #endregion
    }
}
