/*
 * Builds an About screen and the handlers behind its buttons. OnCreateView inflates the layout,
 * fills in the version label and reads the license asset into _licenseText. It sets the region
 * label from UserDataManager and attaches click handlers that open dialogs or start intents. A
 * region change is written to UserDataManager and shown on the label only after the user confirms
 * it in a second dialog.
 */
using System;
using System.IO;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using LormeNix.BuilderProducts.Mobile.Business;
using GeneralProperties = LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
	public sealed class AboutFragment: Fragment
	{
		//MARK: - Constructors

		public AboutFragment(UserDataManager userDataManager)
		{
			// Kept to read the current design region and to write the new one when a change is
			// confirmed.
			_userDataManager = userDataManager;
		}

		//MARK: - Public Methods

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// attachToRoot is false because the fragment framework adds the returned view to the
			// container itself.
			_aboutView = inflater.Inflate(Resource.Layout.AboutFragment, container, false);

			// Set the version number.
			var versionText = _aboutView.FindViewById(Resource.Id.versionText) as TextView;
			// The label reads as the app title, a space, then "v" and the version string.
			versionText.Text = string.Format("{0} v{1}", Resources.GetString(Resource.String.AppTitle), Resources.GetString(Resource.String.AppVersion));

			// License.
			_regionTitle = _aboutView.FindViewById(Resource.Id.regionTitle) as TextView;
			_licenseButton = _aboutView.FindViewById(Resource.Id.licenseButton) as Button;
			_licenseButton.Click += _licenseButton_Click;
			// The asset is read in full each time the view is created, and the using block
			// disposes the reader.
			using (var inputStream = new StreamReader(Context.Assets.Open(_licenseAsset)))
			{
				_licenseText = inputStream.ReadToEnd();
			}

			// Design Region button.
			if (_userDataManager.DesignRegion == GeneralProperties.DesignRegion.US)
			{
				// A region that is neither US nor Canada leaves the label with whatever text the
				// layout gives it.
				_regionTitle.Text = _usRegionTitle;
			}
			else if (_userDataManager.DesignRegion == GeneralProperties.DesignRegion.Canada)
			{
				_regionTitle.Text = _canadaRegionTitle;
			}
			_designRegionButton = _aboutView.FindViewById(Resource.Id.designRegionButton) as Button;
			_designRegionButton.Click += _designRegionButton_Click;

			// Contact.
			_emailText = _aboutView.FindViewById(Resource.Id.emailText) as TextView;
			_websiteText = _aboutView.FindViewById(Resource.Id.websiteText) as TextView;

			// Rate & suggestions.
			_rateButton = _aboutView.FindViewById(Resource.Id.rateButton) as Button;
			_rateButton.Click += _rateButton_Click;
			_suggestionsButton = _aboutView.FindViewById(Resource.Id.suggestionsButton) as Button;
			_suggestionsButton.Click += _suggestionsButton_Click;

			return _aboutView;
		}

		//MARK: - Private Methods

		private void _licenseButton_Click(object sender, EventArgs e)
		{
			// Build the alert with the following parameters.
			var alert = new AlertDialog.Builder(Context);
			alert.SetTitle(_licenseTitle);
			alert.SetMessage(_licenseText);
			// The handler is empty because the positive button closes the dialog on its own.
			alert.SetPositiveButton(_licenseClose, (a, b) => { });

			// Create and show the alert dialog.
			var dialog = alert.Create();
			dialog.Show();

			// Center the close button at the bottom.
			var closeButton = dialog.GetButton((int)DialogButtonType.Positive);
			// GetButton returns the button only after the dialog is shown, so this must follow
			// Show. A MatchParent width stretches the button across the bottom bar.
			var layoutParams = closeButton.LayoutParameters as LinearLayout.LayoutParams;
			layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
			closeButton.LayoutParameters = layoutParams;
		}

		private void _designRegionButton_Click(object sender, EventArgs e)
		{
			// Build the alert with the following parameters.
			var alert = new AlertDialog.Builder(Context);
			alert.SetTitle(_selectRegionTitle);
			// args.Which is the index into _regionItems, so 0 is US and 1 is Canada.
			alert.SetItems(_regionItems, (object obj, DialogClickEventArgs args) =>
			{
				// The confirmation opens only when the picked region differs from the current one.
				// Picking the current region just closes the list.
				if ((args.Which == 0 && _userDataManager.DesignRegion != GeneralProperties.DesignRegion.US) || (args.Which == 1 && _userDataManager.DesignRegion != GeneralProperties.DesignRegion.Canada))
				{
					var confirmAlert = new AlertDialog.Builder(Context);
					confirmAlert.SetTitle(_confirmDesignRegionTitle);
					confirmAlert.SetMessage(_confirmDesignRegionContent);
					confirmAlert.SetPositiveButton(_confirmYes, (a, b) =>
					{
						// The lambda captures args, so the choice made in the list decides which
						// region is saved.
						if (args.Which == 0)
						{
							_userDataManager.DesignRegion = GeneralProperties.DesignRegion.US;
							_regionTitle.Text = _usRegionTitle;
						}
						else
						{
							_userDataManager.DesignRegion = GeneralProperties.DesignRegion.Canada;
							_regionTitle.Text = _canadaRegionTitle;
						}
					});
					confirmAlert.SetNegativeButton(_confirmNo, (a, b) => { });
					confirmAlert.Show();
				}
			});

			// Create and show the alert dialog.
			var dialog = alert.Create();
			dialog.Show();
		}

		private void _rateButton_Click(object sender, EventArgs e)
		{
			// Open the store to rate this app.
			var intent = new Intent(Intent.ActionView, _storeUri);
			// ACTION_VIEW with the store URI lets the system pick a browser or store app.
			StartActivity(intent);
		}

		private void _suggestionsButton_Click(object sender, EventArgs e)
		{
			// Open an email client.
			var intent = new Intent(Intent.ActionSendto, _suggestionsUri);
			intent.PutExtra(Intent.ExtraSubject, _suggestionsSubject);
			try
			{
				StartActivity(Intent.CreateChooser(intent, _suggestionsChooserTitle));
			}
			catch (ActivityNotFoundException)
			{
				// If no activity can take the intent, StartActivity throws and the user sees a
				// short toast.
				Toast.MakeText(Activity, _emailError, ToastLength.Short).Show();
			}
		}

		//MARK: - Static Variables

		static readonly string _selectRegionTitle = "Select Region";

		/// <summary>
		/// This order must match the Which checks in _designRegionButton_Click.
		/// </summary>
		static readonly string[] _regionItems = { "US", "Canada" };

		static readonly string _usRegionTitle = "Region (US)";

		static readonly string _canadaRegionTitle = "Region (Canada)";

		static readonly string _confirmDesignRegionTitle = "Update Region";

		static readonly string _confirmDesignRegionContent = "Changing region will clear your list and re-run your current search. Are you sure you want to change region?";

		static readonly string _confirmYes = "Yes";

		static readonly string _confirmNo = "No";

		static readonly Android.Net.Uri _storeUri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.LormeNix.USPCatalog");

		static readonly string _licenseAsset = "license.txt";

		static readonly string _licenseTitle = "End User License Agreement";

		static readonly string _licenseClose = "OK";

		/// <summary>
		/// FromParts is given no fragment, so the URI holds only the mailto scheme and the address.
		/// </summary>
		static readonly Android.Net.Uri _suggestionsUri = Android.Net.Uri.FromParts("mailto", "feedback@vendor.example", null);

		static readonly string _suggestionsSubject = "Builder Products Mobile App Feedback";

		static readonly string _suggestionsChooserTitle = "Send Suggestions...";

		static readonly string _emailError = "There is no email client installed.";

		//MARK: - Private Variables

		private readonly UserDataManager _userDataManager;

		private View _aboutView;

		private TextView _regionTitle;

		private Button _licenseButton;

		private Button _designRegionButton;

		private TextView _emailText;

		private TextView _websiteText;

		private Button _rateButton;

		private Button _suggestionsButton;

		/// <summary>
		/// Set in OnCreateView and shown as the message of the license dialog.
		/// </summary>
		private string _licenseText;
	}
}
