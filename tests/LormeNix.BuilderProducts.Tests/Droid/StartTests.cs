/*
 * Screen tests for app start. A first launch runs the four-page onboarding, chooses Canada and
 * must then land on home with featured products offered in Canada. A later launch must go straight
 * to home.
 */
using System.Linq;
using Android.App;
using Android.Widget;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Droid
{
    [Collection(nameof(Device))]
    public class StartTests
    {
        [Fact]
        public void FirstLaunchOnboardsWithTheChosenRegion()
        {
            // The names of every product offered in Canada are loaded once, with an empty search
            // term and up to 100 per page, to check the featured names against.
            var offeredInCanada = TestServer.Resolve<IProductSearchService>().PerformProductSearch(new ProductSearchRequestDTO { ItemsPerPage = 100, Region = DesignRegion.Canada, SearchTerm = "" })
                .Products.Select(x => x.Name).ToHashSet();

            // Home shows five of the first ten featured products at random: over five first launches, one of another region would show
            for (int launch = 0; launch < 5; launch++)
            {
                // firstLaunch sets the first-launch flag and an empty last-opened version, so
                // onboarding shows instead of home.
                Device.Launch(firstLaunch: true);
                // The home search box is absent while onboarding is on screen.
                Assert.Null(Device.Find<EditText>("searchTextView"));

                // Three Next taps move from page 1 to page 4.
                for (int page = 1; page < 4; page++)
                {
                    Host.Tap(Device.Find<Button>("nextButton"));
                }
                Assert.Equal("4/4", Device.Find<TextView>("pageCountText").Text);
                Host.Tap(Device.Find<RadioButton>("canadaRadioButton"));
                // On the last page the Next button reads "Finish".
                Assert.Equal("Finish", Device.Find<Button>("nextButton").Text);
                Host.Tap(Device.Find<Button>("nextButton"));

                Assert.Equal(4, Device.FindAll<TextView>("groupName").Count);
                var featured = Device.FindAll<TextView>("name", "featuredLayout").Select(x => x.Text).ToList();
                Assert.Equal(5, featured.Count);
                // Every featured name on home must be one of the products offered in Canada.
                Assert.Subset(offeredInCanada, featured.ToHashSet());
                Assert.Null(Device.Find<Button>("nextButton"));
                Assert.Equal(DesignRegion.Canada, Device.UserData.DesignRegion);
                // Finishing stores the region and clears the first-launch flag.
                Assert.False(Device.UserData.FirstLaunch);
            }
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void LaterLaunchGoesStraightHome()
        {
            Device.Launch();

            // A later launch shows the home search box at once and no onboarding button.
            Assert.NotNull(Device.Find<EditText>("searchTextView"));
            Assert.Null(Device.Find<Button>("nextButton"));
            Assert.Empty(Host.Crashes);
        }
    }
}
