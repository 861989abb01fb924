/*
 * Immutable event arguments that carry a material ID together with a quantity for a My List entry.
 */
using System;

namespace LormeNix.BuilderProducts.Mobile.Business
{
    /// <summary>
    /// Arguments for MyList Entries
    /// </summary>
    public sealed class MyListEntryEventArgs : EventArgs
    {
        private readonly Guid _materialID;
        private readonly int _quantity;

        public MyListEntryEventArgs(Guid materialID, int quantity)
        {
            _materialID = materialID;
            _quantity = quantity;
        }

        public Guid MaterialID
        {
            get { return _materialID; }
        }

        public int Quantity
        {
            get { return _quantity; }
        }
    }
}
