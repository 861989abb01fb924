/*
 * Immutable result for one foundation strap design. It records the strap, its design philosophy,
 * its capacity and minimum dimensions, and the name and count of the fastener it uses.
 */
using LormeNix.BuilderProducts.Common.Design;
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class FoundationStrapDesignDTO
  {
    /// <summary>
    /// All eight values are stored unchanged. The strings are not checked for null, and the floats
    /// and the count are not range-checked, so callers must supply meaningful values.
    /// </summary>
    public FoundationStrapDesignDTO(
    Guid foundationStrapId,
    string foundationStrapName,
    DesignPhilosophy designPhilosophy,
    float tensionCapacity,
    float minRequiredPostThickness,
    float minEmbedmentDepth,
    string fastenerName,
    int fastenerCount)
    {
      FoundationStrapId = foundationStrapId;
      FoundationStrapName = foundationStrapName;
      DesignPhilosophy = designPhilosophy;
      TensionCapacity = tensionCapacity;
      MinRequiredPostThickness = minRequiredPostThickness;
      MinEmbedmentDepth = minEmbedmentDepth;
      FastenerName = fastenerName;
      FastenerCount = fastenerCount;
    }

    public Guid FoundationStrapId { get; }
    public string FoundationStrapName { get; }
    public DesignPhilosophy DesignPhilosophy { get; }
    public float TensionCapacity { get; }
    public float MinRequiredPostThickness { get; }
    public float MinEmbedmentDepth { get; }
    public string FastenerName { get; }
    public int FastenerCount { get; }
  }
}
