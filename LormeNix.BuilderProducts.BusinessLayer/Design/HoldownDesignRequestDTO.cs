/*
 * Settable input for a holdown design query. AnchorDiameter is nullable so it can be left
 * unspecified, while unset enum and float properties keep their defaults.
 */
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  [ExcludeFromCodeCoverage]
  public sealed class HoldownDesignRequestDTO
  {
    public DesignRegion Region { get; set; }
    public LoadMaterial Material { get; set; }
    public float VerticalMemberThickness { get; set; }
    public float Tension { get; set; }
    public float? AnchorDiameter { get; set; }
  }
}
