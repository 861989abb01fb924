/*
 * Binds the view model's AllSearchResults to product rows, each showing details, an optional
 * thumbnail and a button that adds the product to My List or removes it through UserDataManager.
 * The button's look is set from My List when the row is built and afterwards follows
 * UserDataManager's add, remove and clear events rather than the click itself. Subscriptions made
 * for a row are recorded per position and undone when that position is built again. Selection
 * works through a map from product ID to a flag, toggled by position and highlighted on redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.ViewModels;

namespace LormeNix.BuilderProducts.Mobile.Droid.Adapters
{
    public sealed class ProductBrowserArrayAdapter : BaseAdapter
    {
        /// <summary>
        /// Placeholder shown after "Reference: " when the reference name is null or empty.
        /// </summary>
        private static readonly string _blank = " - ";

        private readonly Context _context;
        private readonly ProductBrowserViewModel _browserViewModel;
        private readonly UserDataManager _userDataManager;

        /// <summary>
        /// Dictionary telling us which Material Ids are selected, so the View can highlight those rows
        /// without modifying the underlying data source.
        /// </summary>
        private Dictionary<Guid, bool> _itemSelections;

        /// <summary>
        /// Removes the My List handlers of the row last made for each position, so that a row made again leaves none behind.
        /// </summary>
        private readonly Dictionary<int, Action> _rowHandlerRemovals = new Dictionary<int, Action>();

        /// <summary>
        /// Raised with the product name right after a product is added from a row; removals do not
        /// raise it.
        /// </summary>
        public event EventHandler<string> ProductAddedToList;

        public ProductBrowserArrayAdapter(Context context)
        {
            _context = context;
            _itemSelections = new Dictionary<Guid, bool>();
        }

        public ProductBrowserArrayAdapter(Context context, ProductBrowserViewModel browserViewModel, UserDataManager userDataManager)
        {
            _context = context;
            _browserViewModel = browserViewModel;
            _userDataManager = userDataManager;
            _itemSelections = new Dictionary<Guid, bool>();
        }

        /// <summary>
        /// Results are read through LINQ's Count and ElementAt, so the view model only needs to
        /// expose an enumerable sequence.
        /// </summary>
        public override int Count => _browserViewModel.AllSearchResults.Count();

        /// <summary>
        /// Lists only IDs whose flag is true and is evaluated again on each enumeration.
        /// </summary>
        public IEnumerable<Guid> SelectedItemIDs => _itemSelections.Where(x => x.Value).Select(x => x.Key);

        public override Java.Lang.Object GetItem(int position) => position;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = _browserViewModel.AllSearchResults.ElementAt(position);

            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            View rootView = inflater.Inflate(Resource.Layout.layout_pb_search_result_entry, parent, false);
            var thumbnailImageView = rootView.FindViewById<ImageView>(Resource.Id.ListEntryImageView);
            var nameTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryNameText);
            var projectButton = rootView.FindViewById<Button>(Resource.Id.ProjectButton);
            var descriptionTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryDescriptionText);
            var seriesTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntrySeriesText);
            var groupTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryGroupText);
            var subgroupTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntrySubgroupText);
            var referenceTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryReferenceText);

            nameTextView.Text = item.Name;
            descriptionTextView.Text = item.Description;
            seriesTextView.Text = $"Series: {item.Series}";
            groupTextView.Text = $"Group: {item.Group}";
            subgroupTextView.Text = $"Subgroup: {item.Subgroup}";
            // Series, group and subgroup are shown as given even when empty; only the reference
            // gets the placeholder.
            referenceTextView.Text = $"Reference: {(string.IsNullOrEmpty(item.ReferenceName) ? _blank : item.ReferenceName)}";

            if(_userDataManager.MyList.Any(x => x.MaterialID == item.ID))
            {
                projectButton.Background = _context.GetDrawable(Resource.Drawable.project_button_on);
            }
            else
            {
                projectButton.Background = _context.GetDrawable(Resource.Drawable.project_button_off);
            }

            // Adding takes effect at once, while removing waits for Yes in a confirmation dialog;
            // either way the background change arrives through the events subscribed below.
            projectButton.Click += delegate
            {
                if(_userDataManager.MyList.Any(x => x.MaterialID == item.ID))
                {
                    var builder = new AlertDialog.Builder(_context);
                    builder.SetTitle("Remove From My List");
                    builder.SetMessage("Are you sure you want to remove the product from your list?");
                    
                    builder.SetNegativeButton("No", delegate
                    {
                    });

                    builder.SetPositiveButton("Yes", delegate
                    {
                        _userDataManager.RemoveMaterialFromMyList(item.ID);
                    });

                    builder.Show();
                }
                else
                {
                    _userDataManager.AddMaterialToMyList(item.ID);
                    this.ProductAddedToList?.Invoke(this, item.Name);
                }
            };

            // Detaches the handlers of the row previously built for this position before new ones
            // are attached; for example, building position 3 twice leaves one set of three
            // handlers for it, not two.
            if(_rowHandlerRemovals.Remove(position, out Action removeRowHandlers))
            {
                removeRowHandlers();
            }

            // Each handler captures this row's item and button and reacts only to events for its
            // own ID, except the clear handler, which turns the button off for any clear.
            EventHandler<MyListEntryEventArgs> materialAdded =
                (sender, e) =>
                {
                    if(e.MaterialID == item.ID)
                    {
                        projectButton.Background = _context.GetDrawable(Resource.Drawable.project_button_on);
                    }
                };
            _userDataManager.MaterialAddedToMyList += materialAdded;

            EventHandler<MyListEntryEventArgs> materialRemoved =
                (sender, e) =>
                {
                    if(e.MaterialID == item.ID)
                    {
                        projectButton.Background = _context.GetDrawable(Resource.Drawable.project_button_off);
                    }
                };
            _userDataManager.MaterialRemovedFromMyList += materialRemoved;
            
            EventHandler myListCleared =
                delegate
                {
                    projectButton.Background = _context.GetDrawable(Resource.Drawable.project_button_off);
                };
            _userDataManager.MyListCleared += myListCleared;

            // Stored so the next build of this position can undo exactly these three
            // subscriptions.
            _rowHandlerRemovals[position] = () =>
            {
                _userDataManager.MaterialAddedToMyList -= materialAdded;
                _userDataManager.MaterialRemovedFromMyList -= materialRemoved;
                _userDataManager.MyListCleared -= myListCleared;
            };
            
            if(item.ThumbnailData != null)
            {
                thumbnailImageView.SetImageBitmap(BitmapFactory.DecodeByteArray(item.ThumbnailData, 0, item.ThumbnailData.Length));
            }

            // Applies the same light-blue highlight as the other adapters, and only when the ID's
            // flag is true.
            if(_itemSelections.ContainsKey(item.ID) && _itemSelections[item.ID])
            {
                rootView.SetBackgroundColor(Color.Rgb(196, 222, 255));
            }

            return rootView;
        }

        public void TogglePositionSelection(int position)
        {
            // Positions outside the results are ignored with no redraw; otherwise the first toggle
            // of an ID stores true and later toggles flip it.
            if(position > -1 && position < _browserViewModel.AllSearchResults.Count())
            {
                var item = _browserViewModel.AllSearchResults.ElementAt(position);
                
                if(_itemSelections.ContainsKey(item.ID))
                {
                    _itemSelections[item.ID] = !_itemSelections[item.ID];
                }
                else
                {
                    _itemSelections[item.ID] = true;
                }

                NotifyDataSetChanged();
            }
        }

        public void ClearSelections()
        {
            // Removes all flags and redraws so no row stays highlighted.
            _itemSelections.Clear();
            NotifyDataSetChanged();
        }
    }
}
