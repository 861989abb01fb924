/*
 * Immutable sheathing design result that pairs a product's identity and design philosophy with its
 * nailing schedules.
 */
using LormeNix.BuilderProducts.Common.Design;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class SheathingDesignDTO
  {
    public SheathingDesignDTO(Guid sheathingId, string sheathingName, DesignPhilosophy designPhilosophy, IEnumerable<SheathingDesignScheduleDTO> schedules)
    {
      SheathingId = sheathingId;
      SheathingName = sheathingName;
      DesignPhilosophy = designPhilosophy;
      // Null schedules become an empty sequence, so Schedules is never null and callers can
      // enumerate it directly. A given sequence is stored as passed.
      Schedules = schedules ?? Enumerable.Empty<SheathingDesignScheduleDTO>();
    }
    public Guid SheathingId { get; }
    public string SheathingName { get; }
    public DesignPhilosophy DesignPhilosophy { get; }
    public IEnumerable<SheathingDesignScheduleDTO> Schedules { get; }
  }
}
