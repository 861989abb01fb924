/*
 * Holds the persisted user state as one snapshot: fixed scalar settings plus three lists. The
 * lists are copied from the constructor's sequences, but each getter returns the stored list
 * itself, so callers can edit entries in place before the next save. Version decides which
 * converter UserDataLoader uses to write the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Mobile.Models;

namespace LormeNix.BuilderProducts.Mobile.Persistence
{
    /// <summary>
    /// A class representing user interactions
    /// </summary>
    public sealed class UserData
    {
        /// <summary>
        /// The schema number; each converter writes bytes only when this equals its own version, so
        /// 1, 2 and 3 are the values that produce output.
        /// </summary>
        private readonly ushort _version;
        private readonly bool _firstLaunch;
        /// <summary>
        /// Only schema 3 stores this; loads from schema 1 or 2 supply new Version(), which is 0.0.
        /// </summary>
        private readonly Version _lastOpenedVersion;
        private readonly DesignRegion _designRegion;
        private readonly string _selectedMaterialSpecies;
        private readonly List<SearchHistoryEntryModel> _searchHistoryEntryModels;
        private readonly List<MyListEntryModel> _myListEntryModels;
        private readonly List<RecentViewedEntryModel> _recentViewedModels;

        public UserData(ushort version, bool firstLaunch, Version lastOpenedVersion, DesignRegion designRegion, string selectedMaterialSpecies, IEnumerable<SearchHistoryEntryModel> searchHistoryEntryModels,
                        IEnumerable<MyListEntryModel> myListEntryModels, IEnumerable<RecentViewedEntryModel> recentViewedEntryModels)
        {
            _version = version;
            _firstLaunch = firstLaunch;
            _designRegion = designRegion;
            _selectedMaterialSpecies = selectedMaterialSpecies;
            // ToList copies the sequences, so later changes to the caller's sources do not reach
            // this object; a null sequence throws ArgumentNullException.
            _searchHistoryEntryModels = searchHistoryEntryModels.ToList();
            _myListEntryModels = myListEntryModels.ToList();
            _recentViewedModels = recentViewedEntryModels.ToList();
            _lastOpenedVersion = lastOpenedVersion;
        }

        public ushort Version
        {
            get { return _version; }
        }

        public bool FirstLaunch
        {
            get { return _firstLaunch; }
        }

        public Version LastOpenedVersion
        {
            get { return _lastOpenedVersion;  }
        }

        public DesignRegion DesignRegion
        {
            get { return _designRegion; }
        }

        public string SelectedMaterialSpecies
        {
            get { return _selectedMaterialSpecies; }
        }

        /// <summary>
        /// Because the stored list is returned rather than a copy, additions or removals here
        /// change what the next SaveData writes.
        /// </summary>
        public List<SearchHistoryEntryModel> SearchHistoryModels
        {
            get { return _searchHistoryEntryModels; }
        }

        public List<MyListEntryModel> MyListModels
        {
            get { return _myListEntryModels; }
        }

        public List<RecentViewedEntryModel> RecentViewedEntryModels
        {
            get { return _recentViewedModels; }
        }
    }
}
