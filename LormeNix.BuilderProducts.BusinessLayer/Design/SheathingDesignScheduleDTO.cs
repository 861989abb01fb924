/*
 * Holds one sheathing nailing schedule: the fastener, the edge and intermediate nail spacing, and
 * both a unit shear capacity and a total shear capacity.
 */
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class SheathingDesignScheduleDTO
  {
    /// <summary>
    /// Both capacities are stored exactly as given. The total is not computed from the unit value
    /// here, so callers must supply the two so that they agree with each other.
    /// </summary>
    public SheathingDesignScheduleDTO(Guid fastenerId,
                                      string fastenerName,
                                      float edgeNailSpacing,
                                      float intermediateNailSpacing,
                                      float unitShearCapacity,
                                      float totalShearCapacity)
    {
      FastenerId = fastenerId;
      FastenerName = fastenerName;
      EdgeNailSpacing = edgeNailSpacing;
      IntermediateNailSpacing = intermediateNailSpacing;
      UnitShearCapacity = unitShearCapacity;
      TotalShearCapacity = totalShearCapacity;
    }

    public Guid FastenerId { get; }
    public string FastenerName { get; }
    public float EdgeNailSpacing { get; }
    public float IntermediateNailSpacing { get; }
    public float UnitShearCapacity { get; }
    public float TotalShearCapacity { get; }
  }
}
