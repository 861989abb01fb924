/*
 * UI tests drive the conversion tab from a competitor part number to its dual specification, then
 * change the species, reopen the product and add it to My List. A second test runs the
 * dual-specification view model against a local web server that answers every request with an HTML
 * sign-in page, and expects the view model's failure event. The UI steps work through the Device
 * and Host helpers and read the screen again after each action.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using LormeNix.BuilderProducts.BusinessLayer.Client;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.ViewModels;
using LormeNix.BuilderProducts.Tests.Mobile;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Droid
{
    /// <summary>
    /// Joins the Device collection, which turns off parallel runs, so these tests never overlap
    /// with the other screen tests that share the one device.
    /// </summary>
    [Collection(nameof(Device))]
    public class ConversionTests
    {
        [Fact]
        public void CompetitorProductLeadsToTheDualSpecificationByTheSpeciesAndIntoMyList()
        {
            // Launch resets the saved user state first (US region, species "DF", empty lists and
            // history), so the assertions below start from known data.
            Device.Launch();
            Host.Tap(Device.Find<Button>("conversionTab"));
            Host.Type(Device.Find<EditText>("search_EditText"), "JH26");
            // Sending the editor action is what submits the search; typing alone only fills the
            // box.
            Host.Ime(Device.Find<EditText>("search_EditText"));

            // The first result row shows our product name together with the competitor reference
            // it converts from.
            Assert.Equal(new[] { "LFH26", "APX JH26" }, new[] { Device.Find<TextView>("ListEntryNameText").Text, Device.Find<TextView>("ConversionReferenceText").Text });
            Host.ClickItem(Device.Find<ListView>("productConversions_ListView"), 0);
            Assert.Equal("LFH26", Device.Find<TextView>("dual_spec_name_textview").Text);
            Assert.Equal("APX JH26", Device.Find<TextView>("dual_spec_reference_name_textview").Text);
            // The species starts as "DF" from Launch, so the DF SP rows are shown before any
            // species is picked.
            Assert.Contains("DF SP", Texts("schedule_comparison_list"));
            // Picking spinner position 3 must swap the comparison rows: SPF HF rows appear and no
            // DF SP row is left.
            Host.Select(Device.Find<Spinner>("dual_spec_species_spinner"), 3);
            Assert.Contains("SPF HF", Texts("schedule_comparison_list"));
            Assert.DoesNotContain("DF SP", Texts("schedule_comparison_list"));

            Host.Back();
            Host.ClickItem(Device.Find<ListView>("productConversions_ListView"), 0);
            // After Back and a second visit, the certificate layout must hold exactly two
            // children.
            Assert.Equal(2, Device.Find<LinearLayout>("dual_spec_cert_layout").ChildCount);

            // IdOf returns a nullable id, so .Value throws if the menu id is unknown; the menu
            // call itself must report true.
            Assert.True(Host.SelectMenuItem(Host.IdOf("action_add_to_list").Value));
            Host.Tap(Device.Find<Button>("myListTab"));
            Assert.Equal("LFH26", Device.Find<TextView>("ListEntryNameText").Text);
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public async Task DualSpecificationFailsWhenTheNetworkAnswersWithASignInPage()
        {
            // Port 0 lets the operating system pick a free port, and the bound address is read
            // from Urls only after StartAsync.
            using (var signInPage = WebApplication.Create(new[] { "--urls", "http://127.0.0.1:0" }))
            {
                // The fallback answers every path, so discovery and every service call get HTML
                // instead of the expected data.
                signInPage.MapFallback(() => Results.Content("<html><body>Sign in to use this network</body></html>", "text/html"));
                await signInPage.StartAsync();
                var webRequestManager = TestServer.Resolve<IWebRequestManager>();
                var options = new ClientServiceOptions("LormeNixBuilderProductsAndroid", null, "3.1", $"{signInPage.Urls.First()}/api/v1/services/");
                var discovery = new DiscoveryService(webRequestManager, options);
                var authentication = new AuthenticationService(discovery, webRequestManager, options);
                // The view model uses the real services over one request manager and options, with
                // user data held in memory so no app file is touched.
                var viewModel = new DualSpecificationViewModel(new ProductConversionService(discovery, webRequestManager, authentication),
                    new ProductImageService(discovery, webRequestManager, authentication), new ImageCache(webRequestManager), new UserDataManager(new MemoryUserDataLoader()));
                bool failed = false;
                viewModel.RetrievalFailed += (sender, e) => failed = true;

                Host.Run(viewModel.RetrieveDualSpecification);

                // Only the event sets the flag, so the test passes only if retrieval reported its
                // failure through RetrievalFailed.
                Assert.True(failed);
            }
        }

        /// <summary>
        /// Collects the text of every shown TextView under the view with this id, parents before
        /// children, inside Host.Run.
        /// </summary>
        static string[] Texts(string id) => Host.Run(() => Device.Shown(Device.Find<View>(id)).OfType<TextView>().Select(v => v.Text).ToArray());
    }
}
