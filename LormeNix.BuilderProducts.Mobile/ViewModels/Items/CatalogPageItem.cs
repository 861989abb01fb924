namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
    using System;
    using LormeNix.BuilderProducts.BusinessLayer.Catalog;

    /// <summary>Data for a view of a catalog page.</summary>
    public sealed class CatalogPageItem
    {
        private readonly int _pageNumber;
        private readonly Uri _pageUri;
        private readonly byte[] _pageData;

        public CatalogPageItem(CatalogPageDTO page, byte[] pageData)
        {
            if (page == null)
            {
                throw new ArgumentNullException("page");
            }

            _pageNumber = page.PageNumber;
            _pageUri = page.PageUri;
            // The array is kept by reference, so later changes by the caller show through
            // PageData. A null array is accepted and returned as is.
            _pageData = pageData;
        }

        /// <summary>Gets page number.</summary>
        public int PageNumber => _pageNumber;

        /// <summary>Gets catalog page uri (used for sharing).</summary>
        public Uri PageUri => _pageUri;

        /// <summary>Gets downloaded raw data for the catalog page.</summary>
        public byte[] PageData => _pageData;
    }
}
