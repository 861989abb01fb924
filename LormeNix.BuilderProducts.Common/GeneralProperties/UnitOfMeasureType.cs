/*
 * Unit types as byte values: None is 0, Each is 1, through Bucket at 9.
 */
namespace LormeNix.BuilderProducts.Common.GeneralProperties
{
  public enum UnitOfMeasureType : byte
  {
    None = 0,
    Each,
    Bag,
    Box,
    Carton,
    Pallet,
    DisplayCard,
    Kit,
    Pair,
    Bucket
  }
}
