/*
 * Shows the user's product list from a view model and switches between a loading spinner, the
 * list, and a status message with a retry button. The constructor subscribes to the view model's
 * events, and their handlers set visibility and refresh the adapter. Those handlers dereference
 * the views, so the events that use them need OnCreateView to have run first. A _myListRetrieved
 * flag records whether the shown data is current: RefreshView fetches again only when it is false
 * and the user data holds items. A multi-choice action mode lets the user select rows and delete
 * them. Printing a report shows the spinner until the view model reports success or failure, and
 * failure offers a retry snackbar.
 */
#nullable enable
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.Droid.Adapters;
using LormeNix.BuilderProducts.Mobile.ViewModels;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
    public sealed class MyListFragment : Android.Support.V4.App.Fragment, AbsListView.IMultiChoiceModeListener
    {
        //
        // Events
        //
        public event EventHandler? ItemClicked;

        //
        // Fields
        //
        readonly MyListViewModel _myListViewModel;
        readonly UserDataManager _userDataManager;

        View? _myListView;
        View? _containerView;
        ListView? _listView;
        MyListArrayAdapter? _myListArrayAdapter;
        TextView? _statusTextView;
        ProgressBar? _progressSpinner;
        Button? _retryButton;

        /// <summary>
        /// Set true after a successful retrieval or a clear, and false after an add or a failed
        /// retrieval; RefreshView reads it.
        /// </summary>
        bool _myListRetrieved;

        /// <summary>
        /// Row picked by the last item click, exposed through SelectedItem for ItemClicked
        /// handlers.
        /// </summary>
        MyListItem? _selectedItem;

        static readonly string _unableToConnectStatus = "Unable To Connect";
        static readonly string _emptyListStatus = "Get started by searching for and adding products through the Product Browser";
        static readonly string _clearConfirmTitle = "Clear My List";
        static readonly string _clearConfirmMessage = "Are you sure you want to clear your list?";
        static readonly string _clearConfirmNegative = "No";
        static readonly string _clearConfirmPositive = "Yes";
        /// <summary>
        /// Starts with a space so it follows the count, as in "3 Selected".
        /// </summary>
        static readonly string _selectionTitle = " Selected";
        static readonly string _reportFailed = "Print report failed";
        static readonly string _retryString = "Retry";
        /// <summary>
        /// Passed to Snackbar.Make as a custom duration in milliseconds.
        /// </summary>
        static readonly int _printFailedAlertDuration = 5000;

        //
        // Constructors
        //
        public MyListFragment(MyListViewModel mylistViewModel, UserDataManager userDataManager)
        {
            _myListViewModel = mylistViewModel;
            _userDataManager = userDataManager;

            // These subscriptions are made before any view exists; the retrieval, failure and
            // print handlers assume the views have been created.
            _myListViewModel.MyListItemAdded += _myListViewModel_MyListItemAdded;
            _myListViewModel.MyListItemRemoved += _myListViewModel_MyListItemRemoved;
            _myListViewModel.MyListCleared += _myListViewModel_MyListCleared;
            _myListViewModel.MyListRetrieved += _myListViewModel_MyListRetrieved;
            _myListViewModel.MyListRetrievalFailed += _myListViewModel_MyListRetrievalFailed;

            _myListViewModel.PrintReportSucceeded += _myListViewModel_PrintReportSucceeded;
            _myListViewModel.PrintReportFailed += _myListViewModel_PrintReportFailed;
        }

        //
        // Methods
        //
        public MyListItem? SelectedItem
        {
            get => _selectedItem;
        }
        public List<MyListItem> ListItems
        {
            get => _myListViewModel.MyListItems;
        }
        public void ConfirmClearMyList()
        {
            // Does nothing for an empty list. Yes clears through the view model, which raises
            // MyListCleared to update the screen; No just closes the dialog.
            if (_myListViewModel.MyListItems.Any())
            {
                var builder = new AlertDialog.Builder(Context!);
                builder.SetTitle(_clearConfirmTitle);
                builder.SetMessage(_clearConfirmMessage);
                builder.SetNegativeButton(_clearConfirmNegative, (obj, args) => { });
                builder.SetPositiveButton(_clearConfirmPositive, (obj, args) => { _myListViewModel.ClearMyList(); });
                builder.Show();
            }
        }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            // Use this to return your custom view for this Fragment
            _myListView = inflater.Inflate(Resource.Layout.fragment_my_list, container, false);

            _listView = _myListView.FindViewById(Resource.Id.listView) as ListView;
            _statusTextView = _myListView.FindViewById(Resource.Id.statusTextView) as TextView;
            _progressSpinner = _myListView.FindViewById(Resource.Id.progressSpinner) as ProgressBar;
            _retryButton = _myListView.FindViewById(Resource.Id.retryButton) as Button;
            // Container is kept as the anchor view for the print-failure snackbar.
            _containerView = container;

            _listView.ItemClick += _listView_ItemClick;
            _listView.SetMultiChoiceModeListener(this);

            _myListArrayAdapter = new MyListArrayAdapter(Context!, _myListViewModel, _userDataManager);
            _listView.Adapter = _myListArrayAdapter;

            _retryButton.Click += _retryButton_Click;

            // Fetches only when the user data holds items; the result arrives through the
            // retrieved or failed handlers. An empty list shows the empty message without a fetch.
            if (_userDataManager.MyList.Count > 0)
            {
                _myListViewModel.RetrieveMyList();
            }
            else
            {
                _statusTextView.Text = _emptyListStatus;
                _statusTextView.Visibility = ViewStates.Visible;
                _listView.Visibility = ViewStates.Invisible;
                _progressSpinner.Visibility = ViewStates.Invisible;
            }

            return _myListView;
        }
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);

            // Becoming visible again lets a stale list be fetched again.
            if (!hidden)
            {
                RefreshView();
            }
        }

        //
        // Toolbar edit methods
        //
        public void OnItemCheckedStateChanged(ActionMode? mode, int position, long id, bool @checked)
        {
            // The title shows the checked count, for example "2 Selected"; the adapter tracks the
            // toggled row so it can report SelectedItemIDs.
            mode!.Title = _listView!.CheckedItemCount + _selectionTitle;
            _myListArrayAdapter!.TogglePositionSelection(position);
        }
        public bool OnActionItemClicked(ActionMode? mode, IMenuItem? item)
        {
            int count = _myListArrayAdapter!.SelectedItemIDs.Count();

            // Only the delete action with at least one selected row removes anything; each
            // selected ID goes through the view model, and any other case just closes the mode.
            if (item!.ItemId == Resource.Id.action_delete && count > 0)
            {
                foreach (var id in _myListArrayAdapter.SelectedItemIDs)
                {
                    _myListViewModel.RemoveFromMyList(id);
                }

                _myListArrayAdapter.NotifyDataSetChanged();
            }

            // Finishing the mode calls OnDestroyActionMode, which clears the adapter's selections.
            mode!.Finish();
            return true;
        }
        public bool OnCreateActionMode(ActionMode? mode, IMenu? menu)
        {
            mode!.MenuInflater.Inflate(Resource.Menu.my_list_list_edit_properties, menu);
            return true;
        }
        public void OnDestroyActionMode(ActionMode? mode)
        {
            _myListArrayAdapter!.ClearSelections();
        }
        public bool OnPrepareActionMode(ActionMode? mode, IMenu? menu)
        {
            // False tells Android the menu was not changed.
            return false;
        }

        public void RefreshView()
        {
            //
            // Until there is another way to refresh the my list items, refresh if My List hasn't been retrieved already and the count is over 0
            //
            if (!_myListRetrieved && _userDataManager.MyList.Count > 0)
            {
                // Hides everything but the spinner while the fetch runs.
                _statusTextView!.Visibility = ViewStates.Invisible;
                _listView!.Visibility = ViewStates.Invisible;
                _retryButton!.Visibility = ViewStates.Invisible;
                _progressSpinner!.Visibility = ViewStates.Visible;

                _myListViewModel.RetrieveMyList();
            }
        }

        public void PrintListReport()
        {
            // The spinner is hidden again by the print success or failure handler.
            _progressSpinner!.Visibility = ViewStates.Visible;

            _myListViewModel.PrintListReport();
        }

        //
        // ViewModel Methods
        //

        void _myListViewModel_MyListItemAdded(object? sender, EventArgs e)
        {
            // A newly added item makes the shown list stale, so the next RefreshView fetches
            // again.
            _myListRetrieved = false;
        }

        void _myListViewModel_MyListItemRemoved(object? sender, EventArgs e)
        {
            //
            // MyList has been retrieved and there are no more items in the list after removing an item
            //
            if (_myListRetrieved && _myListViewModel.MyListItems.Count == 0)
            {
                _statusTextView!.Text = _emptyListStatus;

                _statusTextView!.Visibility = ViewStates.Visible;
                _listView!.Visibility = ViewStates.Invisible;
            }

            _myListArrayAdapter?.NotifyDataSetChanged();
        }

        void _myListViewModel_MyListCleared(object? sender, EventArgs e)
        {
            //
            // Updating the list
            //
            if (_myListView != null)
            {
                // A cleared list is known to be empty, so it counts as retrieved and RefreshView
                // will not fetch again.
                _myListRetrieved = true;

                _statusTextView!.Text = _emptyListStatus;

                _statusTextView!.Visibility = ViewStates.Visible;
                _listView!.Visibility = ViewStates.Invisible;
                _retryButton!.Visibility = ViewStates.Invisible;
                _progressSpinner!.Visibility = ViewStates.Invisible;
                _myListArrayAdapter!.NotifyDataSetChanged();
            }
        }
        void _myListViewModel_MyListRetrieved(object? sender, EventArgs e)
        {
            //
            // MyList has been retrieved
            //
            _myListRetrieved = true;

            _listView!.Visibility = ViewStates.Visible;

            _statusTextView!.Visibility = ViewStates.Invisible;
            _retryButton!.Visibility = ViewStates.Invisible;
            _progressSpinner!.Visibility = ViewStates.Invisible;

            _myListArrayAdapter!.NotifyDataSetChanged();
        }
        void _myListViewModel_MyListRetrievalFailed(object? sender, EventArgs e)
        {
            // Leaves the list's visibility as it was and shows the connection message with the
            // retry button.
            _myListRetrieved = false;

            _statusTextView!.Text = _unableToConnectStatus;

            _statusTextView!.Visibility = ViewStates.Visible;

            _retryButton!.Visibility = ViewStates.Visible;
            _progressSpinner!.Visibility = ViewStates.Invisible;
        }

        void _myListViewModel_PrintReportSucceeded(object? sender, EventArgs e)
        {
            _progressSpinner!.Visibility = ViewStates.Invisible;
        }
        void _myListViewModel_PrintReportFailed(object? sender, EventArgs e)
        {
            _progressSpinner!.Visibility = ViewStates.Invisible;

            var alert = Snackbar.Make(_containerView!, _reportFailed, _printFailedAlertDuration);
            // Retry calls PrintListReport again, which shows the spinner before asking the view
            // model.
            alert.SetAction(_retryString, v => PrintListReport());
            alert.Show();
        }

        //
        // UI Events
        //

        void _retryButton_Click(object? sender, EventArgs e)
        {
            _statusTextView!.Visibility = ViewStates.Invisible;
            _listView!.Visibility = ViewStates.Invisible;
            _retryButton!.Visibility = ViewStates.Invisible;
            _progressSpinner!.Visibility = ViewStates.Visible;

            _myListViewModel.RetrieveMyList();
        }
        void _listView_ItemClick(object? sender, AdapterView.ItemClickEventArgs e)
        {
            // The click position indexes the view model's list directly, so adapter rows must
            // follow that list's order.
            _selectedItem = _myListViewModel.MyListItems[e.Position];
            ItemClicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
