/*
 * Immutable holdown design result that pairs a product's identity and design philosophy with its
 * schedules.
 */
using LormeNix.BuilderProducts.Common.Design;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class HoldownDesignDTO
  {
    public HoldownDesignDTO(Guid holdownId, string holdownName, DesignPhilosophy designPhilosophy, IEnumerable<HoldownDesignScheduleDTO> schedules)
    {
      HoldownId = holdownId;
      HoldownName = holdownName;
      DesignPhilosophy = designPhilosophy;
      // Null schedules become an empty sequence, so Schedules is never null. A given sequence is
      // stored as is.
      Schedules = schedules ?? Enumerable.Empty<HoldownDesignScheduleDTO>();
    }
    public Guid HoldownId { get; }
    public string HoldownName { get; }
    public DesignPhilosophy DesignPhilosophy { get; }
    public IEnumerable<HoldownDesignScheduleDTO> Schedules { get; }
  }
}
