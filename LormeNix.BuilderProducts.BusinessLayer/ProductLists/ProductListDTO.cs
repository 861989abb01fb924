using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductLists
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class ProductListDTO
    {
        #region Constructors

        /// <summary>
        /// Both inputs fall back to empty sequences, so neither property is ever null. Nothing
        /// checks that an Id appears in only one of the two lists.
        /// </summary>
        public ProductListDTO(IEnumerable<ProductListEntryDetailDTO> productDetails, IEnumerable<InvalidProductDTO> invalidProducts)
        {
            ProductDetails = productDetails ?? Enumerable.Empty<ProductListEntryDetailDTO>();
            InvalidProducts = invalidProducts ?? Enumerable.Empty<InvalidProductDTO>();
        }

        #endregion

        #region Properties

        public IEnumerable<ProductListEntryDetailDTO> ProductDetails { get; }

        public IEnumerable<InvalidProductDTO> InvalidProducts { get; }

        #endregion
    }
}
