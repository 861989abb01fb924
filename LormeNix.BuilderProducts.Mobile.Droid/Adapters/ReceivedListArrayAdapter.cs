using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.ViewModels;

namespace LormeNix.BuilderProducts.Mobile.Droid.Adapters
{
    /// <summary>
    /// Read-only list of received items: the options button is hidden, there is no My List button,
    /// and rows can only be selected.
    /// </summary>
    public sealed class ReceivedListArrayAdapter : BaseAdapter
    {
        private static readonly string _seriesText = "Series: ";
        private static readonly string _groupText = "Group: ";
        private static readonly string _subgroupText = "Subgroup: ";
        private static readonly string _quantityText = "Quantity: ";

        private readonly Context _context;
        private readonly ReceivedListViewModel _receivedListViewModel;
        private Dictionary<Guid, bool> _itemSelections;

        public IEnumerable<Guid> SelectedItemIDs => _itemSelections.Where(x => x.Value).Select(x => x.Key);

        public ReceivedListArrayAdapter(Context context, ReceivedListViewModel receivedListViewModel, UserDataManager userDataManager)
        {
            _context = context;
            _receivedListViewModel = receivedListViewModel;
            _itemSelections = new Dictionary<Guid, bool>();
        }

        public override int Count => _receivedListViewModel.ListItems.Count;

        public override Java.Lang.Object GetItem(int position) => position;

        public override long GetItemId(int position) => position;

        /// <summary>
        /// Keyed by MaterialID, so items that share a MaterialID toggle together. An out-of-range
        /// position is ignored.
        /// </summary>
        public void TogglePositionSelection(int position)
        {
            if(position > -1 && position < _receivedListViewModel.ListItems.Count)
            {
                var item = _receivedListViewModel.ListItems[position];

                if(_itemSelections.ContainsKey(item.MaterialID))
                {
                    _itemSelections[item.MaterialID] = !_itemSelections[item.MaterialID];
                }
                else
                {
                    _itemSelections[item.MaterialID] = true;
                }

                NotifyDataSetChanged();
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = _receivedListViewModel.ListItems[position];

            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            View rootView = inflater.Inflate(Resource.Layout.layout_mylist_entry, parent, false);

            var thumbnailImageView = rootView.FindViewById<ImageView>(Resource.Id.ListEntryImageView);
            var nameTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryNameText);
            var descriptionTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryDescriptionText);
            var seriesTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntrySeriesText);
            var groupTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryGroupText);
            var subgroupTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntrySubgroupText);
            var quantityTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryQuantityText);

            // Gone also frees the space the options button would take.
            rootView.FindViewById<ImageButton>(Resource.Id.ListEntryOptionsButton).Visibility = ViewStates.Gone;

            nameTextView.Text = item.Name;
            descriptionTextView.Text = item.Description;
            seriesTextView.Text = _seriesText + item.Series;
            groupTextView.Text = _groupText + item.Group;
            subgroupTextView.Text = _subgroupText + item.Subgroup;
            // For example, a quantity of 3 shows as "Quantity: 3".
            quantityTextView.Text = _quantityText + item.Quantity.ToString();

            if(item.ThumbnailData != null)
            {
                thumbnailImageView.SetImageBitmap(BitmapFactory.DecodeByteArray(item.ThumbnailData, 0, item.ThumbnailData.Length));
            }

            // A missing key and a false flag both mean not selected.
            if(_itemSelections.ContainsKey(item.MaterialID) && _itemSelections[item.MaterialID])
            {
                rootView.SetBackgroundColor(Color.Rgb(196, 222, 255));
            }

            return rootView;
        }

        public void ClearSelections()
        {
            _itemSelections.Clear();
            NotifyDataSetChanged();
        }
    }
}
