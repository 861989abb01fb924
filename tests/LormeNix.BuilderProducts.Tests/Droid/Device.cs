using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.Droid;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Droid
{
    /// <summary>The screen tests share the one device (the stand-in's UI thread and activity), so they run one at a time.</summary>
    [CollectionDefinition(nameof(Device), DisableParallelization = true)]
    public sealed class DeviceCollection
    {
    }

    /// <summary>
    /// Starts the app as the phone does (its launcher activity on the Android stand-in) against the test server, from a known user state.
    /// </summary>
    public static class Device
    {
        public static UserDataManager UserData => TestServer.Resolve<UserDataManager>();

        public static Activity Launch(bool firstLaunch = false, string link = null)
        {
            // The discovery location is set before the activity starts, on every launch, so the
            // app reaches the test server at its current location.
            Environment.SetEnvironmentVariable("LORMENIX_DISCOVERY_SERVICE_LOCATION", TestServer.DiscoveryServiceLocation);
            // Resolved on the test thread, then used inside the UI-thread callback below.
            UserDataManager userData = UserData;
            Host.Run(() =>
            {
                // Every launch resets the user state, so no test sees another's region, species,
                // lists, recents or history.
                userData.FirstLaunch = firstLaunch;
                // A first launch gets an empty Version as last opened; later launches get 3.3.
                userData.SetLastOpenedVersion(firstLaunch ? new Version() : new Version(3, 3));
                userData.DesignRegion = DesignRegion.US;
                userData.SelectedMaterialSpecies = "DF";
                userData.BrowserSearchText = string.Empty;
                userData.ClearMyListEntries();
                userData.ClearRecentProducts();
                userData.ClearSearchHistory();
            });
            return Host.Start(typeof(MainActivity), link);
        }

        /// <summary>The shown view with this id on the screen (the dialog on top first), else null.</summary>
        public static T Find<T>(string id) where T : View => FindAll<T>(id).FirstOrDefault();

        /// <summary>The shown views with this id on the screen (the dialog on top first), or inside the shown view with the id within.</summary>
        public static List<T> FindAll<T>(string id, string within = null) where T : View
        {
            // An id the app does not define throws, naming the id, instead of quietly matching
            // nothing.
            int viewId = Host.IdOf(id) ?? throw new ArgumentException(id);
            // Resolved before Host.Run because Find runs its own Host.Run. If the view named by
            // within is not shown, root is null and the result is empty.
            View root = within == null ? null : Find<View>(within);
            // The dialog's views come before the activity's, so Find returns the dialog's view
            // when both hold the id.
            return Host.Run(() => (within != null ? Shown(root) : Shown(Host.CurrentDialog?.Window.DecorView).Concat(Shown(Host.CurrentActivity.Window.DecorView)))
                .OfType<T>().Where(x => x.Id == viewId).ToList());
        }

        /// <summary>The shown views of a tree, parents before children.</summary>
        public static IEnumerable<View> Shown(View view)
        {
            // A hidden view ends the walk for its whole subtree; none of its descendants are
            // listed.
            if (view == null || !view.IsShown)
            {
                yield break;
            }
            yield return view;
            if (view is ViewGroup group)
            {
                foreach (View child in Host.ShownChildren(group).SelectMany(Shown))
                {
                    yield return child;
                }
            }
        }
    }
}
