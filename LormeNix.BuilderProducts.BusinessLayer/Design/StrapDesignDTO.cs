/*
 * Immutable strap design result. It adds a strap type to the identity, name and design philosophy,
 * and lists the strap's schedules.
 */
using LormeNix.BuilderProducts.Common.Design;
using LormeNix.BuilderProducts.Common.MaterialTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class StrapDesignDTO
  {
    public StrapDesignDTO(Guid strapId, string strapName, StrapType strapType, DesignPhilosophy designPhilosophy, IEnumerable<StrapDesignScheduleDTO> schedules)
    {
      StrapId = strapId;
      StrapName = strapName;
      StrapType = strapType;
      DesignPhilosophy = designPhilosophy;
      // Null schedules become an empty sequence, so Schedules is never null. A non-null sequence
      // is stored as passed.
      Schedules = schedules ?? Enumerable.Empty<StrapDesignScheduleDTO>();
    }
    public Guid StrapId { get; }
    public string StrapName { get; }
    public StrapType StrapType { get; }
    public DesignPhilosophy DesignPhilosophy { get; }
    public IEnumerable<StrapDesignScheduleDTO> Schedules { get; }
  }
}
