using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.BusinessLayer.Schedules
{
    // Sealed class used for transfer of data without providing method that provides for any kind of alteration of this data, thus viewing it as read-only data.
    public sealed class FastenerScheduleDTO
    {
        #region Constructors

        /// <summary>
        /// Both sequences fall back to empty, so FastenerDetails and ScheduleLoads are never null,
        /// and their order is kept as passed.
        /// </summary>
        public FastenerScheduleDTO(Guid id, Guid materialsId, string scheduleName, int schedulePriority, string applicationTypeName, IEnumerable<ScheduleLoadDTO> scheduleLoads, IEnumerable<FastenerDetailDTO> fastenerDetails)
        {
            Id = id;
            MaterialsId = materialsId;
            ScheduleName = scheduleName;
            // SchedulePriority is stored as given; sorting schedules by it is left to readers.
            SchedulePriority = schedulePriority;
            ApplicationTypeName = applicationTypeName;
            FastenerDetails = fastenerDetails ?? Enumerable.Empty<FastenerDetailDTO>();
            ScheduleLoads = scheduleLoads ?? Enumerable.Empty<ScheduleLoadDTO>();
        }

        #endregion

        #region Properties

        public int SchedulePriority { get; }

        public string ScheduleName { get; }

        public string ApplicationTypeName { get; }

        public Guid Id { get; }

        public Guid MaterialsId { get; }

        public IEnumerable<FastenerDetailDTO> FastenerDetails { get; }

        public IEnumerable<ScheduleLoadDTO> ScheduleLoads { get; }

        #endregion
    }
}
