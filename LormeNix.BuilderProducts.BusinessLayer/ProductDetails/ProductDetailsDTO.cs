/*
 * Holds the full details of one product as read-only data: identity, names, category, connector
 * group and subgroup, series, finish, price, weight, container quantity, and nested property and
 * certification records. The constructor sets every value once and the properties only have
 * getters. The nested ConnectorPropertyDTO and CertificationDTO items are read-only in the same
 * way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Common.MaterialTypes;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductDetails
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ProductDetailsDTO
    {
        #region Constructors

        /// <summary>
        /// The constructor takes each display string alongside its enum (Category with
        /// CategoryType, ConnectorGroupName with ConnectorGroup, ConnectorSubgroupName with
        /// ConnectorSubgroup) and stores both as given, with no check that the pair agrees.
        /// </summary>
        public ProductDetailsDTO(Guid id, string name, string description, string category, MaterialCategoryType categoryType, string connectorGroupName, ConnectorGroup connectorGroup, string connectorSubgroupName, ConnectorSubgroup connectorSubgroup, string series, string finish, decimal msrp, float weight, int containerQuantity, IEnumerable<ConnectorPropertyDTO> connectorProperties, IEnumerable<CertificationDTO> certifications)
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
            Finish = finish;
            Msrp = msrp;
            Weight = weight;
            ContainerQuantity = containerQuantity;
            // Null sequences are replaced with empty ones, so ConnectorProperties and
            // Certifications are never null. All other arguments, including null strings, are
            // stored exactly as passed.
            ConnectorProperties = connectorProperties ?? Enumerable.Empty<ConnectorPropertyDTO>();
            Certifications = certifications ?? Enumerable.Empty<CertificationDTO>();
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

        public string Finish { get; }

        public decimal Msrp { get; }

        public float Weight { get; }

        public int ContainerQuantity { get; }

        public IEnumerable<ConnectorPropertyDTO> ConnectorProperties { get; }

        public IEnumerable<CertificationDTO> Certifications { get; }

        #endregion
    }
}
