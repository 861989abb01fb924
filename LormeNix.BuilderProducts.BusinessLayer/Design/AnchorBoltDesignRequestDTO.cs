/*
 * Mutable input for an anchor bolt design query, with public setters so it can be filled one
 * property at a time. Nothing checks the values, and unset properties keep their type defaults.
 */
using LormeNix.BuilderProducts.Common.Design;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  [ExcludeFromCodeCoverage]
  public sealed class AnchorBoltDesignRequestDTO
  {
    public DesignRegion Region { get; set; }
    public LoadMaterial SillPlateMaterial { get; set; }
    public float SillPlateThickness { get; set; }
    public float BracedSegmentLength { get; set; }
    public float Shear { get; set; }
    public float EmbedmentDepth { get; set; }
    public bool IsMultiLevel { get; set; }
  }
}
