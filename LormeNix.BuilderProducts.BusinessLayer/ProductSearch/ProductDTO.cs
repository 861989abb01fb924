/*
 * Represents one product in a search result as read-only data; ProductSearchResultDTO carries a
 * sequence of these together with TotalPages, CurrentPage and ResultsPerPage. It shares most
 * fields with ProductListEntryDetailDTO but has no UPC codes or container quantity, and it adds
 * ReferenceName.
 */
using System;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Common.MaterialTypes;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductSearch
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ProductDTO
    {
        #region Constructors

        /// <summary>
        /// Nothing is validated or defaulted: null strings stay null, and each enum is stored next
        /// to its display string with no check that the two match.
        /// </summary>
        public ProductDTO(Guid id, string name, string description, string category, MaterialCategoryType categoryType, string connectorGroupName, ConnectorGroup connectorGroup, string connectorSubgroupName, ConnectorSubgroup connectorSubgroup, string series, string subtype, decimal msrp, string referenceName)
        {
            Id = id;
            Name = name;
            Description = description;
            Category = category;
            CategoryType = categoryType;
            ConnectorGroupName = connectorGroupName;
            ConnectorGroup = connectorGroup;
            ConnectorSubgroupName = connectorSubgroupName;
            ConnectorSubgroup = connectorSubgroup;
            Series = series;
            Subtype = subtype;
            Msrp = msrp;
            ReferenceName = referenceName;
        }

        #endregion

        #region Properties

        public Guid Id { get; }

        public string Name { get; }

        public string Description { get; }

        public string Category { get; }

        public MaterialCategoryType CategoryType { get; }

        public string ConnectorGroupName { get; }

        public ConnectorGroup ConnectorGroup { get; }

        public string ConnectorSubgroupName { get; }

        public ConnectorSubgroup ConnectorSubgroup { get; }

        public string Series { get; }

        public string Subtype { get; }

        public decimal Msrp { get; }

        public string ReferenceName { get; }

        #endregion
    }
}
