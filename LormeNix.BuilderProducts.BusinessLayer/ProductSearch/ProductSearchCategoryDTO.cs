using LormeNix.BuilderProducts.Common.MaterialTypes;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductSearch
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ProductSearchCategoryDTO
    {
        #region Constructors

        /// <summary>
        /// Wraps a single MaterialCategoryType and adds no other data or checks.
        /// </summary>
        public ProductSearchCategoryDTO(MaterialCategoryType materialCategoryType)
        {
            MaterialCategoryType = materialCategoryType;
        }
        #endregion

        #region Properties

        public MaterialCategoryType MaterialCategoryType { get; }

        #endregion
    }
}
