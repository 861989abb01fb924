/*
 * Produces short heading labels for a design region and a species filter.
 */
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.Reporting
{
    public class ReportLabelBuilder : IReportLabelBuilder
    {
        // Constants
        private static readonly string _allSpeciesLabel = "All Available Species";
        private static readonly string _speciesLabel = "Species:";
        private static readonly string _usRegionLabel = "US";
        private static readonly string _caRegionLabel = "CA";

        // Public functions
        public string CreateRegionLabel(DesignRegion region)
        {
            // Only the enum's default value maps to "US"; every other region value maps to "CA".
            return region != default(DesignRegion)
                       ? _caRegionLabel
                       : _usRegionLabel;
        }

        public string CreateSpeciesFilterLabel(string speciesFilter)
        {
            // A blank filter gives "All Available Species", and "spf" gives "Species: SPF".
            string output = string.IsNullOrWhiteSpace(speciesFilter) ?
                _allSpeciesLabel :
                $"{_speciesLabel} {speciesFilter.ToUpper()}";

            return output;
        }
    }
}
