/*
 * Drives the Android app through the Device and Host helpers on its About tab. One test changes
 * the design region from US to Canada, which must update the region title and user data and empty
 * My List. The other opens the licence dialog. Both tests launch the device first and end by
 * checking that nothing crashed.
 */
using System;
using Android.App;
using Android.Widget;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Droid
{
    /// <summary>
    /// Tests in the Device collection share one device, and xUnit does not run tests of the same
    /// collection in parallel.
    /// </summary>
    [Collection(nameof(Device))]
    public class AboutTests
    {
        [Fact]
        public void RegionChangeToCanadaClearsMyList()
        {
            Device.Launch();
            // Adds LFH26's id to My List first, so the region change has something to clear.
            Host.Run(() => Device.UserData.AddMaterialToMyList(new Guid("c3398a9e-3e8d-4a87-935c-f464654fa066")));
            Host.Tap(Device.Find<Button>("aboutTab"));
            Assert.Equal("Region (US)", Device.Find<TextView>("regionTitle").Text);

            Host.Tap(Device.Find<Button>("designRegionButton"));
            // Item 1 of the dialog's list is Canada, and button -1 is the dialog's positive
            // button.
            Host.ClickItem(Host.CurrentDialog.ListView, 1);
            Host.Tap(Host.CurrentDialog.GetButton(-1));
            Assert.Equal("Region (Canada)", Device.Find<TextView>("regionTitle").Text);
            Assert.Equal(DesignRegion.Canada, Device.UserData.DesignRegion);
            Host.Tap(Device.Find<Button>("myListTab"));
            // An empty My List shows a status text that starts with Get started.
            Assert.StartsWith("Get started", Device.Find<TextView>("statusTextView").Text);
            Assert.Empty(Host.Crashes);
        }

        [Fact]
        public void LicenceDialogShowsTheLicence()
        {
            Device.Launch();
            Host.Tap(Device.Find<Button>("aboutTab"));
            Host.Tap(Device.Find<Button>("licenseButton"));

            Assert.Equal("End User License Agreement", Device.Find<TextView>("Title").Text);
            Assert.Contains("Copyright (c) LormeNix. All rights reserved.", Device.Find<TextView>("Message").Text);
            Assert.Empty(Host.Crashes);
        }
    }
}
