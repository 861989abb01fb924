/*
 * Immutable hanger design result that pairs a product's identity and design philosophy with its
 * schedules.
 */
using LormeNix.BuilderProducts.Common.Design;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class HangerDesignDTO
  {
    public HangerDesignDTO(Guid hangerId, string hangerName, DesignPhilosophy designPhilosophy, IEnumerable<HangerDesignScheduleDTO> schedules)
    {
      HangerId = hangerId;
      HangerName = hangerName;
      DesignPhilosophy = designPhilosophy;
      // Null schedules are replaced with an empty sequence, so Schedules is never null. A given
      // sequence is stored as is.
      Schedules = schedules ?? Enumerable.Empty<HangerDesignScheduleDTO>();
    }
    public Guid HangerId { get; }
    public string HangerName { get; }
    public DesignPhilosophy DesignPhilosophy { get; }
    public IEnumerable<HangerDesignScheduleDTO> Schedules { get; }
  }
}
