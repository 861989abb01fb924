using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Schedules
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class FastenerDetailDTO
    {
        #region Constructors

        /// <summary>
        /// One fastener line of a schedule. The quantity is not range-checked, and
        /// connectionPosition is free text stored as given.
        /// </summary>
        public FastenerDetailDTO(Guid fastenerId, string fastenerName, int quantity, string connectionPosition)
        {
            FastenerId = fastenerId;
            FastenerName = fastenerName;
            Quantity = quantity;
            ConnectionPosition = connectionPosition;
        }

        #endregion

        #region Properties

        public Guid FastenerId { get; }

        public string FastenerName { get; }

        public int Quantity { get; }

        public string ConnectionPosition { get; }

        #endregion
    }
}
