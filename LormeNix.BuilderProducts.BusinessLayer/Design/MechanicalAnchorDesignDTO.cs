/*
 * Immutable result for one mechanical anchor design, giving the anchor's identity, design
 * philosophy, diameter, nominal embedment depth, shear capacity and number of anchors.
 */
using LormeNix.BuilderProducts.Common.Design;
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class MechanicalAnchorDesignDTO
  {
    /// <summary>
    /// Values are copied straight into get-only properties with no checks. Argument order puts
    /// designPhilosophy before the numeric values and anchorCount last.
    /// </summary>
    public MechanicalAnchorDesignDTO(Guid mechanicalAnchorId, string mechanicalAnchorName, DesignPhilosophy designPhilosophy, float diameter, float nominalEmbedmentDepth, float shearCapacity, int anchorCount)
    {
      MechanicalAnchorId = mechanicalAnchorId;
      MechanicalAnchorName = mechanicalAnchorName;
      DesignPhilosophy = designPhilosophy;
      Diameter = diameter;
      NominalEmbedmentDepth = nominalEmbedmentDepth;
      ShearCapacity = shearCapacity;
      AnchorCount = anchorCount;
    }
    public Guid MechanicalAnchorId { get; }
    public string MechanicalAnchorName { get; }
    public DesignPhilosophy DesignPhilosophy { get; }
    public float Diameter { get; }
    public float NominalEmbedmentDepth { get; }
    public float ShearCapacity { get; }
    public int AnchorCount { get; }
  }
}
