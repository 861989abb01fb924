/*
 * Immutable result record for one anchor bolt design. The constructor copies its five arguments
 * into get-only properties, so the values are fixed once built. Nothing is validated or defaulted
 * on the way in.
 */
using LormeNix.BuilderProducts.Common.Design;
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class AnchorBoltDesignDTO
  {
    public AnchorBoltDesignDTO(Guid anchorBoltId, DesignPhilosophy designPhilosophy, float anchorBoltDiameter, int anchorBoltCount, float shearCapacity)
    {
      AnchorBoltId = anchorBoltId;
      DesignPhilosophy = designPhilosophy;
      AnchorBoltDiameter = anchorBoltDiameter;
      AnchorBoltCount = anchorBoltCount;
      ShearCapacity = shearCapacity;
    }

    public Guid AnchorBoltId { get; }
    public DesignPhilosophy DesignPhilosophy { get; }
    public float AnchorBoltDiameter { get; }
    public int AnchorBoltCount { get; }
    public float ShearCapacity { get; }
  }
}
