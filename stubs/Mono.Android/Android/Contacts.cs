// Stand-in for the phone's contacts app: a pick of an e-mail contact for a result shows the device's contacts (Host.Contacts)
// as a list; choosing one answers with Result.Ok and that contact's content URI, cancelling answers Result.Canceled. Its
// content provider gives a cursor over the picked contact's row, with the e-mail address in the column "data1".
using System;
using Android.App;
using Android.Content;
using Android.Database;

namespace Android.Provider
{
    internal static class ContactsApp
    {
        static readonly string _emails = ContactsContract.CommonDataKinds.Email.ContentUri + "/";

        /// <summary>Shows the pick when the intent asks for an e-mail contact; the answer goes to the caller.</summary>
        public static void Pick(Context context, Intent intent, Action<Result, Intent> answer)
        {
            if (intent.Action != Intent.ActionPick || intent.Data?.ToString() != ContactsContract.CommonDataKinds.Email.ContentUri.ToString())
            {
                return;
            }
            var alert = new AlertParams
            {
                Title = "Choose a contact",
                Items = Host.Contacts,
                ItemsHandler = (sender, e) => answer(Result.Ok, new Intent { Data = Android.Net.Uri.Parse(_emails + e.Which) })
            };
            alert.SetButton(DialogButtonType.Negative, "Cancel", (sender, e) => answer(Result.Canceled, null));
            new AlertDialog(context, alert) { Canceled = () => answer(Result.Canceled, null) }.Show();
        }

        /// <summary>The row of the contact the URI names, else null.</summary>
        public static ICursor Query(Android.Net.Uri uri)
        {
            string text = uri.ToString();
            // The number after the e-mail URI is an index into Host.Contacts here, not a data row
            // id as on Android.
            return text.StartsWith(_emails) && int.TryParse(text.Substring(_emails.Length), out int row) && row >= 0 && row < Host.Contacts.Length
                ? new EmailCursor(Host.Contacts[row]) : null;
        }

        sealed class EmailCursor : Java.Lang.Object, ICursor
        {
            readonly string _address;
            bool _onRow;

            public EmailCursor(string address)
            {
                _address = address;
            }

            public bool MoveToFirst() => _onRow = true;

            public int GetColumnIndex(string columnName) => columnName == ContactsContract.CommonDataKinds.Email.InterfaceConsts.Data ? 0 : -1;

            public string GetString(int columnIndex) => _onRow && columnIndex == 0 ? _address : throw new InvalidOperationException("no column " + columnIndex + " on the current row");

            public void Close() => _onRow = false;
        }
    }
}
