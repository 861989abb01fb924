/*
 * Binds the view model's ConversionSearchResults to rows that pair a product name with a reference
 * name, each falling back to "No Conversion" when null. Rows whose ProductId has a value work like
 * product rows. A button adds the product to My List or removes it through UserDataManager, the
 * button's look follows that manager's add, remove and clear events, and the row can be selected
 * and highlighted. Rows without a ProductId hide the button and thumbnail and subscribe to
 * nothing. Subscriptions are tracked per position and undone when that position is built again.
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
    public sealed class ProductConversionArrayAdapter : BaseAdapter
    {
        /// <summary>
        /// Fallback text used for a null name and for a null reference name alike.
        /// </summary>
        private static readonly string _noProduct = "No Conversion";

        // Internal
        private readonly Context _context;
        private readonly ProductConversionViewModel _conversionViewModel;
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
        /// Raised with the row's name right after a product is added; confirmed removals do not
        /// raise it.
        /// </summary>
        public event EventHandler<string> ProductAddedToList;

        public ProductConversionArrayAdapter(Context context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _itemSelections = new Dictionary<Guid, bool>();
        }

        public ProductConversionArrayAdapter(Context context, ProductConversionViewModel conversionViewModel, UserDataManager userDataManager)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            // Each dependency is checked here, so a null one fails at construction with its
            // parameter name rather than during drawing.
            _conversionViewModel = conversionViewModel ?? throw new ArgumentNullException(nameof(conversionViewModel));
            _userDataManager = userDataManager ?? throw new ArgumentNullException(nameof(userDataManager));
            _itemSelections = new Dictionary<Guid, bool>();
        }

        public override int Count => _conversionViewModel.ConversionSearchResults.Count;

        /// <summary>
        /// Holds only IDs with a true flag; rows without a ProductId never enter the map.
        /// </summary>
        public IEnumerable<Guid> SelectedItemIDs => _itemSelections.Where(x => x.Value).Select(x => x.Key);

        public override Java.Lang.Object GetItem(int position) => position;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = _conversionViewModel.ConversionSearchResults[position];

            LayoutInflater inflater = (LayoutInflater)_context.GetSystemService(Context.LayoutInflaterService);
            View rootView = inflater.Inflate(Resource.Layout.layout_pb_conversion_result_entry, parent, false);
            var thumbnailImageView = rootView.FindViewById<ImageView>(Resource.Id.ListEntryImageView);
            var nameTextView = rootView.FindViewById<TextView>(Resource.Id.ListEntryNameText);
            var referenceTextView = rootView.FindViewById<TextView>(Resource.Id.ConversionReferenceText);
            var projectButton = rootView.FindViewById<Button>(Resource.Id.ProjectButton);

            nameTextView.Text = item.Name ?? _noProduct;
            referenceTextView.Text = item.ReferenceName ?? _noProduct;

            // Old handlers for this position are removed before the ProductId check, so a position
            // rebuilt for an entry without a product drops its previous subscriptions and gains
            // none.
            if(_rowHandlerRemovals.Remove(position, out Action removeRowHandlers))
            {
                removeRowHandlers();
            }

            if(item.ProductId.HasValue)
            {
                // Comparing a Guid with the nullable ProductId uses lifted equality, which holds
                // only when ProductId has a value equal to the MaterialID.
                if(_userDataManager.MyList.Any(x => x.MaterialID == item.ProductId))
                {
                    projectButton.Background = _context.GetDrawable(Resource.Drawable.project_button_on);
                }
                else
                {
                    projectButton.Background = _context.GetDrawable(Resource.Drawable.project_button_off);
                }

                // Adding happens at once and removing waits for Yes; the button's look changes
                // only through the event handlers below.
                projectButton.Click += delegate
                {
                    if(_userDataManager.MyList.Any(x => x.MaterialID == item.ProductId))
                    {
                        var builder = new AlertDialog.Builder(_context);
                        builder.SetTitle("Remove From My List");
                        builder.SetMessage("Are you sure you want to remove the product from your list?");
                    
                        builder.SetNegativeButton("No", delegate
                        {
                        });

                        builder.SetPositiveButton("Yes", delegate
                        {
                            _userDataManager.RemoveMaterialFromMyList(item.ProductId.Value);
                        });

                        builder.Show();
                    }
                    else
                    {
                        _userDataManager.AddMaterialToMyList(item.ProductId.Value);
                        this.ProductAddedToList?.Invoke(this, item.Name);
                    }
                };

                // These handlers compare each event's ID with this row's ProductId; the clear
                // handler resets the button whatever was cleared.
                EventHandler<MyListEntryEventArgs> materialAdded =
                    (sender, e) =>
                    {
                        if(e.MaterialID == item.ProductId)
                        {
                            projectButton.Background = _context.GetDrawable(Resource.Drawable.project_button_on);
                        }
                    };
                _userDataManager.MaterialAddedToMyList += materialAdded;

                EventHandler<MyListEntryEventArgs> materialRemoved =
                    (sender, e) =>
                    {
                        if(e.MaterialID == item.ProductId)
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

                // Kept so the next build of this position unsubscribes exactly these three
                // handlers; for example, a second build of position 0 first runs this action, then
                // stores a new one.
                _rowHandlerRemovals[position] = () =>
                {
                    _userDataManager.MaterialAddedToMyList -= materialAdded;
                    _userDataManager.MaterialRemovedFromMyList -= materialRemoved;
                    _userDataManager.MyListCleared -= myListCleared;
                };

                // Thumbnails are decoded only for product rows; a row without a product hides the
                // image view instead.
                if(item.ThumbnailData != null)
                {
                    thumbnailImageView.SetImageBitmap(BitmapFactory.DecodeByteArray(item.ThumbnailData, 0, item.ThumbnailData.Length));
                }

                // If this row has been selected, set its background to blue
                if(_itemSelections.ContainsKey(item.ProductId.Value))
                {
                    if(_itemSelections[item.ProductId.Value])
                    {
                        rootView.SetBackgroundColor(Color.Rgb(196, 222, 255));
                    }
                }
            }
            else
            {
                // Invisible rather than Gone keeps the hidden views' space in the layout; the name
                // also drops to a normal typeface.
                nameTextView.SetTypeface(null, TypefaceStyle.Normal);
                projectButton.Visibility = ViewStates.Invisible;
                thumbnailImageView.Visibility = ViewStates.Invisible;
            }

            return rootView;
        }

        public void TogglePositionSelection(int position)
        {
            // Out-of-range positions are ignored; in range, only rows with a ProductId change
            // selection, though every in-range call redraws.
            if(position > -1 && position < _conversionViewModel.ConversionSearchResults.Count())
            {
                var item = _conversionViewModel.ConversionSearchResults[position];
                
                if(item.ProductId.HasValue)
                {
                    if(_itemSelections.ContainsKey(item.ProductId.Value))
                    {
                        // The first toggle of an ID stores true and later toggles flip it;
                        // selection is per product, so two rows with the same ProductId highlight
                        // together.
                        _itemSelections[item.ProductId.Value] = !_itemSelections[item.ProductId.Value];
                    }
                    else
                    {
                        _itemSelections[item.ProductId.Value] = true;
                    }
                }

                NotifyDataSetChanged();
            }
        }

        public void ClearSelections()
        {
            // Empties the map and redraws, so every highlight disappears.
            _itemSelections.Clear();
            NotifyDataSetChanged();
        }
    }
}
