/*
 * Holds one product row of a product list as read-only data: names, category, connector group and
 * subgroup, series, subtype, two UPC codes, price and container quantity. ProductListDTO carries a
 * sequence of these in ProductDetails, alongside a separate InvalidProducts sequence of
 * InvalidProductDTO records.
 */
using System;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Common.MaterialTypes;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductLists
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ProductListEntryDetailDTO
    {
        #region Constructors

        /// <summary>
        /// Unlike ProductDetailsDTO, this constructor takes no nested sequences, so no argument is
        /// replaced with an empty default. Every value, including null strings, is stored exactly
        /// as passed.
        /// </summary>
        public ProductListEntryDetailDTO(Guid id, string name, string description, string category, MaterialCategoryType categoryType, string connectorGroupName, ConnectorGroup connectorGroup, string connectorSubgroupName, ConnectorSubgroup connectorSubgroup, string series, string subtype, string upcEach, string upcContainer, decimal msrp, int containerQuantity)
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
            // UpcEach and UpcContainer are two separate codes stored side by side. Nothing here
            // ties ContainerQuantity to UpcContainer or checks either value.
            UpcEach = upcEach;
            UpcContainer = upcContainer;
            Msrp = msrp;
            ContainerQuantity = containerQuantity;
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

        public string UpcEach { get; }

        public string UpcContainer { get; }

        public decimal Msrp { get; }

        public int ContainerQuantity { get; }

        #endregion
    }
}
