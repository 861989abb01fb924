/*
 * Screen tests for the product details page: a searched product shows its header, load schedules
 * by species, catalog and image viewers, a drawing download and a printed report. A second test
 * checks that a product with no schedules or drawings shows none of the rows left over from the
 * product seen before it. The helpers read the visible view tree through Device.Shown, and Printed
 * is shared with the list tests for any action that writes and opens a PDF report.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Xamarin.Essentials;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Droid
{
    [Collection(nameof(Device))]
    public class DetailsTests
    {
        [Fact]
        public void FoundProductShowsItsDetailsSchedulesCatalogDrawingsAndImages()
        {
            Device.Launch();
            Host.Tap(Device.Find<Button>("browserTab"));
            Host.Type(Device.Find<EditText>("SearchText"), "LFH");
            Host.Ime(Device.Find<EditText>("SearchText"));
            Host.ClickItem(Device.Find<ListView>("ProductList"), 0);

            // The header texts come in tree order, parents before children, which is why the
            // button text "Add To List" is last.
            Assert.Equal(new[] { "Face Mount Hangers", "LFH26", "Face mount joist hanger for 2x6 lumber", "Part of the LFH series", "Add To List" }, Texts("detailHeaderLayout"));
            // The schedule rows only appear after this image is tapped.
            Host.Tap(Device.Find<ImageView>("scrollLoadImageView"));
            Assert.Equal("Standard (Face nail)", Texts("detailSchedulesLayout").First());
            Assert.Contains("DF SP", Texts("detailSchedulesLayout"));
            Host.Select(Device.Find<Spinner>("detailSchedulesSpeciesSpinner"), 3);
            Assert.Contains("SPF HF", Texts("detailSchedulesLayout"));
            Assert.DoesNotContain("DF SP", Texts("detailSchedulesLayout"));
            // With the species switched at position 3, the schedule section must also show the
            // message for missing loads.
            Assert.Contains("No loads for the selected species", Texts("detailSchedulesLayout"));

            // The viewer numbers images from 1, so opening the last of three catalog images reads
            // "3/3".
            Host.Tap(Shown("detailCatalogLayout").OfType<ImageView>().Last());
            Assert.Equal("3/3", Device.Find<TextView>("imageNumberTextView").Text);
            Host.Tap(Device.Find<ImageButton>("backButton"));
            // Single requires exactly one flipper in the images section; opening it starts at the
            // first of two images.
            Host.Tap(Shown("detailImagesLayout").OfType<ViewFlipper>().Single());
            Assert.Equal("1/2", Device.Find<TextView>("imageNumberTextView").Text);
            Host.Tap(Device.Find<ImageButton>("backButton"));

            // Tapping the PDF link must start exactly one download and show a snackbar whose
            // action opens the system downloads view.
            Host.Tap(Shown("detailDrawingsLayout").OfType<TextView>().First(v => v.Text == "PDF"));
            Assert.EndsWith("lfh26_app1.pdf", Host.Downloads.Single());
            Assert.Equal("Downloading lfh26_app1.pdf", Host.Snackbars.Last().Text);
            Host.Snackbars.Last().ClickAction();
            Assert.Equal(DownloadManager.ActionViewDownloads, Host.Intents.Last().Action);

            Printed("Product Details", () => Host.Tap(Shown("detailPropertiesLayout").OfType<Button>().Single(b => b.Text == "Print Report")));

            Host.Back();
            Host.ClickItem(Device.Find<ListView>("ProductList"), 1);
            Assert.Equal(new[] { "Face Mount Hangers", "LFH410", "Face mount joist hanger for 4x10 lumber", "Part of the LFH series", "Add To List" }, Texts("detailHeaderLayout"));
            // Shown yields the layout itself first, so an empty Skip(1) means the second product's
            // catalog has no visible child views.
            Assert.Empty(Shown("detailCatalogLayout").Skip(1));
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void AProductWithoutSchedulesOrDrawingsShowsNoneOfThePreviousProducts()
        {
            Device.Launch();
            Host.Tap(Device.Find<Button>("browserTab"));
            Host.Type(Device.Find<EditText>("SearchText"), "LFH");
            Host.Ime(Device.Find<EditText>("SearchText"));
            Host.ClickItem(Device.Find<ListView>("ProductList"), 0);
            Host.Tap(Device.Find<ImageView>("scrollLoadImageView"));
            Assert.Equal("Standard (Face nail)", Texts("detailSchedulesLayout").First());
            Host.Back();

            Host.Type(Device.Find<EditText>("SearchText"), "LNP");
            Host.Ime(Device.Find<EditText>("SearchText"));
            Host.ClickItem(Device.Find<ListView>("ProductList"), 0);
            Assert.Contains("LNP36", Texts("detailHeaderLayout"));
            // Empty both before and after the load tap: Device.Find returns null for a hidden
            // section, and Shown(null) yields nothing.
            Assert.Empty(Texts("detailSchedulesLayout"));
            Host.Tap(Device.Find<ImageView>("scrollLoadImageView"));
            Assert.Empty(Texts("detailSchedulesLayout"));
            Assert.Empty(Texts("detailDrawingsParentLayout"));
            Assert.Empty(Host.Crashes);
        }

        /// <summary>
        /// Runs the tree walk through Host.Run and copies it into an array, so the views are read
        /// at this one moment.
        /// </summary>
        static View[] Shown(string id) => Host.Run(() => Device.Shown(Device.Find<View>(id)).ToArray());

        static string[] Texts(string id) => Shown(id).OfType<TextView>().Select(v => v.Text).ToArray();

        /// <summary>Does the action and checks that it wrote the report "name.pdf" and opened it as a PDF; gives the PDF's text.</summary>
        internal static string Printed(string name, Action print)
        {
            // The old report is deleted first so that a file left by an earlier run cannot pass
            // the checks.
            string path = Path.Combine(FileSystem.AppDataDirectory, name + ".pdf");
            File.Delete(path);
            TextWriter console = Console.Out;
            var output = new StringWriter();
            // Console output is captured while the action runs, because the open request is
            // checked in the text it writes.
            Console.SetOut(output);
            try
            {
                print();
            }
            finally
            {
                // Restored in finally, so a throwing action does not leave the console redirected
                // for later tests.
                Console.SetOut(console);
            }
            // ReadAllText throws if the action wrote no report, which fails the test.
            string pdf = File.ReadAllText(path);
            Assert.StartsWith("%PDF", pdf);
            // The captured output must name this exact path with the PDF content type.
            Assert.Contains($"open {path} (application/pdf)", output.ToString());
            return pdf;
        }
    }
}
