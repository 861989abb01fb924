/*
 * Copies one fastener line of a schedule (id, connection position, fastener name and quantity)
 * from its DTO and formats it as a single display string.
 */
using System;

using LormeNix.BuilderProducts.BusinessLayer.Schedules;

namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
  public sealed class FastenerDetailItem
  {
    readonly Guid _fastenerId;
    readonly string _connectionPosition;
    readonly string _fastenerName;
    readonly int _quantity;

    public FastenerDetailItem(FastenerDetailDTO fastenerDetailDTO)
    {
      if (fastenerDetailDTO == null)
      {
        throw new ArgumentNullException(nameof(fastenerDetailDTO));
      }

      _fastenerId = fastenerDetailDTO.FastenerId;
      _connectionPosition = fastenerDetailDTO.ConnectionPosition;
      _fastenerName = fastenerDetailDTO.FastenerName;
      _quantity = fastenerDetailDTO.Quantity;
    }

    public Guid FastenerId => _fastenerId;

    public string ConnectionPosition => _connectionPosition;

    public string FastenerName => _fastenerName;

    public int Quantity => _quantity;

    /// <summary>
    /// A quantity below 1 is shown as TBD: quantity 0 gives "TBD - " plus the name, and quantity 3
    /// gives "3 - " plus the name.
    /// </summary>
    public string DisplayValue => string.Format("{0} - {1}", Quantity < 1 ? "TBD" : Quantity.ToString(), FastenerName);
  }
}
