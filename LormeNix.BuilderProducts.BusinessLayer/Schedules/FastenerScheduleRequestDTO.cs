/*
 * Mutable request for the fastener schedules of one product within a design region.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.BusinessLayer.Schedules
{
    // Plain old data transfer object with no references to data
    [ExcludeFromCodeCoverage]
    public sealed class FastenerScheduleRequestDTO
    {
        #region Properties

        public Guid ProductId { get; set; }
        public DesignRegion DesignRegion { get; set; }
        /// <summary>
        /// Both flags are plain bools, so each defaults to false when the caller leaves it unset.
        /// </summary>
        public bool IncludeAllLoads { get; set; }
        public bool IncludeAllSchedules { get; set; }

        #endregion
    }
}
