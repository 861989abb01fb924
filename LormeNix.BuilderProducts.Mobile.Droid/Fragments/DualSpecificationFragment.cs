/*
 * Shows a product and a competitor product side by side, using a view model whose success and
 * failure events the constructor subscribes to. A host calls SetProductID, which starts retrieval.
 * On success the fragment fills in names, image, certification links and the schedule list. On
 * failure it shows a status message and a retry button. Retry hides the content, shows the
 * progress bar and asks again. The species spinner writes its choice back into the view model and
 * redraws the schedule list, whose height is computed from its rows.
 */
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Text;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using LormeNix.BuilderProducts.Mobile.Droid.Adapters;
using LormeNix.BuilderProducts.Mobile.ViewModels;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using System;
using System.Linq;

namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
    public sealed class DualSpecificationFragment : Fragment
    {
        private static readonly string _statusNoConnection = "Unable To Connect";
        /// <summary>
        /// Shown in place of a name when the connector, the competitor connector or its name is
        /// null.
        /// </summary>
        private static readonly string _noProduct = "-";

        private readonly DualSpecificationViewModel _dualSpecificationViewModel;
        private ScheduleComparisonArrayAdapter _scheduleComparisonArrayAdapter;

        private View _dualSpecView;
        private LinearLayout _dualSpecLayout;
        private ImageView _imageView;
        private TextView _nameTextView;
        private TextView _referenceNameTextView;
        private LinearLayout _certLayout;
        private LinearLayout _referenceCertLayout;
        private ListView _schedulesList;
        private ProgressBar _progressBar;
        private TextView _statusTextView;
        private Button _retryButton;
        private Spinner _speciesSpinner;

        private string _productName;
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        private string _referenceProductName;
        public string ReferenceProductName
        {
            get { return _referenceProductName; }
            set { _referenceProductName = value; }
        }

        public DualSpecificationFragment(DualSpecificationViewModel dualSpecificationViewModel)
        {
            // The handlers use view fields that are only assigned in OnCreateView, so retrieval
            // events are expected to arrive after the view has been created.
            _dualSpecificationViewModel = dualSpecificationViewModel ?? throw new ArgumentNullException(nameof(dualSpecificationViewModel));
            _dualSpecificationViewModel.DualSpecRetrieved += _dualSpecificationViewModel_DualSpecRetrieved;
            _dualSpecificationViewModel.RetrievalFailed += _dualSpecificationViewModel_RetrievalFailed;
        }

        public void SetProductID(Guid materialID)
        {
            // The material is set before retrieval starts; the result comes back through the
            // DualSpecRetrieved or RetrievalFailed handler below.
            _dualSpecificationViewModel.SetMaterial(materialID);
            _dualSpecificationViewModel.RetrieveDualSpecification();
        }

        public void AddToMyList()
        {
            _dualSpecificationViewModel.AddToMyList();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _dualSpecView = inflater.Inflate(Resource.Layout.dual_spec_layout, container, false);

            _dualSpecLayout = (LinearLayout)_dualSpecView.FindViewById(Resource.Id.dual_spec_subfragment);
            // The content stays hidden until the success handler runs, and the retry handler hides
            // it again.
            _dualSpecLayout.Visibility = ViewStates.Invisible;

            _schedulesList = (ListView)_dualSpecView.FindViewById(Resource.Id.schedule_comparison_list);
            _imageView = (ImageView)_dualSpecView.FindViewById(Resource.Id.dual_spec_imageview);
            _nameTextView = (TextView)_dualSpecView.FindViewById(Resource.Id.dual_spec_name_textview);
            _referenceNameTextView = (TextView)_dualSpecView.FindViewById(Resource.Id.dual_spec_reference_name_textview);
            _certLayout = (LinearLayout)_dualSpecView.FindViewById(Resource.Id.dual_spec_cert_layout);
            _referenceCertLayout = (LinearLayout)_dualSpecView.FindViewById(Resource.Id.dual_spec_reference_cert_layout);
            // The adapter reads from the view model itself, so changes there only need
            // NotifyDataSetChanged, not a new adapter.
            _scheduleComparisonArrayAdapter = new ScheduleComparisonArrayAdapter(Context, _dualSpecificationViewModel);
            _schedulesList.Adapter = _scheduleComparisonArrayAdapter;
            _progressBar = (ProgressBar)_dualSpecView.FindViewById(Resource.Id.dual_spec_progress_bar);
            _statusTextView = (TextView)_dualSpecView.FindViewById(Resource.Id.dual_spec_status_textview);
            _retryButton = (Button)_dualSpecView.FindViewById(Resource.Id.dual_spec_retry_button);
            _retryButton.Click += _retryButton_Click;

            _speciesSpinner = (Spinner)_dualSpecView.FindViewById(Resource.Id.dual_spec_species_spinner);
            _speciesSpinner.Adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleListItem1, _dualSpecificationViewModel.AvailableMaterialSpecies.ToList());
            // Opens the spinner on the view model's current species by finding its index in the
            // same list the adapter was built from.
            _speciesSpinner.SetSelection(_dualSpecificationViewModel.AvailableMaterialSpecies.ToList().IndexOf(_dualSpecificationViewModel.SelectedMaterialSpecies));
            _speciesSpinner.ItemSelected += _speciesSpinner_ItemSelected;

            return _dualSpecView;
        }

        private void _speciesSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The spinner position indexes the same AvailableMaterialSpecies sequence the adapter
            // was built from, so position 2 picks the third species; both must keep the same
            // order.
            _dualSpecificationViewModel.SelectedMaterialSpecies = _dualSpecificationViewModel.AvailableMaterialSpecies.ElementAt(e.Position);
            _scheduleComparisonArrayAdapter.NotifyDataSetChanged();
            UpdateSchedulesListHeight();
        }

        private void _dualSpecificationViewModel_DualSpecRetrieved(object sender, EventArgs e)
        {
            _dualSpecLayout.Visibility = ViewStates.Visible;
            _progressBar.Visibility = ViewStates.Invisible;

            _nameTextView.Text = _dualSpecificationViewModel.Connector?.Name ?? _noProduct;
            _referenceNameTextView.Text = _dualSpecificationViewModel.CompetitorConnector?.Name ?? _noProduct;

            // When there is no image the ImageView is left as it was, so a bitmap from an earlier
            // retrieval stays on screen.
            if (_dualSpecificationViewModel.ProductImage != null)
            {
                _imageView.SetImageBitmap(BitmapFactory.DecodeByteArray(_dualSpecificationViewModel.ProductImage,
                    0, _dualSpecificationViewModel.ProductImage.Length));
            }

            // Both layouts are cleared first so that a second retrieval, for example after a
            // retry, does not add duplicate links.
            _certLayout.RemoveAllViews();
            _referenceCertLayout.RemoveAllViews();
            var certs = _dualSpecificationViewModel.Connector?.Certifications ?? Enumerable.Empty<CertificationItem>();
            for (int i = 0; i < certs.Count(); i++)
            {
                CertificationItem certificationItem = certs.ElementAt(i);
                var certTextView = new TextView(Context);
                // Each certification gets its own TextView holding an HTML anchor. A comma follows
                // every name except the last, so three certifications A, B, C render as "A, ", "B,
                // " and "C".
                certTextView.TextFormatted = HtmlStringToSpan("<a href=\"" + certificationItem.URL + "\">" + certificationItem.Name + "</a>" + (i != certs.Count() - 1 ? ", " : ""));
                // Without LinkMovementMethod the anchor would show as link text but would not
                // respond to taps.
                certTextView.MovementMethod = LinkMovementMethod.Instance;
                _certLayout.AddView(certTextView);
            }

            // Same construction for the competitor's certifications, with an empty sequence when
            // there is no competitor connector.
            var referenceCerts = _dualSpecificationViewModel.CompetitorConnector?.Certifications ?? Enumerable.Empty<CertificationItem>();
            for (int i = 0; i < referenceCerts.Count(); i++)
            {
                CertificationItem certificationItem = referenceCerts.ElementAt(i);
                var certTextView = new TextView(Context);
                certTextView.TextFormatted = HtmlStringToSpan("<a href=\"" + certificationItem.URL + "\">" + certificationItem.Name + "</a>" + (i != referenceCerts.Count() - 1 ? ", " : ""));
                certTextView.MovementMethod = LinkMovementMethod.Instance;
                _referenceCertLayout.AddView(certTextView);
            }

            _scheduleComparisonArrayAdapter.NotifyDataSetChanged();
            UpdateSchedulesListHeight();
        }

        /// <summary>
        /// Sets the list height to the total height of every row, so all rows fit at once instead
        /// of inside the list's own scroll area.
        /// </summary>
        private void UpdateSchedulesListHeight()
        {
            var listHeight = 0;
            for (int i = 0; i < _scheduleComparisonArrayAdapter.Count; i++)
            {
                // Passing null as the convert view creates a fresh row each time, which is then
                // used only for measuring.
                View item = _scheduleComparisonArrayAdapter.GetView(i, null, _schedulesList);
                // A zero measure spec is UNSPECIFIED, so each row reports its natural height.
                item.Measure(0, 0);
                listHeight += item.MeasuredHeight + _schedulesList.DividerHeight;
            }
            // One extra divider is added on top of the per-row dividers. For example, three rows
            // of 100 px with a 2 px divider give 3 × 102 + 2 = 308.
            _schedulesList.LayoutParameters.Height = listHeight + _schedulesList.DividerHeight;
        }

        /// <summary>
        /// Only the progress bar is hidden. The content keeps whatever visibility it had before.
        /// </summary>
        private void _dualSpecificationViewModel_RetrievalFailed(object sender, EventArgs e)
        {
            _statusTextView.Text = _statusNoConnection;
            _statusTextView.Visibility = ViewStates.Visible;
            _retryButton.Visibility = ViewStates.Visible;
            _progressBar.Visibility = ViewStates.Invisible;
        }

        private void _retryButton_Click(object sender, EventArgs e)
        {
            _dualSpecLayout.Visibility = ViewStates.Invisible;
            _statusTextView.Visibility = ViewStates.Invisible;
            _retryButton.Visibility = ViewStates.Invisible;
            _progressBar.Visibility = ViewStates.Visible;

            _dualSpecificationViewModel.RetrieveDualSpecification();
        }

        private ISpanned HtmlStringToSpan(string html)
        {
            // Legacy mode is used to parse the markup, so the anchors become URL spans that
            // LinkMovementMethod can open.
            return HtmlCompat.FromHtml(html, HtmlCompat.FromHtmlModeLegacy);
        }
    }
}
