/*
 * Tests for the user data file and for the manager's limits. A sample is written at each format
 * version and read back; a missing, corrupt or half-written file must load as null. Other tests
 * cap search history at 50, recent products at 10 and My List at 50, and clamp a quantity at 999.
 * The manager tests use the in-memory loader, so no file is written.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.Models;
using LormeNix.BuilderProducts.Mobile.Persistence;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Mobile
{
    public class UserDataTests
    {
        /// <summary>
        /// Builds the same user data at any version, with one search, one list entry and one recent
        /// product.
        /// </summary>
        private static UserData Sample(ushort version)
        {
            return new UserData(version, false, new Version(3, 3), DesignRegion.Canada, "SPF",
                new[] { new SearchHistoryEntryModel("LUS26", new DateTime(2026, 1, 2, 3, 4, 5)) },
                new[] { new MyListEntryModel(new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"), 7) },
                new[] { new RecentViewedEntryModel(new Guid("7c9e6679-7425-40de-944b-e07fc1f90ae7"), new DateTime(2026, 2, 3)) });
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void SavedFileOfEachVersionLoadsBack(ushort version)
        {
            // A fresh temp file name per case, so runs and cases never share a file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mbp");
            var loader = new UserDataLoader();
            try
            {
                loader.SaveData(path, Sample(version));
                UserData loaded = loader.LoadData(path);

                Assert.Equal(version, loaded.Version);
                Assert.False(loaded.FirstLaunch);
                Assert.Equal(DesignRegion.Canada, loaded.DesignRegion);
                Assert.Equal("SPF", loaded.SelectedMaterialSpecies);
                Assert.Equal(("LUS26", new DateTime(2026, 1, 2, 3, 4, 5)), (loaded.SearchHistoryModels.Single().SearchText, loaded.SearchHistoryModels.Single().SearchDateTime));
                Assert.Equal((new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"), 7), (loaded.MyListModels.Single().MaterialID, loaded.MyListModels.Single().Quantity));
                // Recent products load only from version 2 on; a version 1 file comes back with
                // none.
                Assert.Equal(version == 1 ? 0 : 1, loaded.RecentViewedEntryModels.Count);
                // The last-opened version 3.3 survives only at version 3; older files load an
                // empty Version.
                Assert.Equal(version == 3 ? new Version(3, 3) : new Version(), loaded.LastOpenedVersion);
            }
            finally
            {
                // The temp file is removed even when an assertion fails.
                File.Delete(path);
            }
        }

        [Fact]
        public void MissingFileLoadsNothing()
        {
            // A file that does not exist loads as null rather than throwing.
            Assert.Null(new UserDataLoader().LoadData(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mbp")));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CorruptOrTruncatedFileLoadsNothing(bool truncated)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mbp");
            var loader = new UserDataLoader();
            try
            {
                loader.SaveData(path, Sample(3));
                byte[] saved = File.ReadAllBytes(path);
                // One case keeps the first half of a valid file; the other writes plain text that
                // is not user data.
                File.WriteAllBytes(path, truncated ? saved.Take(saved.Length / 2).ToArray() : Encoding.ASCII.GetBytes("not a user data file"));

                Assert.Null(loader.LoadData(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ManagerKeepsTheLatestFiftySearches()
        {
            var loader = new MemoryUserDataLoader();
            var manager = new UserDataManager(loader);
            // 51 searches one minute apart, so "term0" is the oldest and the one dropped.
            for (int i = 0; i < 51; i++)
            {
                manager.AddSearchEntry("term" + i, new DateTime(2026, 1, 1).AddMinutes(i));
            }

            Assert.Equal(50, manager.SearchHistory.Count);
            Assert.DoesNotContain(manager.SearchHistory, x => x.SearchText == "term0");
            // A new manager over the same loader also sees 50, so the capped history was saved.
            Assert.Equal(50, new UserDataManager(loader).SearchHistory.Count);
        }

        [Fact]
        public void ManagerKeepsTheTenLatestViewedProducts()
        {
            var manager = new UserDataManager(new MemoryUserDataLoader());
            Guid first = Guid.NewGuid();
            manager.AddRecentlyViewedProduct(first);
            // Ten more products after the first make 11, one over the cap, so the first is pushed
            // out.
            for (int i = 0; i < 10; i++)
            {
                manager.AddRecentlyViewedProduct(Guid.NewGuid());
            }

            Assert.Equal(10, manager.RecentlyViewed.Count);
            Assert.DoesNotContain(manager.RecentlyViewed, x => x.ProductId == first);
        }

        [Fact]
        public void MyListAddsQuantitiesUpToTheMaximum()
        {
            var manager = new UserDataManager(new MemoryUserDataLoader());
            Guid id = Guid.NewGuid();

            manager.AddMaterialToMyList(id);
            manager.AddMaterialToMyList(id, 5);
            // The default add gives 1, and adding 5 more makes 6.
            Assert.Equal(6, manager.MyList.Single().Quantity);

            manager.AddMaterialToMyList(id, 2000);
            // Adding 2000 to 6 is clamped to 999.
            Assert.Equal(999, manager.MyList.Single().Quantity);
        }

        [Fact]
        public void MyListHoldsAtMostFiftyProducts()
        {
            var manager = new UserDataManager(new MemoryUserDataLoader());
            // 51 distinct products, so the last one added is refused and the list stays at 50.
            for (int i = 0; i < 51; i++)
            {
                manager.AddMaterialToMyList(Guid.NewGuid());
            }

            Assert.Equal(50, manager.MyList.Count);
        }
    }
}
