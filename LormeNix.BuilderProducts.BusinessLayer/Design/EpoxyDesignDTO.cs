/*
 * Immutable epoxy design result that pairs one product's identity and design philosophy with its
 * list of schedules.
 */
using LormeNix.BuilderProducts.Common.Design;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class EpoxyDesignDTO
  {
    public EpoxyDesignDTO(Guid epoxyId, string epoxyName, DesignPhilosophy designPhilosophy, IEnumerable<EpoxyDesignScheduleDTO> schedules)
    {
      EpoxyId = epoxyId;
      EpoxyName = epoxyName;
      DesignPhilosophy = designPhilosophy;
      // A null schedules argument becomes an empty sequence, so Schedules is never null and
      // callers can enumerate it without a check. A non-null sequence is stored as passed.
      Schedules = schedules ?? Enumerable.Empty<EpoxyDesignScheduleDTO>();
    }
    public Guid EpoxyId { get; }
    public string EpoxyName { get; }
    public DesignPhilosophy DesignPhilosophy { get; }
    public IEnumerable<EpoxyDesignScheduleDTO> Schedules { get; }
  }
}
