/*
 * Settable input for a toenailed fastener design query. No property is nullable, so unset enums
 * and floats keep their defaults.
 */
using LormeNix.BuilderProducts.Common.Design;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  [ExcludeFromCodeCoverage]
  public sealed class ToenailedFastenerDesignRequestDTO
  {
    public DesignRegion Region { get; set; }
    public SeismicDesignCategories SeismicDesignCategories { get; set; }
    public LoadMaterial Material { get; set; }
    public float OverallLength { get; set; }
    public float Shear { get; set; }
  }
}
