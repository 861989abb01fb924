/*
 * Composes an email that shares the user's list items. Send checks the comma-separated recipients
 * and hands them, with the subject, message and items, to the view model. The view model reports
 * back through EmailSent or EmailSendFailed, which the constructor subscribes to. Success clears
 * the form and raises Sent. A contact picker appends addresses to the To field, and
 * ConfirmCancelSend asks before clearing the form and raising SendCanceled.
 */
using Android.App;
using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.Mobile.ViewModels;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using Fragment = Android.Support.V4.App.Fragment;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Net;
using Android.Provider;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace LormeNix.BuilderProducts.Mobile.Droid.Fragments
{
    public sealed class ShareListFragment : Fragment
    {
        #region Constants
        private static readonly string _cancelShareTitle = "Cancel Sharing";
        private static readonly string _cancelShareMessage = "Are you sure you want to discard changes and cancel sharing your list?";
        private static readonly string _shareFailedMessage = "Sending share email failed.";
        private static readonly string _invalidRecipients = "Error: invalid recipients.";
        private static readonly string _toRequired = "To field is required.";
        private static readonly string _contactError = "Error opening contact picker.";
        private static readonly string _yesString = "Yes";
        private static readonly string _noString = "No";
        #endregion

        #region Public events
        public event EventHandler Sent;
        public event EventHandler SendCanceled;
        #endregion

        #region Member variables
        private readonly ShareMyListViewModel _shareViewModel;

        private View _shareListView;

        private Button _addContactButton;
        private EditText _toText;
        private EditText _subjectText;
        private EditText _messageText;

        /// <summary>
        /// SetListItems replaces this with the caller's list reference.
        /// </summary>
        private List<MyListItem> _myListItems = new List<MyListItem>();
        #endregion

        #region Constructor
        public ShareListFragment(ShareMyListViewModel shareListViewModel)
        {
            _shareViewModel = shareListViewModel;

            _shareViewModel.EmailSent += _shareViewModel_EmailSent;
            _shareViewModel.EmailSendFailed += _shareViewModel_EmailSendFailed;
        }
        #endregion

        #region Public methods
        public void SetListItems (List<MyListItem> listItems)
        {
            _myListItems = listItems;
        }

        public void Send()
        {
            List<string> invalidEmailAddresses = new List<string>();

            var toCSV = _toText.Text.Split(',').Select(s => s.Trim()).Where(s => !String.IsNullOrEmpty(s)).ToList();

            foreach (var email in toCSV)
            {
                bool isValidEmailFormat = _shareViewModel.IsValidEmail(email);
                if (!isValidEmailFormat)
                {
                    invalidEmailAddresses.Add(email);
                }
            }

            // Invalid addresses are checked before the empty case. So a field of only commas or
            // spaces gets the "required" message, and any failed address blocks sending.
            if (invalidEmailAddresses.Any())
            {
                Toast.MakeText(this.Activity, _invalidRecipients, ToastLength.Short).Show();
            }
            else if (!toCSV.Any())
            {
                Toast.MakeText(this.Activity, _toRequired, ToastLength.Short).Show();
            }
            else
            {
                // The outcome comes back through the view model's events, not a return value.
                _shareViewModel.SendEmail(toCSV, _subjectText.Text, _messageText.Text, _myListItems);
            }
        }

        public void ConfirmCancelSend()
        {
            var builder = new AlertDialog.Builder(Context);

            builder.SetTitle(_cancelShareTitle);
            builder.SetMessage(_cancelShareMessage);

            // No closes the dialog and keeps the typed content.
            builder.SetNegativeButton(_noString, (obj, args) => { });
            builder.SetPositiveButton(_yesString, (obj, args) =>
            { 
                Initialize();
                SendCanceled?.Invoke(this, EventArgs.Empty);
            });

            builder.Show();
        }
        #endregion

        #region Overrides
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _shareListView = inflater.Inflate(Resource.Layout.fragment_list_share, container, false);

            _addContactButton = _shareListView.FindViewById(Resource.Id.addContactButton) as Button;
            _toText = _shareListView.FindViewById(Resource.Id.toText) as EditText;
            _subjectText = _shareListView.FindViewById(Resource.Id.subjectText) as EditText;
            _messageText = _shareListView.FindViewById(Resource.Id.messageText) as EditText;

            // Runs before the BeforeTextChanged handler is attached, so the initial clearing of
            // the To field never triggers it.
            Initialize();

            _addContactButton.Click += _addContactButton_Click;
            _toText.BeforeTextChanged += _toText_BeforeTextChanged;

            return _shareListView;
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // 1000 matches the request code used by the contact button. Cancelled picks and other
            // codes are ignored.
            if (requestCode == 1000 && resultCode == (int)Result.Ok)
            {
                var uri = data.Data;

                ICursor cursor = this.Activity.ApplicationContext.ContentResolver.Query(uri, null, null, null, null);

                cursor.MoveToFirst();

                // Reads the email data column of the first row of the picked entry.
                string email = cursor.GetString(cursor.GetColumnIndex(ContactsContract.CommonDataKinds.Email.InterfaceConsts.Data));
                cursor.Close();

                if (_toText.Text.Trim().Length > 0 && _toText.Text.Trim().Last() != ',')
                {
                    _toText.Text += ", ";
                }

                _toText.Text += email + ", ";
            }
        }
        #endregion

        #region Event handler
        private void _addContactButton_Click(object sender, EventArgs e)
        {
            // Opens a picker over email entries. If no app can handle it, a toast is shown
            // instead.
            var addContactIntent = new Intent(Intent.ActionPick, ContactsContract.CommonDataKinds.Email.ContentUri);

            try
            {
                StartActivityForResult(addContactIntent, 1000);
            }
            catch (ActivityNotFoundException)
            {
                Toast.MakeText(this.Activity, _contactError, ToastLength.Short).Show();
            }
        }

        private void _toText_BeforeTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Applies only to deletions while the text ends with a comma and nothing is selected.
            // Once the last address is selected, the next backspace deletes it normally.
            if (e.BeforeCount > e.AfterCount && _toText.Text.Length > 2 && _toText.Text.Last() == ',' && !_toText.HasSelection)
            {
                string[] parts = _toText.Text.Split(',', StringSplitOptions.RemoveEmptyEntries);

                if (parts.Length > 0)
                {
                    var removeCharsCount = parts.Last().Length + 1;
                    _toText.SetSelection(_toText.Text.Length - removeCharsCount, _toText.Text.Length - 1);
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Shared by view creation, confirmed cancel and successful send. The subject resets to the
        /// view model's default rather than empty.
        /// </summary>
        private void Initialize()
        {
            _toText.Text = String.Empty;
            _subjectText.Text = _shareViewModel.DefaultEmailSubject;
            _messageText.Text = String.Empty;
        }
        #endregion

        #region Event handlers
        private void _shareViewModel_EmailSent(object sender, EventArgs e)
        {
            Initialize();
            Sent?.Invoke(this, EventArgs.Empty);
        }

        private void _shareViewModel_EmailSendFailed(object sender, EventArgs e)
        {
            // The form is left filled, so the user can call Send again without retyping.
            Toast.MakeText(Activity, _shareFailedMessage, ToastLength.Short).Show();
        }
        #endregion
    }
}
