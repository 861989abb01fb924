/*
 * A My List entry with a fixed material ID and a changeable quantity; the converters store it as
 * 16 GUID bytes followed by the quantity as an unsigned 32-bit value.
 */
using System;

namespace LormeNix.BuilderProducts.Mobile.Models
{
    /// <summary>
    /// Model for My List entries
    /// </summary>
    public sealed class MyListEntryModel
    {
        private readonly Guid _id;
        private int _quantity;

        public MyListEntryModel(Guid id, int quantity)
        {
            _id = id;
            _quantity = quantity;
        }

        public Guid MaterialID
        {
            get { return _id;  }
        }

        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
    }
}
