/*
 * Immutable result for one embedded anchor design, built in a single constructor call whose values
 * land in get-only properties.
 */
using LormeNix.BuilderProducts.Common.Design;
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class EmbeddedAnchorDesignDTO
  {
    /// <summary>
    /// Argument order differs from property order: diameter comes before designPhilosophy here.
    /// Positional callers must follow this signature, not the property list.
    /// </summary>
    public EmbeddedAnchorDesignDTO(Guid embeddedAnchorId, string embeddedAnchorName, float diameter, DesignPhilosophy designPhilosophy, float tensionCapacity, float minEmbedmentDepth)
    {
      EmbeddedAnchorId = embeddedAnchorId;
      EmbeddedAnchorName = embeddedAnchorName;
      DesignPhilosophy = designPhilosophy;
      Diameter = diameter;
      TensionCapacity = tensionCapacity;
      MinEmbedmentDepth = minEmbedmentDepth;
    }
    public Guid EmbeddedAnchorId { get; }
    public string EmbeddedAnchorName { get; }
    public DesignPhilosophy DesignPhilosophy { get; }
    public float Diameter { get; }
    public float TensionCapacity { get; }
    public float MinEmbedmentDepth { get; }
  }
}
