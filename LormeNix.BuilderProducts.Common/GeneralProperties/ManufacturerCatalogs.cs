/*
 * Catalog values start at 1, so zero has no named member.
 */
namespace LormeNix.BuilderProducts.Common.GeneralProperties
{
  public enum ManufacturerCatalogs : byte
  {
    USP_US = 1,
    USP_CAN = 2
  }
}
