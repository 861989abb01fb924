/*
 * Keeps the user's settings and histories in memory, loads them once in the constructor through an
 * IUserDataLoader from a fixed file, and writes the whole state back through SaveData after nearly
 * every change. Search history, My List and recently viewed products are capped lists, and when a
 * list overflows its oldest entries are evicted by timestamp. Events for region, My List and
 * browser text changes are raised after the save, so handlers see the stored state. The list
 * properties hand out the live lists, so edits made through them are only written at the next
 * SaveData call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Mobile.Models;
using LormeNix.BuilderProducts.Mobile.Persistence;

namespace LormeNix.BuilderProducts.Mobile.Business
{
    public sealed class UserDataManager
    {
        /// <summary>
        /// Computed once per process, and every load and save goes to this same documents-folder
        /// file.
        /// </summary>
        private static readonly string _saveFilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "userData.mbp");

        /// <summary>
        /// Returned by AvailableMaterialSpecies when DesignRegion holds its default value.
        /// </summary>
        private static readonly List<string> _availableMaterialSpeciesUS = new List<string>
        {
            "DF", "HF", "SP", "SPF"
        };

        /// <summary>
        /// Returned by AvailableMaterialSpecies for any non-default DesignRegion.
        /// </summary>
        private static readonly List<string> _availableMaterialSpeciesCanada = new List<string>
        {
            "DF", "SPF"
        };

        /// <summary>
        /// Past this count, AddSearchEntry drops the oldest searches by SearchDateTime.
        /// </summary>
        private const int _maxSearchHistory = 50;
        /// <summary>
        /// When My List already holds this many entries, a new material is not added and no event
        /// is raised.
        /// </summary>
        private const int _maxMyListEntries = 50;
        /// <summary>
        /// Upper bound that AddMaterialToMyList applies when it increments an existing entry.
        /// </summary>
        private const int _maxQuantity = 999;
        private const int _maxRecentEntries = 10;

        /// <summary>
        /// ShowOnboardingForVersion returns true when the last opened version is below any version
        /// in this list.
        /// </summary>
        private static readonly List<Version> _onboardingVersions = new List<Version>
        {
            new Version(3, 3)
        };

        private readonly IUserDataLoader _userDataLoader;

        /// <summary>
        /// Written into every save and never changed in this class.
        /// </summary>
        private ushort _dataVersion = 3;
        /// <summary>
        /// Set to true only when the loader returned data; otherwise the field defaults below stay
        /// in place.
        /// </summary>
        public bool DataLoaded;
        private bool _firstLaunch = true;
        /// <summary>
        /// An empty Version is 0.0, which is below 3.3, so onboarding shows until
        /// SetLastOpenedVersion stores a newer version.
        /// </summary>
        private Version _lastOpenedVersion = new Version();
        private DesignRegion _designRegion;
        private List<SearchHistoryEntryModel> _searchHistoryModels = new List<SearchHistoryEntryModel>();
        private List<MyListEntryModel> _myListEntryModels = new List<MyListEntryModel>();
        private List<RecentViewedEntryModel> _recentViewedEntryModels = new List<RecentViewedEntryModel>();
        private string _selectedMaterialSpecies = "DF";
        private string _browserSearchText = string.Empty;

        public event EventHandler DesignRegionChanged;
        public event EventHandler MyListCleared;
        public event EventHandler BrowserSearchTextChanged;
        public event EventHandler<MyListEntryEventArgs> MaterialAddedToMyList;
        public event EventHandler<MyListEntryEventArgs> MaterialRemovedFromMyList;
        public event EventHandler<MyListEntryEventArgs> MaterialQuantityUpdated;

        public UserDataManager(IUserDataLoader userDataLoader)
        {
            _userDataLoader = userDataLoader ?? throw new ArgumentNullException(nameof(userDataLoader));

            // A null result means no saved data, and every field keeps its initializer value.
            UserData userData = _userDataLoader.LoadData(_saveFilePath);

            if (userData != null)
            {
                DataLoaded = true;
                _firstLaunch = userData.FirstLaunch;
                _lastOpenedVersion = userData.LastOpenedVersion;
                _designRegion = userData.DesignRegion;
                _selectedMaterialSpecies = userData.SelectedMaterialSpecies; 
                _searchHistoryModels = userData.SearchHistoryModels;
                _myListEntryModels = userData.MyListModels;
                _recentViewedEntryModels = userData.RecentViewedEntryModels;
            }
        }

        public bool FirstLaunch
        {
            get { return _firstLaunch; }
            set
            {
                // Saves only on an actual change, so setting the same value does no file write.
                if (_firstLaunch != value)
                {
                    _firstLaunch = value;
                    SaveData();
                }
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy.
        /// </summary>
        public List<SearchHistoryEntryModel> SearchHistory
        {
            get { return _searchHistoryModels; }
        }

        public List<MyListEntryModel> MyList
        {
            get { return _myListEntryModels; }
        }

        public List<RecentViewedEntryModel> RecentlyViewed
        {
            get { return _recentViewedEntryModels; }
        }

        public DesignRegion DesignRegion
        {
            get { return _designRegion; }
            set
            {
                if (_designRegion != value)
                {
                    // The value is saved before DesignRegionChanged fires.
                    _designRegion = value;
                    SaveData();
                    DesignRegionChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public IEnumerable<string> AvailableMaterialSpecies
        {
            get
            {
                // Any region other than the enum's default value gets the two-species list, and
                // the default value gets all four.
                return DesignRegion != default(DesignRegion) ? _availableMaterialSpeciesCanada : _availableMaterialSpeciesUS;
            }
        }

        public string SelectedMaterialSpecies
        {
            get { return _selectedMaterialSpecies; }
            set
            {
                // Saves only when the new text differs from the current one.
                if (!_selectedMaterialSpecies.Equals(value))
                {
                    _selectedMaterialSpecies = value;
                    SaveData();
                }
            }
        }

        public string BrowserSearchText
        {
            get { return _browserSearchText; }
            set
            {
                // Not part of SaveData, so this text lasts only for the lifetime of this instance;
                // only the event reports the change.
                if (!_browserSearchText.Equals(value))
                {
                    _browserSearchText = value;
                    BrowserSearchTextChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public int ListEntryMaxQuantity
        {
            get { return _maxQuantity; }
        }

        public void SaveData()
        {
            // Snapshot of every persisted field; BrowserSearchText and DataLoaded are not
            // included.
            UserData userData = new UserData(_dataVersion, _firstLaunch, _lastOpenedVersion, _designRegion,
                _selectedMaterialSpecies, _searchHistoryModels, _myListEntryModels, _recentViewedEntryModels);
            _userDataLoader.SaveData(_saveFilePath, userData);
        }

        // Search entries

        public SearchHistoryEntryModel AddSearchEntry(string searchText)
        {
            return AddSearchEntry(searchText, DateTime.Now);
        }

        public SearchHistoryEntryModel AddSearchEntry(string searchText, DateTime searchDateTime)
        {
            SearchHistoryEntryModel newEntry = new SearchHistoryEntryModel(searchText, searchDateTime);
            // Duplicates are not checked here, so the same text can appear twice;
            // UpdateSearchEntry refreshes an existing entry instead.
            _searchHistoryModels.Add(newEntry);

            // Example: with 51 entries, the oldest by SearchDateTime is removed to get back to 50.
            // This can be the entry just added if its date is the earliest.
            if (_searchHistoryModels.Count > _maxSearchHistory)
            {
                List<SearchHistoryEntryModel> orderedItems =
                    _searchHistoryModels.OrderBy(x => x.SearchDateTime).ToList();

                for (int i = 0; i < orderedItems.Count && _searchHistoryModels.Count > _maxSearchHistory; i++)
                {
                    _searchHistoryModels.Remove(orderedItems[i]);
                }
            }

            SaveData();

            return newEntry;
        }

        public void UpdateSearchEntry(string searchText)
        {
            UpdateSearchEntry(searchText, DateTime.Now);
        }

        public void UpdateSearchEntry(string searchText, DateTime searchDateTime)
        {
            // Only the first entry with matching text gets the new time.
            SearchHistoryEntryModel entry = _searchHistoryModels.FirstOrDefault(x => x.SearchText == searchText);

            if (entry != null)
            {
                entry.SearchDateTime = searchDateTime;
                SaveData();
            }
        }

        public void RemoveSearchEntry(string searchText)
        {
            // Removes every entry with this text, then saves even if none matched.
            _searchHistoryModels.RemoveAll(x => x.SearchText == searchText);
            SaveData();
        }

        public void ClearSearchHistory()
        {
            _searchHistoryModels.Clear();
            SaveData();
        }

        // My list entries

        public void AddMaterialToMyList(Guid materialID)
        {
            AddMaterialToMyList(materialID, 1);
        }

        public void AddMaterialToMyList(Guid materialID, int quantity)
        {
            MyListEntryModel existingEntry = _myListEntryModels.FirstOrDefault(x => x.MaterialID == materialID);

            if (existingEntry != null)
            {
                // An entry already at 999 is left unchanged, with no save and no event. Example:
                // 995 plus 10 is clamped to 999.
                if (existingEntry.Quantity < _maxQuantity)
                {
                    existingEntry.Quantity = Math.Min(existingEntry.Quantity + quantity, _maxQuantity);
                    SaveData();
                    // The event carries the new total quantity, not the amount added.
                    MaterialAddedToMyList?.Invoke(
                        this,
                        new MyListEntryEventArgs(existingEntry.MaterialID, existingEntry.Quantity));
                }
            }
            else if (_myListEntryModels.Count < _maxMyListEntries)
            {
                // The quantity of a new entry is stored exactly as passed, without the 999 clamp.
                _myListEntryModels.Add(new MyListEntryModel(materialID, quantity));
                SaveData();
                MaterialAddedToMyList?.Invoke(this, new MyListEntryEventArgs(materialID, quantity));
            }
        }

        public void UpdateMaterialQuantity(Guid materialID, int quantity)
        {
            MyListEntryModel existingEntry = _myListEntryModels.FirstOrDefault(x => x.MaterialID == materialID);

            if (existingEntry != null)
            {
                // Sets the quantity directly with no clamp; an unknown ID changes nothing and
                // raises no event.
                existingEntry.Quantity = quantity;
                SaveData();
                MaterialQuantityUpdated?.Invoke(this,
                    new MyListEntryEventArgs(existingEntry.MaterialID, existingEntry.Quantity));
            }
        }

        public void RemoveMaterialFromMyList(Guid materialID)
        {
            _myListEntryModels.RemoveAll(x => x.MaterialID == materialID);
            SaveData();
            // Raised with quantity 0 even when no entry matched the ID.
            MaterialRemovedFromMyList?.Invoke(this, new MyListEntryEventArgs(materialID, 0));
        }

        public void ClearMyListEntries()
        {
            _myListEntryModels.Clear();
            SaveData();
            MyListCleared?.Invoke(this, EventArgs.Empty);
        }

        // Recent viewed product entries

        public void AddRecentlyViewedProduct(Guid productId)
        {
            RecentViewedEntryModel existingEntry =
                _recentViewedEntryModels.FirstOrDefault(x => x.ProductId == productId);

            if (existingEntry != null)
            {
                // Only the timestamp is refreshed; the count is unchanged, so no trimming is
                // needed.
                existingEntry.ViewedDateTime = DateTime.Now;
            }
            else
            {
                _recentViewedEntryModels.Add(new RecentViewedEntryModel(productId, DateTime.Now));

                // Example: an 11th product evicts the entry with the oldest ViewedDateTime,
                // leaving 10.
                if (_recentViewedEntryModels.Count() > _maxRecentEntries)
                {
                    List<RecentViewedEntryModel> orderedItems =
                        _recentViewedEntryModels.OrderBy(x => x.ViewedDateTime).ToList();

                    for (int i = 0; i < orderedItems.Count && _recentViewedEntryModels.Count > _maxRecentEntries; i++)
                    {
                        _recentViewedEntryModels.Remove(orderedItems[i]);
                    }
                }
            }

            // Saves on both paths, so a repeat view also persists its new time.
            SaveData();
        }

        public void ClearRecentProducts()
        {
            _recentViewedEntryModels.Clear();
            SaveData();
        }

        // Onboarding

        public bool ShowOnboardingForVersion(Version version)
        {
            // A first launch always shows onboarding, regardless of the stored version.
            bool showOnboarding = _firstLaunch;

            if (!showOnboarding)
            {
                foreach (Version onboardingVersion in _onboardingVersions)
                {
                    // Example: a last opened version of 3.2 is below 3.3, so the result is true;
                    // 3.3 or later gives false.
                    if (_lastOpenedVersion < onboardingVersion)
                    {
                        showOnboarding = true;
                        break;
                    }
                }
            }

            return showOnboarding;
        }

        public void SetLastOpenedVersion(Version version)
        {
            // Saves only when the version differs from the stored one.
            if (!version.Equals(_lastOpenedVersion))
            {
                _lastOpenedVersion = version;
                SaveData();
            }
        }
    }
}
