/*
 * Settable input for a shear connector design query. The two flags state whether the level
 * connects to the roof system and whether it connects to the foundation.
 */
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  [ExcludeFromCodeCoverage]
  public sealed class ShearConnectorDesignRequestDTO
  {
    public DesignRegion Region { get; set; }
    public LoadMaterial Material { get; set; }
    public float BracedWallLength { get; set; }
    public float Shear { get; set; }
    public bool LevelConnectsToRoofSystem { get; set; }
    public bool LevelConnectsToFoundation { get; set; }
  }
}
