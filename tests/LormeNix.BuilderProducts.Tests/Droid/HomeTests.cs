/*
 * Screen tests for the home page: group tiles open the browser filtered on that group, featured
 * products open their details and then appear as recent until cleared, the featured strip scrolls
 * by itself, and search goes to the browser and into the search history. Each test starts from
 * Launch's cleared user state and ends by checking that no crash was recorded.
 */
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Droid
{
    [Collection(nameof(Device))]
    public class HomeTests
    {
        [Fact]
        public void GroupTileOpensTheBrowserOnThatGroup()
        {
            Device.Launch();
            // The home page must show exactly these four group tiles, in this order.
            var tiles = Device.FindAll<TextView>("groupName");
            Assert.Equal(new[] { "Plated Truss", "Glulam Beam Connectors", "Hangers", "General Hardware" }, tiles.Select(x => x.Text));

            // Index 2 is the "Hangers" tile according to the order asserted above.
            Host.Tap(tiles[2]);

            Assert.Equal("Hangers", ((TextView)Device.Find<Spinner>("GroupSpinner").SelectedView).Text);
            var groups = Device.FindAll<TextView>("ListEntryGroupText");
            Assert.NotEmpty(groups);
            // All is vacuous on an empty list, which is why NotEmpty is checked first.
            Assert.All(groups, x => Assert.Equal("Group: Hangers", x.Text));
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void FeaturedProductOpensItsDetailsAndIsRecentUntilCleared()
        {
            Device.Launch();
            // Launch cleared the recent products, so the empty-recent message shows.
            Assert.NotNull(Device.Find<TextView>("noRecentTextView"));
            // Passing "featuredLayout" limits the search to name views inside that layout, so
            // names elsewhere on the page are not counted.
            var featured = Device.FindAll<TextView>("name", "featuredLayout");
            Assert.Equal(5, featured.Count);
            // The name is read from the screen rather than fixed, and every later check compares
            // against it.
            string name = featured[1].Text;

            Host.Tap(featured[1]);
            Assert.Contains(name, Header());
            Host.Tap(Device.Find<Button>("homeTab"));

            var recent = Device.FindAll<TextView>("name", "recentLayout");
            Assert.Equal(new[] { name }, recent.Select(x => x.Text));
            Host.Tap(recent[0]);
            Assert.Contains(name, Header());

            Host.Tap(Device.Find<Button>("homeTab"));
            Host.Tap(Device.Find<Button>("clearRecentButton"));
            // Clearing must remove every recent entry and bring the empty message back.
            Assert.Empty(Device.FindAll<TextView>("name", "recentLayout"));
            Assert.NotNull(Device.Find<TextView>("noRecentTextView"));
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void FeaturedProductsMoveOnByThemselves()
        {
            Device.Launch();
            var featured = Device.Find<HorizontalScrollView>("featuredScrollView");
            Assert.Equal(0, featured.ScrollX);

            // Polls until the strip has scrolled, giving up after seven seconds.
            Assert.True(Host.WaitFor(() => featured.ScrollX > 0, TimeSpan.FromSeconds(7)));
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void SearchGoesToTheBrowserAndIntoTheHistory()
        {
            Device.Launch();
            var search = Device.Find<EditText>("searchTextView");
            Host.Type(search, "LFH");
            // Suggestions arrive some time after typing, so the test waits until exactly two are
            // shown.
            Assert.True(Host.WaitFor(() => Device.FindAll<TextView>("suggestionNameTextView").Count == 2));

            Host.Ime(search);

            // The term moves into the browser's own search box, and the results are the two LFH
            // products.
            Assert.Equal("LFH", Device.Find<EditText>("SearchText").Text);
            Assert.Equal(new[] { "LFH26", "LFH410" }, Device.FindAll<TextView>("ListEntryNameText").Select(x => x.Text));
            Host.Tap(Device.Find<Button>("homeTab"));
            // Typing a single letter on home lists the previous search "LFH" in the history.
            Host.Type(search, "L");
            Assert.Equal(new[] { "LFH" }, Device.FindAll<TextView>("historyNameTextView").Select(x => x.Text));
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void TappingASuggestionSearchesIt()
        {
            Device.Launch();
            Host.Type(Device.Find<EditText>("searchTextView"), "LGB");
            Assert.True(Host.WaitFor(() => Device.FindAll<TextView>("suggestionNameTextView").Any()));

            Host.Tap(Device.FindAll<TextView>("suggestionNameTextView")[0]);

            // Tapping the suggestion runs its search, so the browser then lists only LGB525.
            Assert.Equal(new[] { "LGB525" }, Device.FindAll<TextView>("ListEntryNameText").Select(x => x.Text));
            Assert.Empty(Host.Crashes);
        }

        /// <summary>
        /// Unlike the other helpers, this one reads the header without Host.Run.
        /// </summary>
        private static string[] Header() => Device.Shown(Device.Find<View>("detailHeaderLayout")).OfType<TextView>().Select(x => x.Text).ToArray();
    }
}
