/*
 * Binds the entries of MyListViewModel.MyListItems to list rows that show name, description,
 * series, group, subgroup, quantity and an optional thumbnail. Selection is kept apart from the
 * data in a map from material ID to a flag. That map is toggled by position, read back through
 * SelectedItemIDs and used to highlight rows when they are redrawn. Each row's options button
 * opens a menu anchored at the bottom, leading to a quantity editor or a removal confirmation.
 * Both write through UserDataManager and then call NotifyDataSetChanged so the rows are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.Droid.Filters;
using LormeNix.BuilderProducts.Mobile.ViewModels;

namespace LormeNix.BuilderProducts.Mobile.Droid.Adapters
{
    public sealed class MyListArrayAdapter : BaseAdapter
    {
        /// <summary>
        /// Prefixes joined to the entry values in GetView, followed by the button captions of the
        /// quantity dialog.
        /// </summary>
        private static readonly string _seriesText = "Series: ";
        private static readonly string _groupText = "Group: ";
        private static readonly string _subgroupText = "Subgroup: ";
        private static readonly string _quantityText = "Quantity: ";
        private static readonly string _positiveButton = "Set";
        private static readonly string _negativeButton = "Cancel";

        private readonly Context _context;
        private readonly MyListViewModel _myListViewModel;
        private readonly UserDataManager _userDataManager;
        /// <summary>
        /// Keyed by MaterialID rather than position, so a selection follows its material if the
        /// entries move; a key toggled off stays in the map with false instead of being removed.
        /// </summary>
        private Dictionary<Guid, bool> _itemSelections;

        /// <summary>
        /// Yields only keys whose flag is true and is evaluated again on each enumeration; for
        /// example, a material toggled twice holds false and is left out.
        /// </summary>
        public IEnumerable<Guid> SelectedItemIDs => _itemSelections.Where(x => x.Value).Select(x => x.Key);

        public MyListArrayAdapter(Context context)
        {
            _context = context;
            _itemSelections = new Dictionary<Guid, bool>();
        }

        public MyListArrayAdapter(Context context, MyListViewModel myListViewModel, UserDataManager userDataManager)
        {
            _context = context;
            _myListViewModel = myListViewModel;
            _userDataManager = userDataManager;
            _itemSelections = new Dictionary<Guid, bool>();
        }

        /// <summary>
        /// The row count comes straight from the view model's list, so a change there shows up on
        /// the next NotifyDataSetChanged.
        /// </summary>
        public override int Count => _myListViewModel.MyListItems.Count;

        /// <summary>
        /// Returns the position itself, wrapped as a Java object, rather than the entry at it;
        /// GetItemId likewise uses the position as the ID.
        /// </summary>
        public override Java.Lang.Object GetItem(int position) => position;

        public override long GetItemId(int position) => position;

        public void TogglePositionSelection(int position)
        {
            // Positions outside 0 to Count - 1 are ignored and trigger no redraw.
            if(position > -1 && position < _myListViewModel.MyListItems.Count)
            {
                var item = _myListViewModel.MyListItems[position];

                // The first toggle of a material stores true; each later toggle flips the stored
                // flag.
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
            // Every call inflates a fresh row without consulting convertView, so the click handler
            // attached below is bound only to this row and its captured item.
            var item = _myListViewModel.MyListItems[position];

            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            View rootView = inflater.Inflate(Resource.Layout.layout_mylist_entry, parent, false);

            var thumbnailImageView = rootView.FindViewById<ImageView>(Resource.Id.ListEntryImageView);
            var nameTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryNameText);
            var descriptionTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryDescriptionText);
            var seriesTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntrySeriesText);
            var groupTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryGroupText);
            var subgroupTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntrySubgroupText);
            var quantityTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryQuantityText);
            var optionsButton = rootView.FindViewById<ImageButton>(Resource.Id.ListEntryOptionsButton);

            // The tag carries the material ID as text on the button; the click handler itself uses
            // the captured item instead.
            optionsButton.Tag = item.MaterialID.ToString();

            nameTextView.Text = item.Name;
            descriptionTextView.Text = item.Description;
            seriesTextView.Text = _seriesText + item.Series;
            groupTextView.Text = _groupText + item.Group;
            subgroupTextView.Text = _subgroupText + item.Subgroup;
            quantityTextView.Text = _quantityText + item.Quantity.ToString();

            if(item.ThumbnailData != null)
            {
                thumbnailImageView.SetImageBitmap(BitmapFactory.DecodeByteArray(item.ThumbnailData, 0, item.ThumbnailData.Length));
            }

            // Only a stored true highlights the row; a missing key or false leaves the inflated
            // background.
            if(_itemSelections.ContainsKey(item.MaterialID) && _itemSelections[item.MaterialID])
            {
                rootView.SetBackgroundColor(Color.Rgb(196, 222, 255));
            }

            // The menu layout and dialog are created afresh on each click; item and parent are
            // captured so the choices act on this row's material.
            optionsButton.Click += delegate
            {
                var optionsLayout = inflater.Inflate(Resource.Layout.layout_mylist_entry_options, parent, false) as LinearLayout;

                var builder = new AlertDialog.Builder(_context);
                builder.SetView(optionsLayout);

                var dialog = builder.Create();

                optionsLayout.FindViewById<TextView>(Resource.Id.OptionsUpdateQuantityText).Click += delegate
                {
                    dialog.Cancel();
                    UpdateQuantity(item.MaterialID, parent);
                };

                optionsLayout.FindViewById<TextView>(Resource.Id.OptionsRemoveText).Click += delegate
                {
                    dialog.Cancel();
                    RemoveMaterial(item.MaterialID);
                };

                // Cancel listens to Touch, not Click, so any touch event on it, including the
                // first press, closes the menu.
                optionsLayout.FindViewById<TextView>(Resource.Id.OptionsCancelText).Touch += delegate
                {
                    dialog.Cancel();
                };

                // Attributes are read, changed and assigned back so the window applies the bottom
                // gravity; the transparent background lets only the inflated layout's own drawing
                // show.
                var attributes = dialog.Window.Attributes;
                attributes.Gravity = GravityFlags.Bottom;
                dialog.Window.Attributes = attributes;
                dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));

                dialog.Show();
            };

            return rootView;
        }

        public void ClearSelections()
        {
            // Drops every flag, so SelectedItemIDs becomes empty and the redraw clears all
            // highlights.
            _itemSelections.Clear();
            NotifyDataSetChanged();
        }

        private void UpdateQuantity(Guid id, ViewGroup parent)
        {
            // The quantity is read from UserDataManager.MyList, not from the view model; if no
            // entry has the ID, no dialog is shown.
            var item = _userDataManager.MyList.FirstOrDefault(x => x.MaterialID == id);
            if(item != null)
            {
                var quantityLayout = LayoutInflater.From(_context).Inflate(Resource.Layout.listitem_quantity, parent, false);
                var quantityText = quantityLayout.FindViewById<EditText>(Resource.Id.EditTextQuantity);
                // Input passes through a MinMaxInputFilter built with 1 and ListEntryMaxQuantity,
                // and the current quantity is preselected so typing replaces it.
                quantityText.SetFilters(new Android.Text.IInputFilter[] { new MinMaxInputFilter(1, _userDataManager.ListEntryMaxQuantity) });
                quantityText.Text = item.Quantity.ToString();
                quantityText.SelectAll();

                var builder = new AlertDialog.Builder(_context);
                builder.SetView(quantityLayout);

                builder.SetNegativeButton(_negativeButton, delegate
                {
                });

                builder.SetPositiveButton(_positiveButton, delegate
                {
                    int qty;
                    // Text that does not parse, such as an empty field, leaves the quantity
                    // unchanged; the dialog still closes, as it does for any AlertDialog button.
                    if(int.TryParse(quantityText.Text, out qty))
                    {
                        _userDataManager.UpdateMaterialQuantity(item.MaterialID, qty);
                        NotifyDataSetChanged();
                    }
                });

                var dialog = builder.Create();

                // Focus and the visible soft-input mode are set before Show so the keyboard opens
                // together with the dialog.
                quantityText.RequestFocus();
                dialog.Window.SetSoftInputMode(SoftInput.StateVisible);

                dialog.Show();
            }
        }

        private void RemoveMaterial(Guid id)
        {
            var builder = new AlertDialog.Builder(_context);
            builder.SetTitle("Remove From My List");
            builder.SetMessage("Are you sure you want to remove the product from your list?");
            
            builder.SetNegativeButton("No", delegate
            {
            });

            // Removal happens only on Yes; NotifyDataSetChanged then rebuilds the rows from the
            // view model.
            builder.SetPositiveButton("Yes", delegate
            {
                _userDataManager.RemoveMaterialFromMyList(id);

                NotifyDataSetChanged();
            });

            builder.Show();
        }
    }
}
