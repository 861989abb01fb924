/*
 * Screen tests for My List and shared lists: editing a quantity, removing and clearing entries,
 * printing, and sending the list by mail from typed and picked addresses. They also open a
 * received list from an app link and add part of it to My List. Two fixed product ids stand for
 * LFH26 and LTG26, and ShowMyList puts both into the list before opening the tab.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Widget;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Droid
{
    [Collection(nameof(Device))]
    public class ListTests
    {
        /// <summary>
        /// The received-list test below shows these ids as the names LFH26 and LTG26.
        /// </summary>
        static readonly Guid _lfh26 = new Guid("c3398a9e-3e8d-4a87-935c-f464654fa066");
        static readonly Guid _ltg26 = new Guid("db165b5a-7a07-4e23-bad9-c8075a4b1e18");

        [Fact]
        public void MyListUpdatesQuantityRemovesPrintsAndClears()
        {
            ShowMyList();
            // The options button is found inside the row, by the numeric id that IdOf resolves
            // from its name.
            Host.Tap(Row(0).FindViewById<ImageButton>(Host.IdOf("ListEntryOptionsButton").Value));
            Host.Tap(Device.Find<TextView>("OptionsUpdateQuantityText"));
            Host.Type(Device.Find<EditText>("EditTextQuantity"), "12");
            // -1 is Android's positive dialog button, which confirms the typed quantity.
            Host.Tap(Host.CurrentDialog.GetButton(-1));
            Assert.Equal("Quantity: 12", Row(0).FindViewById<TextView>(Host.IdOf("ListEntryQuantityText").Value).Text);

            Host.Tap(Row(1).FindViewById<ImageButton>(Host.IdOf("ListEntryOptionsButton").Value));
            Host.Tap(Device.Find<TextView>("OptionsRemoveText"));
            Host.Tap(Host.CurrentDialog.GetButton(-1));
            // One removal leaves a single row, so the list view has one child.
            Assert.Equal(1, Device.Find<ListView>("listView").ChildCount);

            string pdf = DetailsTests.Printed("Product List", () => Host.SelectMenuItem(Host.IdOf("action_print").Value));
            // PDF text is drawn with the Tj operator, so finding "(LFH26) Tj" means the product
            // name is printed in the report.
            Assert.Contains("(LFH26) Tj", pdf);
            Assert.Contains("($15.48) Tj", pdf);
            Host.SelectMenuItem(Host.IdOf("action_clear").Value);
            Host.Tap(Host.CurrentDialog.GetButton(-1));
            // Once the list is empty the list view is hidden, so Find returns null, and the status
            // text shows instead.
            Assert.Null(Device.Find<ListView>("listView"));
            Assert.StartsWith("Get started", Device.Find<TextView>("statusTextView").Text);
            // The manager's list is emptied as well, not just the screen.
            Assert.Empty(Device.UserData.MyList);
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void ShareRefusesAnInvalidAddressAndSendsToAValidOne()
        {
            ShowMyList();
            Host.SelectMenuItem(Host.IdOf("action_share").Value);
            Host.SelectMenuItem(Host.IdOf("action_send").Value);
            // An empty To field gives exactly one toast before anything is sent.
            Assert.Equal("To field is required.", Host.Toasts.Single());
            Host.Type(Device.Find<EditText>("toText"), "site office");
            Host.SelectMenuItem(Host.IdOf("action_send").Value);
            // Text without an address form is refused with a second toast.
            Assert.Equal("Error: invalid recipients.", Host.Toasts.Last());

            Host.Type(Device.Find<EditText>("toText"), "site.office@build.example");
            // These are the contacts the host offers when the contact picker is opened.
            Host.Contacts = new[] { "builder@contacts.example", "site@contacts.example" };
            Host.Tap(Device.Find<Button>("addContactButton"));
            Host.ClickItem(Host.CurrentDialog.ListView, 1);
            // A picked contact is appended after the typed address, and every address ends with ",
            // ".
            Assert.Equal("site.office@build.example, site@contacts.example, ", Device.Find<EditText>("toText").Text);
            Host.Type(Device.Find<EditText>("messageText"), "For the deck");
            Host.SelectMenuItem(Host.IdOf("action_send").Value);
            // Every file in the server outbox is read, and exactly one must be addressed to both
            // recipients.
            string mail = Directory.GetFiles(TestServer.Outbox).Select(File.ReadAllText).Single(x => x.Contains("To: site.office@build.example, site@contacts.example"));
            Assert.Contains("LTG26", mail);
            Assert.Contains("Content-Type: text/html", mail);
            Assert.Contains("For the deck", mail);
            Assert.Contains("filename=\"MyList.csv\"", mail);
            // After sending, the app is back on a screen that shows the list view.
            Assert.NotNull(Device.Find<ListView>("listView"));
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void ReceivedListLinkShowsTheListAddsItToMyListAndPrints()
        {
            // The link carries a Base64 JSON array of id and quantity pairs: LFH26 times 3 and
            // LTG26 times 2.
            string list = Convert.ToBase64String(Encoding.UTF8.GetBytes($"[{{\"ID\":\"{_lfh26}\",\"Quantity\":3}},{{\"ID\":\"{_ltg26}\",\"Quantity\":2}}]"));
            Device.Launch(link: "lormenix://sharedlist?list=" + list);
            // LFH26 is already in My List with the default quantity of 1 before the received list
            // is added.
            Host.Run(() => Device.UserData.AddMaterialToMyList(_lfh26));

            ListView received = Device.Find<ListView>("receivedListView");
            Assert.Equal(new[] { "LFH26", "LTG26" }, Texts(received, "ListEntryNameText"));
            Assert.Equal(new[] { "Quantity: 3", "Quantity: 2" }, Texts(received, "ListEntryQuantityText"));
            // A long click starts selection on row 0 and row 1 is checked as well, so both
            // products are added.
            Host.LongClickItem(received, 0);
            Host.CheckItem(received, 1);
            Host.SelectMenuItem(Host.IdOf("action_add_to_my_list").Value);
            Assert.Equal("2 Product(s) Added to My List", Host.Snackbars.Last().Text);
            DetailsTests.Printed("Product List", () => Host.SelectMenuItem(Host.IdOf("action_print").Value));

            Host.Tap(Device.Find<Button>("myListTab"));
            // Quantities add up: the 1 already held for LFH26 plus the received 3 makes 4, and
            // LTG26 is new at 2.
            Assert.Equal(new[] { "Quantity: 4", "Quantity: 2" }, Texts(Device.Find<ListView>("listView"), "ListEntryQuantityText"));
            Assert.Empty(Host.Crashes);
        }

        /// <summary>
        /// Launches from a clean state, fills My List with LFH26 at 150 and LTG26 at the default,
        /// then opens the tab.
        /// </summary>
        static void ShowMyList()
        {
            Device.Launch();
            Host.Run(() =>
            {
                // a three-digit quantity, so that a new one is typed over it
                Device.UserData.AddMaterialToMyList(_lfh26, 150);
                Device.UserData.AddMaterialToMyList(_ltg26);
            });
            Host.Tap(Device.Find<Button>("myListTab"));
        }

        /// <summary>
        /// Picks only the TextViews with this id from the shown tree of the list.
        /// </summary>
        static string[] Texts(ListView list, string id) => Host.Run(() => Device.Shown(list).OfType<TextView>().Where(v => v.Id == Host.IdOf(id)).Select(v => v.Text).ToArray());

        /// <summary>
        /// GetChildAt counts the row views the list has created, in screen order.
        /// </summary>
        static LinearLayout Row(int position) => (LinearLayout)Device.Find<ListView>("listView").GetChildAt(position);
    }
}
