using System;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductSearch
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ProductSuggestionDTO
    {
        #region Constructors

        /// <summary>
        /// A light search hit carrying an Id, a name and one flag, with no price or category,
        /// unlike ProductDTO.
        /// </summary>
        public ProductSuggestionDTO(Guid id, string name, bool isLormenixManufactured)
        {
            Id = id;
            Name = name;
            IsLormenixManufactured = isLormenixManufactured;
        }

        #endregion

        #region Properties

        public Guid Id { get; }

        public string Name { get; }
        
        public bool IsLormenixManufactured { get; }

        #endregion
    }
}
