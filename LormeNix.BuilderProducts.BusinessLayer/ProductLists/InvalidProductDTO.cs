using System;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductLists
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class InvalidProductDTO
    {
        #region Constructors

        /// <summary>
        /// Listed apart from ProductDetails in ProductListDTO, this holds only the Id and name.
        /// </summary>
        public InvalidProductDTO(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        #endregion

        #region Properties

        public Guid Id { get; }

        public string Name { get; }

        #endregion
    }
}
