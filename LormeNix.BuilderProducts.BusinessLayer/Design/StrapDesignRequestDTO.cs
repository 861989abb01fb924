/*
 * Settable input for a strap design query that spans an upper and a lower wall joined across the
 * rim board and floor decking, with the tension the strap must carry.
 */
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  [ExcludeFromCodeCoverage]
  public sealed class StrapDesignRequestDTO
  {
    public DesignRegion Region { get; set; }
    public LoadMaterial WallWoodPostSpecies { get; set; }
    public float UpperWallWoodPostTotalThickness { get; set; }
    public float UpperWallBottomPlateTotalThickness { get; set; }
    public float LowerWallWoodPostTotalThickness { get; set; }
    public float LowerWallTopPlateTotalThickness { get; set; }
    /// <summary>
    /// The wall heights are nullable, so either can be left unspecified as null. The thickness and
    /// depth values default to zero when unset.
    /// </summary>
    public float? UpperWallHeight { get; set; }
    public float? LowerWallHeight { get; set; }
    public float RimBoardDepth { get; set; }
    public float FloorDeckingThickness { get; set; }
    public float Tension { get; set; }
  }
}
