/*
 * Collects the criteria of a paged product search in a mutable request object: paging, region,
 * search term and its type, sort option, and a set of optional filters. Every filter is nullable,
 * so an unset filter can be told apart from zero or from an enum's default value.
 */
using System.Diagnostics.CodeAnalysis;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.MaterialTypes;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductSearch
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class ProductSearchRequestDTO
    {
        #region Properties

        /// <summary>
        /// Page and ItemsPerPage are plain ints. They default to zero and are not range-checked
        /// here.
        /// </summary>
        public int Page { get; set; }
        public int ItemsPerPage { get; set; }
        public DesignRegion Region { get; set; }
        public string SearchTerm { get; set; }
        public SortOption SelectedSort { get; set; }
        public SearchTermType SelectedSearchTermType { get; set; }
        /// <summary>
        /// Minimum and maximum are separate nullable values, so either bound can be given alone.
        /// Nothing here checks that the minimum does not exceed the maximum.
        /// </summary>
        public decimal? MinMsrp { get; set; }
        public decimal? MaxMsrp { get; set; }
        public Finish? SelectedFinish { get; set; }
        public int? MinContainerQuantity { get; set; }
        public int? MaxContainerQuantity { get; set; }
        public MaterialCategoryType? SelectedCategoryType { get; set; }
        /// <summary>
        /// SelectedType is a raw nullable int, unlike the other selections, which are nullable
        /// enums.
        /// </summary>
        public int? SelectedType { get; set; }
        public ConnectorGroup? SelectedConnectorGroup { get; set; }
        public ConnectorSubgroup? SelectedConnectorSubgroup { get; set; }

        #endregion


    }
}
