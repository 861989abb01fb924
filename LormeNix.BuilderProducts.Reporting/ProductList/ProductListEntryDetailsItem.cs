/*
 * Immutable row for a product list report. The constructor copies product details from a
 * ProductListEntryDetailDTO, and takes quantity, price and comment from the caller for each entry.
 */
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using System;

namespace LormeNix.BuilderProducts.Reporting.ProductList
{
    public sealed class ProductListEntryDetailsItem
    {
        #region Properties

        public string Name { get; }

        public string Description { get; }

        public string ConnectorGroupName { get; }

        public string Series { get; }

        public int Quantity { get; }

        public string UpcEach { get; }

        public string UpcContainer { get; }

        public decimal Msrp { get; }

        public int ContainerQuantity { get; }

        /// <summary>
        /// Null when the caller gives no price. Msrp is copied from the detail object and cannot be
        /// null.
        /// </summary>
        public decimal? Price { get; }

        public string Comment { get; }

        #endregion

        #region Constructors

        public ProductListEntryDetailsItem(
            ProductListEntryDetailDTO productListEntryDetail,
            int quantity,
            decimal? price,
            string comment)
        {
            if (productListEntryDetail is null)
            {
                // Fails before any property is set, so no half-filled item can exist.
                throw new ArgumentNullException(nameof(productListEntryDetail));
            }

            Name = productListEntryDetail.Name;
            Description = productListEntryDetail.Description;
            ConnectorGroupName = productListEntryDetail.ConnectorGroupName;
            Series = productListEntryDetail.Series;
            // Quantity comes from the argument, while ContainerQuantity is copied from the detail
            // object.
            Quantity = quantity;
            ContainerQuantity = productListEntryDetail.ContainerQuantity;
            UpcEach = productListEntryDetail.UpcEach;
            UpcContainer = productListEntryDetail.UpcContainer;
            Msrp = productListEntryDetail.Msrp;
            Price = price;
            Comment = comment;
        }

        #endregion
    }
}
