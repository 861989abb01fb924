/*
 * Holds one shear connector schedule: the connector's identity and shear capacity, how many are
 * used and at what spacing, and the fastener name and count, all fixed at construction.
 */
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class ShearConnectorDesignScheduleDTO
  {
    /// <summary>
    /// The two int arguments, totalCount and fastenerCount, are told apart only by position, so
    /// callers must not swap them.
    /// </summary>
    public ShearConnectorDesignScheduleDTO(Guid shearConnectorId, string shearConnectorName, float shearCapacity, int totalCount, float spacing, string fastenerName, int fastenerCount)
    {
      ShearConnectorId = shearConnectorId;
      ShearConnectorName = shearConnectorName;
      ShearCapacity = shearCapacity;
      TotalCount = totalCount;
      Spacing = spacing;
      FastenerName = fastenerName;
      FastenerCount = fastenerCount;
    }

    public Guid ShearConnectorId { get; }
    public string ShearConnectorName { get; }
    public float ShearCapacity { get; }
    public int TotalCount { get; }
    public float Spacing { get; }
    public string FastenerName { get; }
    public int FastenerCount { get; }
  }
}
