/*
 * Product states where Active = 0 is the default, followed by Obsolete = 1 and InDesign = 2.
 */
namespace LormeNix.BuilderProducts.Common.GeneralProperties
{
  public enum ProductStatus : byte
  {
    Active = 0,
    Obsolete,
    InDesign
  }
}
