/*
 * Builds one schedule's load rows for the comparison report from a fastener schedule comparison.
 * The constructor copies the schedule names and fastener details, parses the comma-separated
 * species filter into a case-insensitive set, and then groups the load comparisons. Only loads
 * whose species passes the filter and whose duration factor belongs to the region are kept. They
 * are grouped by material and load direction, with one ProductComparisonLoadItem per group. If
 * nothing survives, a single empty load item is added, so the schedule still yields one row when
 * the report flattens its load items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;

namespace LormeNix.BuilderProducts.Reporting.ProductComparison
{
    public sealed class ProductComparisonScheduleItem
    {
        private readonly string _scheduleName;
        private readonly string _fastenerSchedules;
        private readonly string _referenceFastenerSchedules;
        private readonly DesignRegion _region;
        /// <summary>
        /// Case-insensitive, so a filter of "spf" matches a wood species of "SPF".
        /// </summary>
        private readonly HashSet<string> _materialSpeciesFilters = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<ProductComparisonLoadItem> _loadItems = new List<ProductComparisonLoadItem>();

        /// <summary>
        /// Only US and Canada are keys. Any other region makes the lookup in CreateLoadItems throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<DesignRegion, HashSet<LoadDurationFactor>> _loadDurationsByRegion =
            new Dictionary<DesignRegion, HashSet<LoadDurationFactor>>
            {
                {
                    DesignRegion.US, new HashSet<LoadDurationFactor>
                    {
                        LoadDurationFactor._100,
                        LoadDurationFactor._160
                    }
                },
                {
                    DesignRegion.Canada, new HashSet<LoadDurationFactor>
                    {
                        LoadDurationFactor._100,
                        LoadDurationFactor._115
                    }
                }
            };

        public string ScheduleName => this._scheduleName;
        public string FastenerSchedules => this._fastenerSchedules;
        public string ReferenceFastenerSchedules => this._referenceFastenerSchedules;
        public IEnumerable<ProductComparisonLoadItem> LoadItems => this._loadItems;

        public ProductComparisonScheduleItem(FastenerScheduleCompareDTO scheduleComparison, string materialSpeciesFilter, DesignRegion region)
        {
            if (scheduleComparison == null)
            {
                throw new ArgumentNullException(nameof(scheduleComparison));
            }

            // The region must be stored before CreateLoadItems runs, because the filter reads it.
            this._region = region;
            this._scheduleName = scheduleComparison.ScheduleName;
            this._fastenerSchedules = scheduleComparison.FastenerDetails;
            this._referenceFastenerSchedules = scheduleComparison.CompetitorFastenerDetails;

            if (!string.IsNullOrWhiteSpace(materialSpeciesFilter))
            {
                // Splits on commas and trims each entry, so "SPF, Hem-Fir" adds "SPF" and
                // "Hem-Fir". Duplicates collapse in the set.
                var species = materialSpeciesFilter.Split(',').Select(x => x.Trim());
                foreach (var item in species)
                {
                    this._materialSpeciesFilters.Add(item);
                }
            }

            CreateLoadItems(scheduleComparison.LoadDifferences);
        }

        private void CreateLoadItems(IEnumerable<ScheduleLoadCompareDTO> loadComparisons)
        {
            // An empty species set lets every species through. For US, a load with duration _115
            // is dropped even if its species matches. Each distinct pair of material and direction
            // becomes one group.
            var loadGroups = loadComparisons
                .Where(x => (!this._materialSpeciesFilters.Any() || this._materialSpeciesFilters.Contains(x.WoodSpecies))
                    && _loadDurationsByRegion[this._region].Contains(x.LoadDurationFactor))
                .GroupBy(x => new { Material = x.LoadMaterial, Direction = x.LoadDirectionType });

            foreach (var loadGroup in loadGroups)
            {
                this._loadItems.Add(new ProductComparisonLoadItem(loadGroup));
            }

            // The empty placeholder keeps a schedule with no matching loads visible in the report
            // as a single row.
            if (!this._loadItems.Any())
            {
                this._loadItems.Add(new ProductComparisonLoadItem(Enumerable.Empty<ScheduleLoadCompareDTO>()));
            }
        }
    }
}
