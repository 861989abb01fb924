/*
 * Settable input for a product conversion search: a search term and the design region to search
 * within.
 */
using LormeNix.BuilderProducts.Common.GeneralProperties;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
  [ExcludeFromCodeCoverage]
  public sealed class ProductConversionRequestDTO
  {
    public string SearchTerm { get; set; }
    public DesignRegion DesignRegion { get; set; }
  }
}
