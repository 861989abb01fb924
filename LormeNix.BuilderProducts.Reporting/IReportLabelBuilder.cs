/*
 * Declares the contract for turning a design region and a species filter into display label text.
 */
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.Reporting
{
    public interface IReportLabelBuilder
    {
        string CreateRegionLabel(DesignRegion region);
        string CreateSpeciesFilterLabel(string speciesFilter);
    }

}
