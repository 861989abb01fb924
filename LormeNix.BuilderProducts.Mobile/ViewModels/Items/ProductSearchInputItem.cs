/*
 * Presents a ProductSearchRequestDTO as index-based picker state for a search filter screen. The
 * constructor builds lists pairing display text with values for search term type, sort, finish,
 * connector group and connector subgroup, and finds the index that matches each of the DTO's
 * current values. Each Selected...Option setter stores the index and writes the chosen value
 * straight back into the shared DTO. Changing the connector group clears the subgroup, rebuilds
 * the subgroup list from the mapper and raises ConnectorGroupChanged. Index 0 is treated as the
 * default in every list, and AppliedOptionCount relies on this.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.Common;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
    public sealed class ProductSearchInputItem
    {
        #region Members and Events

        /// <summary>
        /// Raised only when SelectedConnectorGroupOption is set to a different index, after the
        /// subgroup list has been rebuilt; Reset does not raise it.
        /// </summary>
        public event EventHandler? ConnectorGroupChanged;

        /// <summary>
        /// Shared with the caller and mutated by every setter and by Reset, so the caller's DTO
        /// always reflects the latest selection.
        /// </summary>
        private readonly ProductSearchRequestDTO _productSearchInput;

        private readonly DisplayStringResolver _displayStringResolver = new DisplayStringResolver();
        private readonly ConnectorGroupMapper _connectorGroupMapper = new ConnectorGroupMapper();

        /// <summary>
        /// Each list pairs the text exposed by the matching ...Options property with the value
        /// written to the DTO, and the matching index field points into it.
        /// </summary>
        private readonly List<KeyValuePair<string, SearchTermType>> _searchByOptions = new List<KeyValuePair<string, SearchTermType>>();
        private readonly List<KeyValuePair<string, SortOption>> _sortByOptions = new List<KeyValuePair<string, SortOption>>();
        /// <summary>
        /// Finish, group and subgroup values are nullable so that a leading "All" entry can map to
        /// null, meaning no filter.
        /// </summary>
        private readonly List<KeyValuePair<string, Finish?>> _finishOptions = new List<KeyValuePair<string, Finish?>>();
        private readonly List<KeyValuePair<string, ConnectorGroup?>> _connectorGroupOptions = new List<KeyValuePair<string, ConnectorGroup?>>();
        private readonly List<KeyValuePair<string, ConnectorSubgroup?>> _connectorSubgroupOptions = new List<KeyValuePair<string, ConnectorSubgroup?>>();

        // Default values
        private static readonly string _allSelectionString = "All";

        /// <summary>
        /// Each index stays 0 unless the constructor finds a matching entry, and an index of 0
        /// counts as not applied in AppliedOptionCount.
        /// </summary>
        private int _selectedSearchByOption = 0;
        private int _selectedSortByOption = 0;
        private int _selectedFinishOption = 0;
        private int _selectedConnectorGroupOption = 0;
        private int _selectedConnectorSubgroupOption = 0;

        #endregion // Members and Events

        #region Constructors

        public ProductSearchInputItem(ProductSearchRequestDTO productSearchInput)
        {
            _productSearchInput = productSearchInput ?? throw new ArgumentNullException();

            // Populate and select current search by option by checking for set SearchTermType
            foreach (var searchByOption in Enum.GetValues(typeof(SearchTermType)).Cast<SearchTermType>())
            {
                var displayString = _displayStringResolver.GetEnumDisplayName(searchByOption);
                _searchByOptions.Add(new KeyValuePair<string, SearchTermType>(displayString, searchByOption));
                // Entries follow Enum.GetValues order, so the selected index is the matching
                // value's position among the enum values.
                if (_productSearchInput.SelectedSearchTermType == searchByOption)
                {
                    _selectedSearchByOption = _searchByOptions.Count - 1;
                }
            }

            // Populate and select current sort option by checking for set SortOption (ignoring some sorts not shown to user)
            foreach (var sortByOption in Enum.GetValues(typeof(SortOption))
                                             .OfType<SortOption>()
                                             .Where(x => x != SortOption.Available && x != SortOption.Unavailable))
            {
                var displayString = _displayStringResolver.GetEnumDisplayName(sortByOption);
                _sortByOptions.Add(new KeyValuePair<string, SortOption>(displayString, sortByOption));
                // Available and Unavailable are filtered out above, so if the DTO holds either of
                // them the sort index stays 0.
                if (_productSearchInput.SelectedSort == sortByOption)
                {
                    _selectedSortByOption = _sortByOptions.Count - 1;
                }
            }

            // Populate and select current finish option by building list in alphanumeric order by display string and then get index of current finish
            _finishOptions.Add(new KeyValuePair<string, Finish?>(_allSelectionString, null));
            // The named finishes are sorted by their split camel-case text and appended after
            // "All", which keeps "All" at index 0.
            _finishOptions.AddRange(Enum.GetValues(typeof(Finish))
                                        .Cast<Finish>()
                                        .Select(x => new KeyValuePair<string, Finish?>(x.ToString().SplitCamelCase(), x))
                                        .OrderBy(x => x.Key));
            // A null finish matches "All", and every Finish value is in the list, so First finds
            // an entry.
            var selectedFinishEntry = _finishOptions.First(x => x.Value == _productSearchInput.SelectedFinish);
            _selectedFinishOption = _finishOptions.IndexOf(selectedFinishEntry);

            // Populate connector group list and select current connector group option by building list in alphanumeric order by display string and then get index of current connector group
            _connectorGroupOptions.Add(new KeyValuePair<string, ConnectorGroup?>(_allSelectionString, null));
            _connectorGroupOptions.AddRange(Enum.GetValues(typeof(ConnectorGroup))
                                                .Cast<ConnectorGroup>()
                                                .Where(x => 
                                                {
                                                    // None, Unknown and InspectionClips are left out of
                                                    // the group choices.
                                                    switch (x)
                                                    {
                                                        case ConnectorGroup.None:
                                                        case ConnectorGroup.Unknown: return false;
                                                        default: return x != ConnectorGroup.InspectionClips;
                                                    };
                                                })
                                                .Select(x => new KeyValuePair<string, ConnectorGroup?>(_connectorGroupMapper.GetConnectorGroupDisplayName(x), x))
                                                .OrderBy(x => x.Key));

            // The DTO's group must be null or one of the listed groups; a group such as None has
            // no entry, and First then throws InvalidOperationException.
            var selectedConnectorGroupEntry = _connectorGroupOptions.First(x => x.Value == _productSearchInput.SelectedConnectorGroup);
            _selectedConnectorGroupOption = _connectorGroupOptions.IndexOf(selectedConnectorGroupEntry);

            // Populate connector subgroup list and select current subgroup option
            _connectorSubgroupOptions.Add(new KeyValuePair<string, ConnectorSubgroup?>(_allSelectionString, null));
            // This call clears the list and re-adds "All" itself, and it reads
            // _selectedConnectorGroupOption, so the group index must be set before it runs.
            UpdateConnectorSubgroupOptions();

            // When the stored subgroup is not among the selected group's subgroups, FirstOrDefault
            // returns a default pair that IndexOf cannot find, so the index falls back to 0
            // ("All"); the DTO's subgroup is left unchanged.
            var selectedConnectorSubgroupEntry = _connectorSubgroupOptions.FirstOrDefault(x => x.Value == _productSearchInput.SelectedConnectorSubgroup);
            _selectedConnectorSubgroupOption = _connectorSubgroupOptions.IndexOf(selectedConnectorSubgroupEntry) != -1 ? _connectorSubgroupOptions.IndexOf(selectedConnectorSubgroupEntry) : 0;
        }

        #endregion // Constructors

        #region Public Methods

        // Returns product search input DTO object
        public ProductSearchRequestDTO ProductSearchInput => _productSearchInput;

        // Returns count of options applied by user
        public int AppliedOptionCount
        {
            get
            {
                // Counts lists whose selection is not at index 0; for example, a group at index 3
                // and a subgroup at index 2 with everything else at its default gives 2.
                var count = 0;

                if (_selectedSearchByOption != 0) { count++; }

                if (_selectedSortByOption != 0) { count++; }

                if (_selectedFinishOption != 0) { count++; }

                if (_selectedConnectorGroupOption != 0) { count++; }

                if (_selectedConnectorSubgroupOption != 0) { count++; }

                return count;
            }
        }

        // List of search by options
        public IEnumerable<string> SearchByOptions => _searchByOptions.Select(x => x.Key);

        public int SelectedSearchByOption
        {
            get => _selectedSearchByOption;
            set
            {
                _selectedSearchByOption = value;
                // The value is used directly as a list index, so an out-of-range index throws
                // ArgumentOutOfRangeException after the field has already taken the new value; the
                // other setters behave the same way.
                _productSearchInput.SelectedSearchTermType = _searchByOptions[value].Value;
            }
        }

        // List of sort by options
        public IEnumerable<string> SortByOptions => _sortByOptions.Select(x => x.Key);

        public int SelectedSortByOption
        {
            get => _selectedSortByOption;
            set
            {
                _selectedSortByOption = value;
                _productSearchInput.SelectedSort = _sortByOptions[value].Value;
            }
        }

        // List of finish options
        public IEnumerable<string> FinishOptions => _finishOptions.Select(x => x.Key);

        public int SelectedFinishOption
        {
            get => _selectedFinishOption;
            set
            {
                _selectedFinishOption = value;
                _productSearchInput.SelectedFinish = _finishOptions[value].Value;
            }
        }

        // List of connector group options
        public IEnumerable<string> ConnectorGroupOptions => _connectorGroupOptions.Select(x => x.Key);

        public int SelectedConnectorGroupOption
        {
            get => _selectedConnectorGroupOption;
            set
            {
                // Setting the same index again is a no-op, so the current subgroup choice survives
                // and no event fires.
                if (_selectedConnectorGroupOption != value)
                {
                    _selectedConnectorGroupOption = value;
                    _productSearchInput.SelectedConnectorGroup = _connectorGroupOptions[value].Value;
                    // The old subgroup may not belong to the new group, so it is cleared to match
                    // the subgroup index, which the rebuild below sets to 0.
                    _productSearchInput.SelectedConnectorSubgroup = null;

                    UpdateConnectorSubgroupOptions();
                    // Raised after the rebuild so that handlers reading ConnectorSubgroupOptions
                    // see the new group's entries.
                    ConnectorGroupChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        // List of connector subgroup options
        public IEnumerable<string> ConnectorSubgroupOptions => _connectorSubgroupOptions.Select(x => x.Key);

        public int SelectedConnectorSubgroupOption
        {
            get => _selectedConnectorSubgroupOption;
            set
            {
                _selectedConnectorSubgroupOption = value;
                // Subgroup indices refer to the list built for the current group and shift
                // whenever the group changes.
                _productSearchInput.SelectedConnectorSubgroup = _connectorSubgroupOptions[value].Value;
            }
        }

        /// <summary>
        /// Writes fixed defaults into the DTO, zeroes every index and rebuilds the subgroup list;
        /// because the group index is zeroed first, that list ends up holding only "All".
        /// </summary>
        public void Reset()
        {
            _productSearchInput.SelectedSearchTermType = SearchTermType.ProductNameOrReferenceName;
            _productSearchInput.SelectedSort = SortOption.Featured;
            _productSearchInput.SelectedFinish = null;
            _productSearchInput.SelectedConnectorGroup = null;
            _productSearchInput.SelectedConnectorSubgroup = null;

            _selectedSearchByOption = 0;
            _selectedSortByOption = 0;
            _selectedFinishOption = 0;
            _selectedConnectorGroupOption = 0;
            _selectedConnectorSubgroupOption = 0;
            UpdateConnectorSubgroupOptions();
        }

        #endregion // Public Methods

        #region Private Methods

        /// <summary>
        /// Rebuilds the list from scratch: "All" at index 0, then the mapper's subgroups for the
        /// selected group in the order the mapper returns them, with None skipped. It also resets
        /// the subgroup index to 0, but it does not change the DTO.
        /// </summary>
        private void UpdateConnectorSubgroupOptions()
        {
            _selectedConnectorSubgroupOption = 0;
            _connectorSubgroupOptions.Clear();
            _connectorSubgroupOptions.Add(new KeyValuePair<string, ConnectorSubgroup?>(_allSelectionString, null));

            // Index 0 is "All" with a null value, so this guard is what makes the null-forgiving
            // .Value! below safe to dereference; for example, group index 2 looks up the group
            // stored at that list position.
            if (_selectedConnectorGroupOption != 0)
            {
                foreach (var connectorSubgroup in _connectorGroupMapper.GetConnectorSubgroups(_connectorGroupOptions[_selectedConnectorGroupOption].Value!.Value))
                {
                    if (connectorSubgroup != ConnectorSubgroup.None)
                    {
                        _connectorSubgroupOptions.Add(new KeyValuePair<string, ConnectorSubgroup?>(_connectorGroupMapper.GetConnectorSubgroupDisplayName(connectorSubgroup), connectorSubgroup));
                    }
                }
            }
        }

        #endregion // Private Methods
    }
}
