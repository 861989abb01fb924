/*
 * Immutable result for one toenailed fastener design, giving the fastener's identity, design
 * philosophy, shear capacity, minimum end distance, total count and spacing.
 */
using LormeNix.BuilderProducts.Common.Design;
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class ToenailedFastenerDesignDTO
  {
    /// <summary>
    /// Every argument is stored unchanged with no validation. minEndDistance and spacing are both
    /// floats told apart only by position, so callers must not swap them.
    /// </summary>
    public ToenailedFastenerDesignDTO(Guid toenailedFastenerId, string toenailedFastenerName, DesignPhilosophy designPhilosophy, float shearCapacity, float minEndDistance, int totalCount, float spacing)
    {
      ToenailedFastenerId = toenailedFastenerId;
      ToenailedFastenerName = toenailedFastenerName;
      DesignPhilosophy = designPhilosophy;
      ShearCapacity = shearCapacity;
      MinEndDistance = minEndDistance;
      TotalCount = totalCount;
      Spacing = spacing;
    }

    public Guid ToenailedFastenerId { get; }
    public string ToenailedFastenerName { get; }
    public DesignPhilosophy DesignPhilosophy { get; }
    public float ShearCapacity { get; }
    public float MinEndDistance { get; }
    public int TotalCount { get; }
    public float Spacing { get; }
  }
}
