/*
 * Contract returning a sequence of fastener schedules for one schedule request.
 */
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.BusinessLayer.Schedules
{
    public interface IFastenerScheduleService
    {
        IEnumerable<FastenerScheduleDTO> GetSchedules(FastenerScheduleRequestDTO fastenerScheduleRequest);
    }
}
