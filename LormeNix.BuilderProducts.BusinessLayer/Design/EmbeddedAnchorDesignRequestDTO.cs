/*
 * Settable input for an embedded anchor design query. No property is nullable, so any enum left
 * unset holds its default value and any float holds zero.
 */
using LormeNix.BuilderProducts.Common.Design;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  [ExcludeFromCodeCoverage]
  public sealed class EmbeddedAnchorDesignRequestDTO
  {
    public DesignRegion Region { get; set; }
    public SeismicDesignCategories SeismicDesignCategories { get; set; }
    public LoadCase InstallLocation { get; set; }
    public float StemwallThickness { get; set; }
    public float Tension { get; set; }
  }
}
