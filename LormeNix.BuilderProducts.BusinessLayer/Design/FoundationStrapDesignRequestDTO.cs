/*
 * Settable input for a foundation strap design query, combining concrete and wood framing
 * dimensions with the tension to resist.
 */
using LormeNix.BuilderProducts.Common.Design;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  [ExcludeFromCodeCoverage]
  public sealed class FoundationStrapDesignRequestDTO
  {
    public DesignRegion Region { get; set; }
    public SeismicDesignCategories SeismicDesignCategories { get; set; }
    public LoadMaterial ConcreteCondition { get; set; }
    public LoadCase InstallLocation { get; set; }
    public bool RimJoistInstallation { get; set; }
    /// <summary>
    /// Nullable, so the wood post size can be omitted as null. The other dimensions default to zero
    /// when unset.
    /// </summary>
    public float? WoodPostSize { get; set; }
    public float StemwallThickness { get; set; }
    public float Tension { get; set; }
    public float RimJoistDepth { get; set; }
    public float DeckingThickness { get; set; }
    public float WallBottomPlateTotalThickness { get; set; }
  }
}
