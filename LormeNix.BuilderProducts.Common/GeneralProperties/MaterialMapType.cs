/*
 * Material map kinds, numbered from 0, so GoTo is the default value.
 */
namespace LormeNix.BuilderProducts.Common.GeneralProperties
{
  public enum MaterialMapType : byte
  {
    GoTo,
    CompetitorRef,
    RelatedProduct
  }
}
