/*
 * Shear connector design result holding two schedules, one for the top connection and one for the
 * bottom, plus the design philosophy that both share.
 */
using LormeNix.BuilderProducts.Common.Design;

namespace LormeNix.BuilderProducts.BusinessLayer.Design
{
  public sealed class ShearConnectorDesignDTO
  {
    /// <summary>
    /// Either schedule argument may be null; each is stored without a check.
    /// </summary>
    public ShearConnectorDesignDTO(ShearConnectorDesignScheduleDTO topShearConnectorSchedule, ShearConnectorDesignScheduleDTO bottomShearConnectorSchedule, DesignPhilosophy designPhilosophy)
    {
      TopShearConnectorSchedule = topShearConnectorSchedule;
      BottomShearConnectorSchedule = bottomShearConnectorSchedule;
      DesignPhilosophy = designPhilosophy;
    }
    public ShearConnectorDesignScheduleDTO TopShearConnectorSchedule { get; }
    public ShearConnectorDesignScheduleDTO BottomShearConnectorSchedule { get; }
    public DesignPhilosophy DesignPhilosophy { get; }
  }
}
