/*
 * Flattens a product details DTO, an image URI and the product's schedule rows into one read-only
 * item for report binding. All three inputs are checked for null, and the optional id is kept as
 * given. Certification names are joined into one CodeReports string: two certifications named A
 * and B give "A, B", and none give an empty string.
 */
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.Reporting
{
    public sealed class ProductDetailsItem
    {

        public ProductDetailsItem(ProductDetailsDTO detailsDTO, string productImageUri, IEnumerable<ProductScheduleItem> scheduleItems, int? id = null)
        {
            if (detailsDTO == null)
            {
                throw new ArgumentNullException(nameof(detailsDTO));
            }

            if (productImageUri == null)
            {
                throw new ArgumentNullException(nameof(productImageUri));
            }

            if (scheduleItems == null)
            {
                throw new ArgumentNullException(nameof(scheduleItems));
            }

            Id = id;
            ImageUri = productImageUri;
            Name = detailsDTO.Name;
            Description = detailsDTO.Description;
            ConnectorGroupName = detailsDTO.ConnectorGroupName;
            Series = detailsDTO.Series;
            Finish = detailsDTO.Finish;
            Msrp = detailsDTO.Msrp;
            ContainerQuantity = detailsDTO.ContainerQuantity;
            CodeReports = string.Join(", ", detailsDTO.Certifications.Select(x => x.Name));
            // Both sequences are stored as the passed references, so a lazily evaluated sequence
            // runs again each time the report enumerates it.
            ConnectorPropertyDTOs = detailsDTO.ConnectorProperties;
            ScheduleItems = scheduleItems;
        }

        public int? Id { get; }
        public string ImageUri { get; }
        public string Name { get; }
        public string Description { get; }
        public string ConnectorGroupName { get; }
        public string Series { get; }
        public string Finish { get; }
        public decimal Msrp { get; }
        public int ContainerQuantity { get; }
        public string CodeReports { get; }
        public IEnumerable<ConnectorPropertyDTO> ConnectorPropertyDTOs { get; }
        public IEnumerable<ProductScheduleItem> ScheduleItems { get; }
    }
}
