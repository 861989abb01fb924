/*
 * Holds one product search result for display: product fields copied from a ProductDTO at
 * construction, plus optional thumbnail bytes. The constructor rejects a null DTO, and only
 * ThumbnailData can be set later, so a thumbnail can be supplied or replaced after the item exists
 * while the other values stay fixed.
 */
using System;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;

namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
    public class SearchResultProductItem
    {
        #region Private Fields

        private readonly Guid _id;
        private readonly string _name;
        private readonly string _description;
        private readonly string _group;
        private readonly string _series;
        private readonly string _subgroup;
        private readonly string _referenceName;

        /// <summary>
        /// Null when no thumbnail is available; the array reference is stored as given rather than
        /// copied.
        /// </summary>
        private byte[]? _thumbnailData;

        #endregion // Private Fields

        #region Public API

        public SearchResultProductItem(ProductDTO productDTO, byte[]? thumbnailData)
        {
            if (productDTO is null) throw new ArgumentNullException(nameof(productDTO));

            _id = productDTO.Id;
            _name = productDTO.Name;
            _description = productDTO.Description;
            // Group and Subgroup come from the DTO's connector group and connector subgroup names,
            // which are already display strings.
            _group = productDTO.ConnectorGroupName;
            _series = productDTO.Series;
            _subgroup = productDTO.ConnectorSubgroupName;
            _referenceName = productDTO.ReferenceName;
            _thumbnailData = thumbnailData;
        }

        public Guid ID => _id;

        public string Name => _name;

        public string Description => _description;

        public string Group => _group;

        public string Series => _series;

        public string Subgroup => _subgroup;

        public string ReferenceName => _referenceName;

        /// <summary>
        /// Setting this swaps the stored reference, so any holder of the previous array keeps the
        /// old bytes.
        /// </summary>
        public byte[]? ThumbnailData
        {
            get => _thumbnailData;
            set => _thumbnailData = value;
        }

        #endregion // Public API
    }
}
