/*
 * Edits search refinement options through spinners. Each spinner is tied to an options list and a
 * selected index on a ProductSearchInputItem that wraps the search request. SetSearchInput must
 * run before the view is created, because OnCreateView fills every spinner from that item.
 * ProductSearchInput then returns the edited request. Each selection writes its position straight
 * into the item, and changing the group shows or hides the subgroup spinner.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;

namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
    public sealed class SearchRefinementFragment : Fragment
    {
        #region Member variables
        /// <summary>
        /// Null until SetSearchInput runs, and every handler and property dereferences it.
        /// </summary>
        private ProductSearchInputItem _searchInputItem;

        private View _refinementView;
        private Spinner _searchBySpinner;
        private Spinner _sortBySpinner;
        private Spinner _finishSpinner;
        private Spinner _groupSpinner;
        private TextView _subtypeTextView;
        private Spinner _subgroupSpinner;
        #endregion

        #region Public properties
        public ProductSearchRequestDTO ProductSearchInput
        {
            // Reflects all spinner selections made so far, since handlers write into the same
            // item.
            get { return _searchInputItem.ProductSearchInput; }
        }

        public void SetSearchInput(ProductSearchRequestDTO searchInputDTO)
        {
            // Spinners already on screen keep the previous item's options until SetupAdapters runs
            // again.
            _searchInputItem = new ProductSearchInputItem(searchInputDTO);
        }

        /// <summary>
        /// Needs both SetSearchInput and OnCreateView to have run, because SetupAdapters uses the
        /// spinner fields.
        /// </summary>
        public void Reset()
        {
            _searchInputItem.Reset();
            SetupAdapters();
        }
        #endregion

        #region Overrides
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _refinementView = inflater.Inflate(Resource.Layout.fragment_search_refinement, container, false);

            _searchBySpinner = _refinementView.FindViewById(Resource.Id.searchBySpinner) as Spinner;
            _sortBySpinner = _refinementView.FindViewById(Resource.Id.sortBySpinner) as Spinner;
            _finishSpinner = _refinementView.FindViewById(Resource.Id.finishSpinner) as Spinner;
            _groupSpinner = _refinementView.FindViewById(Resource.Id.groupSpinner) as Spinner;
            _subtypeTextView = _refinementView.FindViewById(Resource.Id.subtypeTextView) as TextView;
            _subgroupSpinner = _refinementView.FindViewById(Resource.Id.subgroupSpinner) as Spinner;

            // Handlers are attached before SetupAdapters, so selections applied while filling the
            // spinners are written back into the item too.
            _searchBySpinner.ItemSelected += _searchBySpinner_ItemSelected;
            _sortBySpinner.ItemSelected += _sortBySpinner_ItemSelected;
            _finishSpinner.ItemSelected += _finishSpinner_ItemSelected;
            _groupSpinner.ItemSelected += _groupSpinner_ItemSelected;
            _subgroupSpinner.ItemSelected += _subgroupSpinner_ItemSelected;

            SetupAdapters();

            return _refinementView;
        }        
        #endregion

        #region Private methods
        private void SetupAdapters()
        {
            // Each adapter gets a snapshot list, so later changes to the options in the item
            // appear only after SetupAdapters runs again.
            _searchBySpinner.Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, _searchInputItem.SearchByOptions.ToList());
            SetSpinnerSelection(_searchBySpinner, _searchInputItem.SelectedSearchByOption);

            _sortBySpinner.Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, _searchInputItem.SortByOptions.ToList());
            SetSpinnerSelection(_sortBySpinner, _searchInputItem.SelectedSortByOption);

            _finishSpinner.Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, _searchInputItem.FinishOptions.ToList());
            SetSpinnerSelection(_finishSpinner, _searchInputItem.SelectedFinishOption);

            _groupSpinner.Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, _searchInputItem.ConnectorGroupOptions.ToList());
            SetSpinnerSelection(_groupSpinner, _searchInputItem.SelectedConnectorGroupOption);

            // Runs last so subgroup visibility matches the group selection just restored.
            SetupSubtypeOptions();
        }

        private void _searchBySpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            _searchInputItem.SelectedSearchByOption = e.Position;
        }

        private void _sortBySpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            _searchInputItem.SelectedSortByOption = e.Position;
        }

        private void _finishSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            _searchInputItem.SelectedFinishOption = e.Position;
        }

        private void _groupSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            _searchInputItem.SelectedConnectorGroupOption = e.Position;
            SetupSubtypeOptions();
        }

        private void SetupSubtypeOptions()
        {
            // For example, group index 2 shows the label and subgroup spinner and rebuilds the
            // subgroup options, while index 0 hides both.
            if (_searchInputItem.SelectedConnectorGroupOption != 0) //Group indeed is a connector
            {
                _subtypeTextView.Visibility = ViewStates.Visible;
                _subgroupSpinner.Visibility = ViewStates.Visible;

                // Rebuilt on every group change, so the options are reread from the item each
                // time.
                _subgroupSpinner.Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, _searchInputItem.ConnectorSubgroupOptions.ToList());
                SetSpinnerSelection(_subgroupSpinner, _searchInputItem.SelectedConnectorSubgroupOption);
            }
            else
            {
                // Gone removes the views from layout. The stored subgroup selection is left
                // unchanged.
                _subtypeTextView.Visibility = ViewStates.Gone;
                _subgroupSpinner.Visibility = ViewStates.Gone;
            }
        }

        private void _subgroupSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            _searchInputItem.SelectedConnectorSubgroupOption = e.Position;               
        }

        private void SetSpinnerSelection(Spinner spinner, int selection)
        {
            // Posting defers the selection until after the current UI pass, once the adapter just
            // set is in place. The index must lie within that adapter's range.
            spinner.Post(() => { spinner.SetSelection(selection); });
        }
        #endregion
    }
}
