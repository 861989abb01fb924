/*
 * Settable input for a mechanical anchor design query. It describes fixture and concrete
 * thickness, braced segment length, concrete strength and condition, and the shear to carry; no
 * property is nullable.
 */
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class MechanicalAnchorDesignRequestDTO
  {
    public DesignRegion Region { get; set; }
    public float TotalFixtureThickness { get; set; }
    public float BracedSegmentLength { get; set; }
    public LoadDurationFactor ConcreteCompressiveStrength { get; set; }
    public float ConcreteThickness { get; set; }
    public LoadMaterial ConcreteCondition { get; set; }
    public float Shear { get; set; }
  }
}
