/*
 * Flattens one product's details, chosen image and schedule items into the read-only display
 * values for one row of the product images report. The model builds one of these per resolved
 * product, and the report reads these properties when it fills its data table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;

namespace LormeNix.BuilderProducts.Reporting.ProductImages
{
    public sealed class ProductImagesEntryItem
    {
        public ProductImagesEntryItem(ProductDetailsDTO detailsDTO, ProductImageDTO productImageDTO, IEnumerable<ProductScheduleItem> scheduleItems, int? quantity)
        {
            if (detailsDTO == null)
                throw new ArgumentNullException(nameof(detailsDTO));

            if (productImageDTO == null)
                throw new ArgumentNullException(nameof(productImageDTO));

            if (scheduleItems == null)
                throw new ArgumentNullException(nameof(scheduleItems));

            Name = detailsDTO.Name;
            Quantity = quantity;
            ImageUri = productImageDTO.MediumUri.AbsoluteUri;
            // Certification names are joined with a comma and space, so "A" and "B" give "A, B".
            // No certifications give an empty string, which the report later prints as "None".
            CodeReports = string.Join(", ", detailsDTO.Certifications.Select(x => x.Name));
            ScheduleItems = scheduleItems;
        }

        public string Name { get; }
        public int? Quantity { get; }
        public string ImageUri { get; }
        public string CodeReports { get; }
        public IEnumerable<ProductScheduleItem> ScheduleItems { get; }
    }
}
