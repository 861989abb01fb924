/*
 * Shows one product's details in an Android fragment and loads the heavier sections lazily.
 * SetProductID asks the view model for core details. The view model then raises events, and each
 * handler rebuilds part of the view: header, images, properties, schedules, catalog pages or
 * drawings. When the user scrolls to the bottom or taps the load image, ScrollLoadInfo requests
 * whichever of catalog, drawings and schedules has not arrived yet. Four flags track which
 * sections have arrived, and RetrievalFailed uses them to choose between a full-screen retry and a
 * snackbar retry. Swipes on the image flipper and taps on the radio buttons, catalog pages and
 * drawing thumbnails move images or raise the public click events.
 */
namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Graphics;
    using Android.OS;
    using Android.Support.Design.Widget;
    using Android.Support.V4.App;
    using Android.Support.V4.Content;
    using Android.Support.V4.Text;
    using Android.Text;
    using Android.Text.Method;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using Mobile.ViewModels;
    using LormeNix.BuilderProducts.Mobile.Droid.CustomViews;
    using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
    using Java.Lang;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Details fragment for android UI.
    /// </summary>
    public sealed class ProductDetailsFragment : Fragment, View.IOnTouchListener
    {
        /// <summary>
        /// User-facing texts for status lines, snackbars, labels and link captions; the three
        /// file-type captions become the link texts on each drawing card.
        /// </summary>
        private static readonly string _statusNoConnection = "Unable To Connect";
        private static readonly string _reportFailed = "Print report failed";
        private static readonly string _downloadFailed = "Unable to download drawing";
        private static readonly string _scrollLoadFailed = "Unable to load additional info";
        private static readonly string _permissionDeniedMessage = "Download Failed: Give permission to access storage";
        private static readonly string _addedToListMessage = " Added to My List";
        private static readonly string _downloading = "Downloading ";
        private static readonly string _addToList = "Add To List";
        private static readonly string _printReport = "Print Report";
        private static readonly string _retryString = "Retry";
        private static readonly string _openString = "Open";
        private static readonly string _codeReportsString = "Code Reports";
        private static readonly string _groupString = "Group";
        private static readonly string _finishString = "Finish";
        private static readonly string _weightString = "Weight";
        /// <summary>
        /// Composite format string; string.Format puts the view model's Series value in place of
        /// {0}.
        /// </summary>
        private static readonly string _seriesFormat = "Part of the {0} series";
        private static readonly string _dwgDisplay = "DWG";
        private static readonly string _dxfDisplay = "DXF";
        private static readonly string _pdfDisplay = "PDF";
        private static readonly string _download = "Download";
        private static readonly string _dwgMIMEType = "application/dwg";
        private static readonly string _dxfMIMEType = "application/dxf";
        private static readonly string _pdfMIMEType = "application/pdf";
        private static readonly string _pngMIMEType = "image/png";
        private static readonly string _colon = ":";

        /// <summary>
        /// Duration in milliseconds passed to Snackbar.Make for failure and download alerts, so
        /// those stay five seconds instead of one of the named lengths.
        /// </summary>
        private static readonly int _failureAlertDuration = 5000;
        /// <summary>
        /// Horizontal finger travel, in the pixel units returned by MotionEvent.GetX, that a touch
        /// must exceed to count as a swipe rather than a tap.
        /// </summary>
        private static readonly float _imageSwipeTolerance = 125f;

        /// <summary>
        /// These are const rather than static readonly because DownloadFile uses them as switch
        /// case labels, which must be compile-time constants.
        /// </summary>
        private const string _dwgExtention = "dwg";
        private const string _dxfExtention = "dxf";
        private const string _pdfExtention = "pdf";
        private const string _pngExtention = "png";

        /// <summary>
        /// Decoded product images in flipper order; only non-null image byte arrays are decoded, so
        /// positions here match flipper children and radio button ids.
        /// </summary>
        private readonly List<Bitmap> _imagePreviews = new List<Bitmap>();
        /// <summary>
        /// Decoded catalog page bitmaps, indexed the same way as the pageIndex sent with
        /// CatalogPageClicked.
        /// </summary>
        private readonly List<Bitmap> _catalogPages = new List<Bitmap>();
        /// <summary>
        /// Full-size drawing thumbnails on a white background, indexed the same way as the
        /// drawingIndex sent with DrawingThumbnailClicked.
        /// </summary>
        private readonly List<Bitmap> _drawingThumbnails = new List<Bitmap>();
        private readonly ProductDetailsViewModel _productDetailsViewModel;

        private VerticalScrollView _scrollView;
        private View _productDetailsView;
        private View _containerView;
        private ProgressBar _progressBar;
        private TextView _statusTextView;
        private Button _retryButton;
        private LinearLayout _imagesLayout;
        private LinearLayout _detailsLayout;
        private LinearLayout _detailsParentLayout;
        private LinearLayout _productHeader;
        private ImageView _scrollLoadImage;
        private LinearLayout _schedulesLayout;
        private LinearLayout _catalogLayout;
        private LinearLayout _catalogPagesLayout;
        private LinearLayout _drawingsLayout;
        private LinearLayout _drawingsCardsLayout;
        private ViewFlipper _viewFlipper;
        /// <summary>
        /// X position recorded on touch-down; OnTouch compares the lift position with it to measure
        /// a swipe.
        /// </summary>
        private float _viewSwipeStartX;
        /// <summary>
        /// Index of the image reached by the last swipe, kept in the range 0 to image count minus
        /// one by the modulo arithmetic in OnTouch.
        /// </summary>
        private int _selectedImageIndex;
        private RadioGroup _radioGroup;
        private Spinner _speciesSpinner;
        private LinearLayout _schedulesListLayout;
        /// <summary>
        /// Set only by the matching retrieved handlers and cleared by SetProductID; ScrollLoadInfo
        /// skips sections already loaded, and RetrievalFailed uses the details flag to choose how
        /// to report an error.
        /// </summary>
        private bool _detailsRetrieved;
        private bool _schedulesRetrieved;
        private bool _catalogRetrieved;
        private bool _drawingsRetrieved;

        /// <summary>
        /// Raised when a touch on the image flipper ends without passing the swipe tolerance either
        /// way.
        /// </summary>
        public event EventHandler ImageClicked;

        public event EventHandler<int> CatalogPageClicked;

        public event EventHandler<int> DrawingThumbnailClicked;

        /// <summary>
        /// All view-model events are wired here, before any view exists, so the handlers must not
        /// run before OnCreateView has assigned the view fields.
        /// </summary>
        public ProductDetailsFragment(ProductDetailsViewModel productDetailsViewModel)
        {
            _productDetailsViewModel = productDetailsViewModel;
            _productDetailsViewModel.DetailsRetrieved += _productDetailsViewModel_DetailsRetrieved;
            _productDetailsViewModel.SchedulesRetrieved += _productDetailsViewModel_SchedulesRetrieved;
            _productDetailsViewModel.CatalogPagesRetrieved += _productDetailsViewModel_CatalogPagesRetrieved;
            _productDetailsViewModel.RetrievalFailed += _productDetailsViewModel_RetrievalFailed;
            _productDetailsViewModel.PrintReportSucceeded += _productDetailsViewModel_PrintReportSucceeded;
            _productDetailsViewModel.PrintReportFailed += _productDetailsViewModel_PrintReportFailed;
            _productDetailsViewModel.DrawingsRetrieved += _productDetailsViewModel_DrawingsRetrieved;
        }

        /// <summary>
        /// The collections are exposed read-only so subscribers of the click events can look up the
        /// bitmap at the index they receive.
        /// </summary>
        public List<Bitmap> ImagePreviews => _imagePreviews;

        public int SelectedImageIndex => _selectedImageIndex;

        public List<Bitmap> CatalogPages => _catalogPages;

        public List<Bitmap> DrawingThumbnails => _drawingThumbnails;

        /// <summary>
        /// Set a new product ID to view and retrieve new product data.
        /// </summary>
        /// <param name="materialID">Material guid</param>
        public void SetProductID(Guid materialID)
        {
            // Resetting all four flags first makes the next scroll-to-bottom fetch catalog,
            // drawings and schedules again for the new material.
            _detailsRetrieved = false;
            _schedulesRetrieved = false;
            _catalogRetrieved = false;
            _drawingsRetrieved = false;

            // The material must be set before RetrieveDetails so the view model fetches the new
            // product; results come back through DetailsRetrieved or RetrievalFailed.
            _productDetailsViewModel.SetMaterial(materialID);
            _productDetailsViewModel.RetrieveDetails();
        }

        /// <summary>
        /// Add current product to list.
        /// </summary>
        public void AddToMyList()
        {
            _productDetailsViewModel.AddToMyList();
        }

        /// <summary>
        /// Send a print request for this product's details information.
        /// </summary>
        public void PrintDetailsReport()
        {
            // Needs OnCreateView to have run, since _progressBar is assigned there;
            // PrintReportSucceeded or PrintReportFailed hides it again.
            _progressBar.Visibility = ViewStates.Visible;            
            _productDetailsViewModel.PrintDetailsReport();
        }

        /// <inheritdoc cref="Fragment.OnCreate(Bundle)" />
        public override void OnCreate(Bundle savedInstanceState)
        {
            // Does nothing beyond the base call; all view setup happens in OnCreateView.
            base.OnCreate(savedInstanceState);
        }

        /// <inheritdoc cref="Fragment.OnCreateView(LayoutInflater, ViewGroup, Bundle)" />
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout is inflated without attaching it to container, because the fragment
            // manager attaches the returned view itself.
            _productDetailsView = inflater.Inflate(Resource.Layout.FragmentProductDetails, container, false);
            _scrollView = _productDetailsView.FindViewById(Resource.Id.detailsScrollView) as VerticalScrollView;
            _progressBar = _productDetailsView.FindViewById(Resource.Id.DetailsProgressBar) as ProgressBar;
            _statusTextView = _productDetailsView.FindViewById(Resource.Id.detailsStatusTextView) as TextView;
            _retryButton = _productDetailsView.FindViewById(Resource.Id.detailsRetryButton) as Button;
            _scrollLoadImage = _productDetailsView.FindViewById(Resource.Id.scrollLoadImageView) as ImageView;

            // Retry reloads the core details, reaching the bottom of the scroll view loads the
            // remaining sections, and tapping the load image does the same on demand.
            _retryButton.Click += _retryButton_Click;
            _scrollView.ScrollChange += _scrollView_ScrollChange;
            _scrollLoadImage.Click += _scrollLoadImage_Click;

            _imagesLayout = _productDetailsView.FindViewById(Resource.Id.detailImagesLayout) as LinearLayout;
            _productHeader = _productDetailsView.FindViewById(Resource.Id.detailHeaderLayout) as LinearLayout;
            _detailsParentLayout = _productDetailsView.FindViewById(Resource.Id.detailPropertiesParentLayout) as LinearLayout;
            _detailsLayout = _productDetailsView.FindViewById(Resource.Id.detailPropertiesLayout) as LinearLayout;
            _schedulesLayout = _productDetailsView.FindViewById(Resource.Id.detailSchedulesParentLayout) as LinearLayout;
            _catalogLayout = _productDetailsView.FindViewById(Resource.Id.detailCatalogParentLayout) as LinearLayout;
            _catalogPagesLayout = _productDetailsView.FindViewById(Resource.Id.detailCatalogLayout) as LinearLayout;
            _drawingsLayout = _productDetailsView.FindViewById(Resource.Id.detailDrawingsParentLayout) as LinearLayout;
            _drawingsCardsLayout = _productDetailsView.FindViewById(Resource.Id.detailDrawingsLayout) as LinearLayout;

            _speciesSpinner = _productDetailsView.FindViewById(Resource.Id.detailSchedulesSpeciesSpinner) as Spinner;
            // The adapter list and AvailableMaterialSpecies share the same order, so a spinner
            // position maps back to a species by ElementAt in the ItemSelected handler.
            _speciesSpinner.Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, _productDetailsViewModel.AvailableMaterialSpecies.ToList());
            _speciesSpinner.SetSelection(_productDetailsViewModel.AvailableMaterialSpecies.ToList().IndexOf(_productDetailsViewModel.SelectedMaterialSpecies));
            _speciesSpinner.ItemSelected += _speciesSpinner_ItemSelected;

            // Kept as the anchor view for every snackbar this fragment shows.
            _containerView = container;

            // Schedule cards go into this inner layout, so UpdateSchedules can clear and refill it
            // without touching the section's header or species spinner.
            _schedulesListLayout = _schedulesLayout.FindViewById(Resource.Id.detailSchedulesLayout) as LinearLayout;
            return _productDetailsView;
        }

        /// <summary>
        /// Used by the retry button; it hides the error status and shows the progress bar before
        /// asking again.
        /// </summary>
        private void RetrieveDetails()
        {
            _statusTextView.Visibility = ViewStates.Invisible;
            _retryButton.Visibility = ViewStates.Invisible;
            _progressBar.Visibility = ViewStates.Visible;

            _productDetailsViewModel.RetrieveDetails();
        }

        /// <summary>
        /// Rebuilds the whole upper part of the screen, but only while the fragment is visible; if
        /// it is hidden, _detailsRetrieved stays false.
        /// </summary>
        private void _productDetailsViewModel_DetailsRetrieved(object sender, EventArgs e)
        {
            if (IsVisible)
            {
                // Old views from a previous product are removed, and the three lazily loaded
                // sections are hidden until their own data arrives.
                _imagesLayout.RemoveAllViews();
                _detailsLayout.RemoveAllViews();
                _productHeader.RemoveAllViews();
                _catalogPagesLayout.RemoveAllViews();
                _drawingsCardsLayout.RemoveAllViews();
                _schedulesLayout.Visibility = ViewStates.Gone;
                _catalogLayout.Visibility = ViewStates.Gone;
                _drawingsLayout.Visibility = ViewStates.Gone;

                var subGroupTextView = new TextView(Context)
                {
                    Text = _productDetailsViewModel.Subgroup,
                    TextSize = 20f,
                };

                var nameTextView = new TextView(Context)
                {
                    Text = _productDetailsViewModel.Name,
                    TextSize = 35f,
                };
                nameTextView.SetTextColor(Color.Black);
                nameTextView.SetTypeface(null, TypefaceStyle.Bold);
                // A negative top padding pulls the product name up toward the subgroup line above
                // it.
                nameTextView.SetPadding(0, -10, 0, 0);

                var descriptionTextView = new TextView(Context)
                {
                    Text = _productDetailsViewModel.Description,
                    TextSize = 15f,
                };
                
                var seriesTextView = new TextView(Context)
                {
                    Text = string.Format(_seriesFormat, _productDetailsViewModel.Series), 
                    TextSize = 15f,
                };
                seriesTextView.SetTypeface(null, TypefaceStyle.Italic);

                _productHeader.AddView(subGroupTextView);
                _productHeader.AddView(nameTextView);
                _productHeader.AddView(descriptionTextView);
                _productHeader.AddView(seriesTextView);

                var addToListButton = new Button(Context);
                addToListButton.SetText(_addToList, null);
                addToListButton.SetTextSize(ComplexUnitType.Dip, 12f);
                // The object initializer runs after the constructor, so the 100-pixel height is
                // replaced by 40 dip converted to pixels; at a density of 2 that gives 80 pixels.
                var buttonParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 100)
                {
                    Height = (int)(TypedValue.ApplyDimension(ComplexUnitType.Dip, 40f, Resources.DisplayMetrics))
                };


                buttonParams.SetMargins(0, 25, 0, 15);
                addToListButton.SetBackgroundColor(Resources.GetColor(Resource.Color.colorPrimaryDark));
                addToListButton.SetTextColor(Color.White);
                addToListButton.SetAllCaps(false);
                addToListButton.LayoutParameters = buttonParams;
                // Adds the product through the view model and confirms with a long snackbar such
                // as the product name followed by " Added to My List".
                addToListButton.Click += (s, i) =>
                {
                    AddToMyList();
                    Snackbar.Make(_containerView, _productDetailsViewModel.Name + _addedToListMessage, Snackbar.LengthLong).Show();
                };
                _productHeader.AddView(addToListButton);

                // Cleared before decoding so the list matches only the current product's images.
                _imagePreviews.Clear();
                foreach (var imageData in _productDetailsViewModel.ProductImages)
                {

                    if (imageData != null)
                    {
                        _imagePreviews.Add(BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length));
                    }
                }

                // The flipper is created only when at least one image decoded; with none, the
                // images layout stays empty.
                if (_imagePreviews.Any())
                {
                    _viewFlipper = new ViewFlipper(Context);
                    // The flipper is a fixed 800 pixels tall across the full width, and touches on
                    // it go to this fragment's OnTouch.
                    var parms = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 800)
                    {
                        Gravity = GravityFlags.CenterHorizontal
                    };
                    _viewFlipper.LayoutParameters = parms;
                    _viewFlipper.LongClickable = true;
                    _viewFlipper.SetOnTouchListener(this);

                    foreach (var imagePreview in _imagePreviews)
                    {
                        var image = new ImageView(Context);
                        image.SetImageBitmap(imagePreview);
                        _viewFlipper.AddView(image);
                    }

                    _imagesLayout.AddView(_viewFlipper);

                    // Radio buttons appear only with two or more images; OnTouch also swipes only
                    // in that case, so _radioGroup is always set whenever it is used there.
                    if (_imagePreviews.Count > 1)
                    {
                        _radioGroup = new RadioGroup(Context);

                        var radioParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent)
                        {
                            Gravity = GravityFlags.CenterHorizontal
                        };
                        _radioGroup.LayoutParameters = radioParams;
                        _radioGroup.Orientation = Orientation.Horizontal;

                        for (var i = 0; i < _imagePreviews.Count; i++)
                        {
                            // Each button's Id equals its image index, so CheckedRadioButtonId can
                            // be used directly as the flipper's DisplayedChild and as the base for
                            // swipe arithmetic.
                            var radioButton = new RadioButton(Context)
                            {
                                Checked = i == 0,
                                Id = i,
                                ScaleX = 0.5f,
                                ScaleY = 0.5f,
                            };
                            _radioGroup.AddView(radioButton);
                        }

                        // The handler is attached after the first Check, so the initial selection
                        // does not trigger a flipper change.
                        _radioGroup.Check(0);
                        _radioGroup.CheckedChange += RadioGroup_CheckedChange;
                        _imagesLayout.AddView(_radioGroup);
                    }
                }

                var reportButton = new Button(Context);
                reportButton.SetText(_printReport, null);
                reportButton.SetTextSize(ComplexUnitType.Dip, 12f);
                var reportButtonParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, 100)
                {
                    Height = (int)(TypedValue.ApplyDimension(ComplexUnitType.Dip, 40f, Resources.DisplayMetrics))
                };
                reportButtonParams.SetMargins(0, 25, 0, 15);
                reportButton.SetBackgroundColor(Resources.GetColor(Resource.Color.colorPrimaryDark));
                reportButton.SetTextColor(Color.White);
                reportButton.SetAllCaps(false);
                reportButton.LayoutParameters = reportButtonParams;
                // Shows the progress bar and sends the print request; the outcome arrives through
                // the PrintReport events.
                reportButton.Click += (s, i) =>
                {
                    PrintDetailsReport();
                };
                _detailsLayout.AddView(reportButton);

                var certificationLayout = new LinearLayout(Context)
                {
                    Orientation = Orientation.Horizontal
                };
                // The count is taken once so the loop can tell which certification is last; with
                // three certifications the texts read "A, ", "B, " and "C".
                var certificationsCount = _productDetailsViewModel.Certifications.Count();
                for (var i = 0; i < certificationsCount; i++)
                {
                    var certification = _productDetailsViewModel.Certifications.ElementAt(i);
                    var certificationTextView = new TextView(Context);
                    // Each certification becomes an HTML anchor turned into a span;
                    // LinkMovementMethod makes the link respond to taps.
                    certificationTextView.TextFormatted = HtmlStringToSpan($"<a href=\"{certification.URL}\">{certification.Name}</a>"
                        + (i != certificationsCount - 1 ? ", " : ""));
                    certificationTextView.MovementMethod = LinkMovementMethod.Instance;
                    certificationLayout.AddView(certificationTextView);
                }

                // Properties are listed in a fixed order: code reports, group, finish and weight,
                // then every name and value pair the view model supplies.
                _detailsLayout.AddView(DetailLabelTextView(_codeReportsString));
                _detailsLayout.AddView(certificationLayout);
                AddDetailProperty(_groupString, _productDetailsViewModel.Group);
                AddDetailProperty(_finishString, _productDetailsViewModel.Finish);
                AddDetailProperty(_weightString, _productDetailsViewModel.Weight.ToString());
                foreach (var property in _productDetailsViewModel.Properties)
                {
                    AddDetailProperty(property.Name, property.Value);
                }

                // Finishing the details makes the properties section visible and shows the load
                // image that lets the user fetch the remaining sections.
                _detailsParentLayout.Visibility = ViewStates.Visible;
                _progressBar.Visibility = ViewStates.Invisible;
                _detailsRetrieved = true;
                _scrollLoadImage.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Create a text view formatted with an ending colon.
        /// </summary>
        /// <param name="name">Text contained in view</param>
        /// <returns>A TextView</returns>
        private TextView DetailLabelTextView(string name)
        {
            var labelTextViewParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            labelTextViewParams.SetMargins(0, 25, 25, 0);
            var labelTextView = new TextView(Context)
            {
                Text = name + _colon
            };
            labelTextView.LayoutParameters = labelTextViewParams;
            return labelTextView;
        }

        /// <summary>
        /// Create a TextView with <paramref name="name"/>: and <paramref name="value"/> and
        /// add it as a layout to <see cref="_detailsLayout"/>
        /// </summary>
        /// <param name="name">Text to be shown with a colon</param>
        /// <param name="value">Text to be shown with no formatting</param>
        private void AddDetailProperty(string name, string value)
        {
            var labelTextView = DetailLabelTextView(name);
            var valueParmas = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            valueParmas.SetMargins(0, 25, 0, 0);
            var valueTextView = new TextView(Context)
            {
                Text = value
            };
            valueTextView.SetTextColor(Color.Black);
            valueTextView.LayoutParameters = valueParmas;

            var horizontalLayout = new LinearLayout(Context);
            horizontalLayout.Orientation = Orientation.Horizontal;
            horizontalLayout.AddView(labelTextView);
            horizontalLayout.AddView(valueTextView);
            _detailsLayout.AddView(horizontalLayout);
        }

        /// <summary>
        /// Called from ScrollLoadInfo until schedules have arrived once; the answer comes back
        /// through SchedulesRetrieved.
        /// </summary>
        private void RetrieveSchedules()
        {
            _statusTextView.Visibility = ViewStates.Invisible;
            _retryButton.Visibility = ViewStates.Invisible;
            _progressBar.Visibility = ViewStates.Visible;

            _productDetailsViewModel.RetrieveSchedules();
        }

        /// <summary>
        /// The section is shown only when at least one fastener schedule exists, but the flag is
        /// set either way so an empty result is not requested again.
        /// </summary>
        private void _productDetailsViewModel_SchedulesRetrieved(object sender, EventArgs e)
        {
            if (IsVisible)
            {
                if (_productDetailsViewModel.FastenerSchedules.Any())
                {
                    UpdateSchedules();

                    _schedulesLayout.Visibility = ViewStates.Visible;
                }

                _progressBar.Visibility = ViewStates.Invisible;
                // The load image is hidden once any of the three lazily loaded sections arrives.
                _scrollLoadImage.Visibility = ViewStates.Gone;
                _schedulesRetrieved = true;
            }
        }

        /// <summary>
        /// Rebuilds every schedule card from scratch; it is also called when the species selection
        /// changes, so rows always match the current SelectedMaterialSpecies.
        /// </summary>
        private void UpdateSchedules()
        {
            _schedulesListLayout.RemoveAllViews();

            foreach (var schedule in _productDetailsViewModel.FastenerSchedules)
            {
                var inflater = (LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService);
                // The schedules layout is passed only so the inflater can resolve layout
                // parameters; the card is added to _schedulesListLayout afterward.
                var scheduleItemView = inflater.Inflate(Resource.Layout.ListItemScheduleCard, _schedulesLayout, false);
                var scheduleItemParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.MatchParent);
                scheduleItemParams.SetMargins(0, 0, 0, 20);
                scheduleItemView.LayoutParameters = scheduleItemParams;
                (scheduleItemView.FindViewById(Resource.Id.detailSchedulesItemNameTextView) as TextView).Text = schedule.ScheduleName + (!string.IsNullOrEmpty(schedule.ApplicationTypeName)
                    ? " (" + schedule.ApplicationTypeName + ")"
                    : "");
                (scheduleItemView.FindViewById(Resource.Id.detailFastenerDetailsTextView) as TextView).Text = string.Join(",  ", schedule.FastenerDetails
                    .Select(x => string.IsNullOrWhiteSpace(x.ConnectionPosition) ? x.DisplayValue : $"{x.DisplayValue} {x.ConnectionPosition}"));

                var hasLoads = false;
                if (schedule.ScheduleLoads.Any())
                {
                    var loadsLayout = scheduleItemView.FindViewById(Resource.Id.detailScheduleLoadsTableLayout) as TableLayout;
                    var loadHeaders = scheduleItemView.FindViewById(Resource.Id.detailScheduleLoadsHeaders) as TableRow;
                    var index = 0;
                    foreach (var load in schedule.ScheduleLoads)
                    {
                        // A load matches when any space-separated word of its MaterialSpecies
                        // equals the selected species, ignoring case; "DF SP" matches a selection
                        // of "sp", but "DFSP" does not.
                        if (load.MaterialSpecies.Split(' ').Any(x => string.Equals(x, _productDetailsViewModel.SelectedMaterialSpecies,
                            StringComparison.OrdinalIgnoreCase)))
                        {
                            // New rows copy the header row's padding so their columns line up with
                            // the headings.
                            var loadRow = new TableRow(Context);
                            loadRow.SetPadding(loadHeaders.PaddingLeft, loadHeaders.PaddingTop, loadHeaders.PaddingRight, loadHeaders.PaddingBottom);
                            // Index counts only the rows actually shown, so shown rows alternate
                            // tint: the second, fourth and so on get the light blue background.
                            if (index % 2 != 0)
                            {
                                loadRow.SetBackgroundColor(Color.Rgb(232, 241, 252));
                            }

                            loadRow.AddView(ColumnText(load.MaterialSpecies));
                            loadRow.AddView(ColumnText(load.LoadDirectionLabel));
                            // The load duration enum is cast to its byte value and shown as a
                            // percentage, for example 100 becomes "100%".
                            loadRow.AddView(ColumnText(((byte)load.LoadDuration).ToString() + "%"));
                            loadRow.AddView(ColumnText(load.Value.ToString()));
                            loadsLayout.AddView(loadRow);
                            index++;
                            hasLoads = true;
                        }
                    }
                }

                // When no load matches the selected species, or the schedule has no loads at all,
                // the card shows its no-loads message instead of an empty table.
                if (!hasLoads)
                {
                    (scheduleItemView.FindViewById(Resource.Id.detailNoScheduleLoadsTextView) as TextView).Visibility = ViewStates.Visible;
                }
                _schedulesListLayout.AddView(scheduleItemView);
            }
        }

        /// <summary>
        /// Creates a table cell with near-black text for one column of a load row.
        /// </summary>
        private TextView ColumnText(string text)
        {
            var label = new TextView(Context)
            {
                Text = text
            };
            label.SetTextColor(Color.Rgb(10, 10, 10));
            return label;
        }

        /// <summary>
        /// Called from ScrollLoadInfo until the catalog has arrived once; the answer comes back
        /// through CatalogPagesRetrieved.
        /// </summary>
        private void RetrieveCatalog()
        {
            _statusTextView.Visibility = ViewStates.Invisible;
            _retryButton.Visibility = ViewStates.Invisible;
            _progressBar.Visibility = ViewStates.Visible;

            _productDetailsViewModel.RetrieveCatalogPages();
        }

        /// <summary>
        /// Builds one card per catalog page, holding a scaled image and a download link, but only
        /// while the fragment is visible.
        /// </summary>
        private void _productDetailsViewModel_CatalogPagesRetrieved(object sender, EventArgs e)
        {
            if (IsVisible)
            {
                if (_productDetailsViewModel.CatalogPages.Any())
                {
                    // The bitmap list is cleared so index i here matches the page index sent by
                    // CatalogPageClicked.
                    _catalogPages.Clear();
                    for (var i = 0; i < _productDetailsViewModel.CatalogPages.Count(); i++)
                    {
                        var catalogPageItem = _productDetailsViewModel.CatalogPages.ElementAt(i);
                        _catalogPages.Add(BitmapFactory.DecodeByteArray(catalogPageItem.PageData, 0, catalogPageItem.PageData.Length));
                        var catalogPageLayout = new LinearLayout(Context);
                        var catalogPageLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.MatchParent);
                        catalogPageLayoutParams.SetMargins(10, 0, 10, 0);
                        catalogPageLayoutParams.Gravity = GravityFlags.CenterHorizontal;
                        catalogPageLayout.Orientation = Orientation.Vertical;
                        catalogPageLayout.SetPadding(8, 8, 8, 8);
                        catalogPageLayout.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.backgroundSelector);
                        catalogPageLayout.LayoutParameters = catalogPageLayoutParams;

                        // Each page is drawn 300 dip tall, with its width kept in proportion; at a
                        // density of 2 that is 600 pixels, and a 1000 by 1500 page (ratio 1.5)
                        // gets 400 pixels of width.
                        var imageHeight = 300;
                        var imageRatio = (float)_catalogPages[i].Height / (float)_catalogPages[i].Width;
                        var imageHeightInPixels = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, imageHeight, Resources.DisplayMetrics);
                        var imageParams = new LinearLayout.LayoutParams((int)(imageHeightInPixels / imageRatio), imageHeightInPixels);
                        imageParams.Gravity = GravityFlags.CenterHorizontal;
                        var catalogPageImageView = new ImageView(Context);
                        catalogPageImageView.LayoutParameters = imageParams;
                        catalogPageImageView.SetImageBitmap(_catalogPages[i]);
                        // The for-loop variable is shared across iterations, so it is copied to
                        // keep each click handler bound to its own page index.
                        var pageIndex = i;
                        catalogPageImageView.Click += (sender_, args) =>
                        {
                            CatalogPageClicked?.Invoke(this, pageIndex);
                        };
                        catalogPageLayout.AddView(catalogPageImageView);

                        var catalogPageLink = new TextView(Context)
                        {
                            Text = _download,
                        };
                        catalogPageLink.TextAlignment = TextAlignment.Center;
                        catalogPageLink.SetTextColor(Color.Blue);
                        catalogPageLink.Click += (s, args) =>
                        {
                            // catalogPageItem is declared inside the loop body, so each link
                            // downloads the URI of its own page.
                            DownloadFile(catalogPageItem.PageUri.AbsoluteUri);
                        };
                        catalogPageLayout.AddView(catalogPageLink);

                        _catalogPagesLayout.AddView(catalogPageLayout);
                    }

                    // The catalog section is shown only when pages exist; the flag is set even for
                    // an empty result.
                    _catalogLayout.Visibility = ViewStates.Visible;
                }
                _scrollLoadImage.Visibility = ViewStates.Gone;
                // Each retrieved handler hides the progress bar, so the first of the parallel
                // scroll-load responses hides it.
                _progressBar.Visibility = ViewStates.Invisible;
                _catalogRetrieved = true;
            }
        }

        /// <summary>
        /// Called from ScrollLoadInfo until drawings have arrived once; the answer comes back
        /// through DrawingsRetrieved.
        /// </summary>
        private void RetrieveDrawings()
        {
            _statusTextView.Visibility = ViewStates.Invisible;
            _retryButton.Visibility = ViewStates.Invisible;
            _progressBar.Visibility = ViewStates.Visible;

            _productDetailsViewModel.RetrieveDrawings();
        }

        /// <summary>
        /// Builds one card per drawing, with a scaled preview, type, description and three download
        /// links, but only while the fragment is visible.
        /// </summary>
        private void _productDetailsViewModel_DrawingsRetrieved(object sender, EventArgs e)
        {
            if (IsVisible)
            {
                if (_productDetailsViewModel.Drawings.Any())
                {
                    _drawingThumbnails.Clear();
                    for (var i = 0; i < _productDetailsViewModel.Drawings.Count(); i++)
                    {
                        var drawingItem = _productDetailsViewModel.Drawings.ElementAt(i);
                        var drawingParentLayout = new LinearLayout(Context);
                        var drawingParentLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                        drawingParentLayoutParams.SetMargins(10, 0, 10, 0);
                        drawingParentLayout.LayoutParameters = drawingParentLayoutParams;
                        drawingParentLayout.Orientation = Orientation.Vertical;
                        drawingParentLayout.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.backgroundSelector);
                        drawingParentLayout.SetPadding(15, 15, 15, 15);

                        // The decoded thumbnail is painted over a white canvas of the same size
                        // and configuration, so transparent areas show as white in the kept copy.
                        var basePreview = BitmapFactory.DecodeByteArray(drawingItem.ThumbnailData, 0, drawingItem.ThumbnailData.Length);
                        var previewBackground = Bitmap.CreateBitmap(basePreview.Width, basePreview.Height, basePreview.GetConfig());
                        var canvas = new Canvas(previewBackground);
                        canvas.DrawColor(Color.White);
                        canvas.DrawBitmap(basePreview, 0, 0, null);
                        _drawingThumbnails.Add(previewBackground);

                        // The shown preview is drawn 250 dip tall with its width in proportion; at
                        // a density of 2 that is 500 pixels tall, and a 400 by 300 thumbnail
                        // (ratio 0.75) becomes about 666 pixels wide.
                        var imageHeight = 250;
                        var imageRatio = (float)basePreview.Height / (float)basePreview.Width;
                        var imageHeightInPixels = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, imageHeight, Resources.DisplayMetrics);
                        var imageWidthInPixels = (int)(imageHeightInPixels / imageRatio);
                        // This second bitmap is scaled from the original decoded thumbnail, not
                        // the white-backed copy, by drawing its whole area into the target
                        // rectangle.
                        var bitmap = Bitmap.CreateBitmap(imageWidthInPixels, imageHeightInPixels, basePreview.GetConfig());
                        var smallCanvas = new Canvas(bitmap);
                        var src = new Rect(0,0, basePreview.Width, basePreview.Height);
                        var dst = new Rect(0,0, imageWidthInPixels, imageHeightInPixels);
                        smallCanvas.DrawBitmap(basePreview,src, dst,null);

                        var imageParams = new LinearLayout.LayoutParams(imageWidthInPixels, imageHeightInPixels);
                        imageParams.Gravity = GravityFlags.CenterHorizontal;
                        var drawingPreviewImage = new ImageView(Context);
                        drawingPreviewImage.SetScaleType(ImageView.ScaleType.CenterInside);
                        drawingPreviewImage.LayoutParameters = imageParams;
                        drawingPreviewImage.SetImageBitmap(bitmap);
                        drawingParentLayout.AddView(drawingPreviewImage);

                        var drawingTypeLabel = new TextView(Context)
                        {
                            Text = drawingItem.DrawingType.ToString(),
                            TextSize = 20f,
                        };
                        drawingParentLayout.AddView(drawingTypeLabel);

                        var drawingDecriptionLabel = new TextView(Context)
                        {
                            Text = drawingItem.Description,
                        };
                        drawingParentLayout.AddView(drawingDecriptionLabel);

                        var drawingLinkLayout = new LinearLayout(Context);
                        drawingLinkLayout.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent)
                        {
                            Gravity = GravityFlags.CenterHorizontal
                        };

                        // One layout-parameters object, with 40-pixel side margins, is shared by
                        // all three links so they sit spaced on one centred row.
                        var drawingLinkLayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                        drawingLinkLayoutParams.Gravity = GravityFlags.CenterHorizontal;
                        drawingLinkLayoutParams.SetMargins(40, 0, 40, 0);
                        var autoCadFileLink = new TextView(Context)
                        {
                            Text = _dwgDisplay,
                        };
                        autoCadFileLink.LayoutParameters = drawingLinkLayoutParams;
                        autoCadFileLink.SetTextColor(Color.Blue);
                        // Each link downloads the matching file of its own drawing; drawingItem is
                        // declared inside the loop, so every handler captures a separate item.
                        autoCadFileLink.Click += (s, args) =>
                        {
                            DownloadFile(drawingItem.AutoCadUri.AbsoluteUri);
                        };
                        drawingLinkLayout.AddView(autoCadFileLink);

                        var universalFileLink = new TextView(Context)
                        {
                            Text = _dxfDisplay,
                        };
                        universalFileLink.LayoutParameters = drawingLinkLayoutParams;
                        universalFileLink.SetTextColor(Color.Blue);
                        universalFileLink.Click += (s, args) =>
                        {
                            DownloadFile(drawingItem.UniversalCadUri.AbsoluteUri);
                        };
                        drawingLinkLayout.AddView(universalFileLink);

                        var pdfFileLink = new TextView(Context)
                        {
                            Text = _pdfDisplay
                        };
                        pdfFileLink.LayoutParameters = drawingLinkLayoutParams;
                        pdfFileLink.SetTextColor(Color.Blue);
                        pdfFileLink.Click += (s, args) =>
                        {
                            DownloadFile(drawingItem.PdfUri.AbsoluteUri);
                        };
                        drawingLinkLayout.AddView(pdfFileLink);

                        drawingParentLayout.AddView(drawingLinkLayout);

                        // Copied for the same reason as pageIndex, so each thumbnail reports its
                        // own position in _drawingThumbnails.
                        var drawingIndex = i;
                        drawingPreviewImage.Click += (sender_, args) =>
                        {
                            DrawingThumbnailClicked?.Invoke(this, drawingIndex);
                        };

                        _drawingsCardsLayout.AddView(drawingParentLayout);
                    }

                    _drawingsLayout.Visibility = ViewStates.Visible;
                }
                _scrollLoadImage.Visibility = ViewStates.Gone;
                _progressBar.Visibility = ViewStates.Invisible;
                _drawingsRetrieved = true;
            }
        }

        /// <summary>
        /// Any retrieval failure lands here, for core details and for the lazily loaded sections
        /// alike.
        /// </summary>
        private void _productDetailsViewModel_RetrievalFailed(object sender, EventArgs e)
        {
            // Before details have arrived, the screen shows the no-connection status with a retry
            // button; after that, a five-second snackbar offers to retry the scroll load.
            if (!_detailsRetrieved)
            {
                _statusTextView.Text = _statusNoConnection;
                _statusTextView.Visibility = ViewStates.Visible;
                _retryButton.Visibility = ViewStates.Visible;
            }
            else
            {
                var snackBar = Snackbar.Make(_containerView, _scrollLoadFailed, _failureAlertDuration);
                snackBar.SetAction(_retryString, _ =>
                {
                    // Retry re-requests only the sections whose flags are still false.
                    ScrollLoadInfo();
                });
                snackBar.Show();
            }

            _progressBar.Visibility = ViewStates.Invisible;
        }

        private void _productDetailsViewModel_PrintReportSucceeded(object sender, EventArgs e)
        {
            _progressBar.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Hides the progress bar and offers a retry that sends the same print request again.
        /// </summary>
        private void _productDetailsViewModel_PrintReportFailed(object sender, EventArgs e)
        {
            _progressBar.Visibility = ViewStates.Invisible;
            var snackBar = Snackbar.Make(_containerView, _reportFailed, _failureAlertDuration);
            snackBar.SetAction(_retryString, _ =>
            {
                PrintDetailsReport();
            });
            snackBar.Show();
        }

        /// <summary>
        /// Queues a download of url into the public Downloads folder, named after the last path
        /// segment; without storage permission it asks for it and queues nothing.
        /// </summary>
        private void DownloadFile(string url)
        {
            try
            {
                if (ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.WriteExternalStorage) == Permission.Granted)
                {
                    // For a URL ending in /drawings/a.dwg, the file name is "a.dwg" and its
                    // extension "dwg" selects the DWG MIME type; unknown extensions leave the MIME
                    // type unset.
                    var fileName = url.Split('/').Last();
                    var directory = Android.OS.Environment.DirectoryDownloads;
                    var request = new DownloadManager.Request(Android.Net.Uri.Parse(url));
                    request.SetDestinationInExternalPublicDir(directory, fileName);
                    request.SetTitle(fileName);
                    // The system download notification stays visible during the download and after
                    // it completes.
                    request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
                    switch (fileName.Split('.').Last())
                    {
                        case _dwgExtention: request.SetMimeType(_dwgMIMEType);
                            break;
                        case _dxfExtention: request.SetMimeType(_dxfMIMEType);
                            break;
                        case _pdfExtention: request.SetMimeType(_pdfMIMEType);
                            break;
                        case _pngExtention: request.SetMimeType(_pngMIMEType);
                            break;
                        default: break;
                    }
                    var downloadManager = DownloadManager.FromContext(Android.App.Application.Context);
                    downloadManager.Enqueue(request);
                    var snackbar = Snackbar.Make(_containerView, _downloading + fileName, _failureAlertDuration);
                    // The Open action launches the system downloads screen; NewTask is required
                    // because the activity is started from the application context rather than an
                    // activity.
                    snackbar.SetAction(_openString, _ =>
                     {
                         var intent = new Android.Content.Intent(Android.App.DownloadManager.ActionViewDownloads);
                         intent.AddFlags(Android.Content.ActivityFlags.NewTask);
                         Android.App.Application.Context.StartActivity(intent);
                     });
                    snackbar.Show();
                }
                else
                {
                    Snackbar.Make(_containerView, _permissionDeniedMessage, Snackbar.LengthLong).Show();
                    // The request code is 1; this method does not retry on its own after the
                    // permission is granted.
                    ActivityCompat.RequestPermissions(Activity, new string[] { Android.Manifest.Permission.WriteExternalStorage }, 1);
                }
            }
            catch (System.Exception)
            {
                var retryFailedDownload = Snackbar.Make(_containerView, _downloadFailed, _failureAlertDuration);
                retryFailedDownload.SetAction(_retryString, _ =>
                {
                    DownloadFile(url);
                });
                retryFailedDownload.Show();
            }
        }

        /// <summary>
        /// The checked button's Id is its image index, so it can be used directly as the flipper
        /// child to display.
        /// </summary>
        private void RadioGroup_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            _viewFlipper.DisplayedChild = _radioGroup.CheckedRadioButtonId;
        }

        /// <summary>
        /// Handles touches on the image flipper: a horizontal movement beyond the tolerance counts
        /// as a swipe, and anything shorter counts as a tap.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            // Masking strips the pointer index bits, so multi-touch action codes compare equal to
            // the plain action values.
            var motionEventAction = e.Action & MotionEventActions.Mask;

            switch (motionEventAction)
            {
                case MotionEventActions.Down:
                    {
                        _viewSwipeStartX = e.GetX();
                        break;
                    }
                case MotionEventActions.Up:
                case MotionEventActions.PointerUp:
                    {
                        var viewSwipeAmount = e.GetX() - _viewSwipeStartX;

                        // A rightward swipe moves to the previous image and a leftward one to the
                        // next, each with its matching slide animation.
                        if (viewSwipeAmount > _imageSwipeTolerance)
                        {
                            if (_imagePreviews.Count > 1)
                            {
                                _viewFlipper.SetInAnimation(Context, Resource.Animation.slide_in_left);
                                _viewFlipper.SetOutAnimation(Context, Resource.Animation.slide_out_right);
                                // Adding the count before the final modulo keeps the result
                                // non-negative: with 3 images and image 0 checked, ((0 - 1) % 3 +
                                // 3) % 3 gives 2, wrapping to the last image.
                                _selectedImageIndex = (((_radioGroup.CheckedRadioButtonId - 1) % _imagePreviews.Count) + _imagePreviews.Count) % _imagePreviews.Count;
                                // Checking the button raises CheckedChange, and that handler
                                // actually switches the flipper child.
                                _radioGroup.Check(_selectedImageIndex);
                            }
                        }
                        else if (viewSwipeAmount < -_imageSwipeTolerance)
                        {
                            if (_imagePreviews.Count > 1)
                            {
                                _viewFlipper.SetInAnimation(Context, Resource.Animation.slide_in_right);
                                _viewFlipper.SetOutAnimation(Context, Resource.Animation.slide_out_left);
                                // Moving forward wraps too: with 3 images and image 2 checked, ((2
                                // + 1) % 3 + 3) % 3 gives 0.
                                _selectedImageIndex = (((_radioGroup.CheckedRadioButtonId + 1) % _imagePreviews.Count) + _imagePreviews.Count) % _imagePreviews.Count;
                                _radioGroup.Check(_selectedImageIndex);
                            }
                        }
                        else
                        {
                            // A short movement counts as a tap and is reported even when only one
                            // image exists.
                            ImageClicked?.Invoke(this, EventArgs.Empty);
                        }
                   
                        break;
                    }
            }

            // Returning true consumes every touch event, so this listener receives the full
            // down-to-up sequence.
            return true;
        }

        private ISpanned HtmlStringToSpan(string html)
        {
            // Legacy mode parses the HTML the way the older Html.fromHtml call did, which is all
            // the certification anchors need.
            return HtmlCompat.FromHtml(html, HtmlCompat.FromHtmlModeLegacy);
        }

        private void _speciesSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The spinner position indexes the same species order used to fill its adapter; the
            // schedules are then rebuilt to show loads for the new species.
            _productDetailsViewModel.SelectedMaterialSpecies = _productDetailsViewModel.AvailableMaterialSpecies.ElementAt(e.Position);
            UpdateSchedules();
        }

        private void _retryButton_Click(object sender, EventArgs e) => RetrieveDetails();

        /// <summary>
        /// CanScrollVertically(1) returns false once the view cannot scroll further down, so
        /// reaching the bottom starts the scroll load.
        /// </summary>
        private void _scrollView_ScrollChange(object sender, EventArgs e)
        {
            if (!_scrollView.CanScrollVertically(1))
            {
                ScrollLoadInfo();
            }
        }

        private void _scrollLoadImage_Click(object sender, EventArgs e) => ScrollLoadInfo();

        /// <summary>
        /// Requests catalog, drawings and schedules in that order, skipping any section whose flag
        /// is already set; all pending requests can be in flight at the same time.
        /// </summary>
        private void ScrollLoadInfo()
        {
            if (!_catalogRetrieved)
            {
                RetrieveCatalog();
            }

            if (!_drawingsRetrieved)
            {
                RetrieveDrawings();
            }

            if (!_schedulesRetrieved)
            {
                RetrieveSchedules();
            }
        }
    }
}
