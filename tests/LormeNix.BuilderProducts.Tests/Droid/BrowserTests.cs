/*
 * Drives the product browser tab of the Android app. An empty search lists all products and loads
 * the next page when scrolled to the end. It also tests narrowing by connector group and clearing
 * it, sorting and narrowing through the refine menu with a count badge, and adding rows to My List
 * by a row button or by a multi-select action mode. Every test starts from
 * OpenBrowserWithAllProducts and ends by checking that nothing crashed.
 */
using System.Linq;
using Android.App;
using Android.Widget;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Droid
{
    /// <summary>
    /// The shared Device collection keeps these tests from running in parallel with the About
    /// tests.
    /// </summary>
    [Collection(nameof(Device))]
    public class BrowserTests
    {
        [Fact]
        public void SearchShowsResultsAndTheNextPageAtTheEnd()
        {
            OpenBrowserWithAllProducts();
            var list = Device.Find<ListView>("ProductList");
            Assert.Equal("LFH26", Names().First());

            // Scrolling to row 9 and then row 12 reaches the end of the list, and the next page
            // must then load so that LU26 shows last.
            Host.Scroll(list, 9);
            Host.Scroll(list, 12);
            Assert.Equal("LU26", Names().Last());
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void GroupSpinnerNarrowsTheResultsUntilCleared()
        {
            OpenBrowserWithAllProducts();
            // The subgroup spinner exists only while a group is chosen.
            Assert.Null(Device.Find<Spinner>("SubgroupSpinner"));

            Select("GroupSpinner", "Hangers");

            Assert.NotNull(Device.Find<Spinner>("SubgroupSpinner"));
            // Choosing Hangers keeps only the three hanger products, in the search order.
            Assert.Equal(new[] { "LFH26", "LFH410", "LU26" }, Names());

            Host.Tap(Device.Find<ImageButton>("ClearGroupButton"));
            Assert.Null(Device.Find<Spinner>("SubgroupSpinner"));
            Assert.Equal("LFH26", Names().First());
            // Clearing the group brings back all five products.
            Assert.Equal(5, Names().Length);
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void RefinementSortsAndNarrowsTheResultsAndCountsOnTheBadge()
        {
            OpenBrowserWithAllProducts();
            Assert.Null(Device.Find<TextView>("refinementsBadge"));

            Assert.True(Host.SelectMenuItem(Host.IdOf("action_refine").Value));
            // Select matches the exact item text, so the two spaces in this sort label must match
            // the adapter's text.
            Select("sortBySpinner", "Name:  Descending");
            Select("groupSpinner", "Hangers");
            Select("subgroupSpinner", "Face Mount Hangers");
            Assert.True(Host.SelectMenuItem(Host.IdOf("action_apply").Value));

            // Name descending, limited to face mount hangers, gives the three hangers in reverse
            // order.
            Assert.Equal(new[] { "LU26", "LFH410", "LFH26" }, Names());
            Assert.Equal("Face Mount Hangers", ((TextView)Device.Find<Spinner>("SubgroupSpinner").SelectedView).Text);
            // Three refinements were chosen (sort, group and subgroup), and the badge shows 3.
            Assert.Equal("3", Device.Find<TextView>("refinementsBadge").Text);
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void RowsGoToMyListByTheirButtonAndByTheActionMode()
        {
            OpenBrowserWithAllProducts();
            var list = Device.Find<ListView>("ProductList");

            // The first row's ProjectButton adds that row's product, LFH26, at once.
            Host.Tap(Device.FindAll<Button>("ProjectButton")[0]);
            Assert.Equal("LFH26 Added to My List", Host.Snackbars.Last().Text);

            // A long click on row 1 starts the action mode with that row checked, and checking row
            // 2 adds a second.
            Host.LongClickItem(list, 1);
            Host.CheckItem(list, 2);
            Assert.Equal("2 Selected", Host.CurrentActionMode.Title);
            Assert.True(Host.SelectMenuItem(Host.IdOf("MenuItem_AddToMyList").Value));

            Assert.Equal("2 Product(s) Added to My List", Host.Snackbars.Last().Text);
            // Adding the selection closes the action mode.
            Assert.Null(Host.CurrentActionMode);
            // LFH26 from the button plus the two selected rows make three entries.
            Assert.Equal(3, Device.UserData.MyList.Count);
            Assert.Empty(Host.Crashes);
        }

        /// <summary>
        /// Launches the app, opens the browser tab and submits the empty search field through the
        /// IME, so every product is listed.
        /// </summary>
        private static void OpenBrowserWithAllProducts()
        {
            Device.Launch();
            Host.Tap(Device.Find<Button>("browserTab"));
            var search = Device.Find<EditText>("SearchText");
            Host.Tap(search);
            Host.Ime(search);
        }

        /// <summary>
        /// Reads the names of the rows found on screen, in the order FindAll returns them.
        /// </summary>
        private static string[] Names() => Device.FindAll<TextView>("ListEntryNameText").Select(x => x.Text).ToArray();

        /// <summary>
        /// Picks the first adapter item whose ToString equals the text; First throws if nothing
        /// matches, which fails the test.
        /// </summary>
        private static void Select(string spinnerId, string text)
        {
            var spinner = Device.Find<Spinner>(spinnerId);
            Host.Select(spinner, Enumerable.Range(0, spinner.Adapter.Count).First(i => spinner.Adapter.GetItem(i).ToString() == text));
        }
    }
}
