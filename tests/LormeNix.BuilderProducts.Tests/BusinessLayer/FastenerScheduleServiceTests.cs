/*
 * Reads the fastener schedules of one product in the Canada design region and checks that the
 * single schedule has the right name, its fasteners in order and one uplift load. It then checks
 * that an unknown product id yields an empty sequence rather than null.
 */
using System;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.Schedules;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.BusinessLayer
{
    public class FastenerScheduleServiceTests
    {
        private readonly IFastenerScheduleService _service = TestServer.Resolve<IFastenerScheduleService>();

        [Fact]
        public void SchedulesOfTheRegionAndAnEmptyListForAnUnknownProduct()
        {
            var schedule = Assert.Single(_service.GetSchedules(new FastenerScheduleRequestDTO { ProductId = Guid.Parse("c3398a9e-3e8d-4a87-935c-f464654fa066"), DesignRegion = DesignRegion.Canada }));
            Assert.Equal("Standard", schedule.ScheduleName);
            Assert.Equal(new[] { "10d common", "10d x 1-1/2" }, schedule.FastenerDetails.Select(x => x.FastenerName));
            // Single needs exactly one load row for SPF HF in the upward direction.
            var uplift = schedule.ScheduleLoads.Single(x => x.MaterialSpecies == "SPF HF" && x.LoadDirection == LoadDirection.Up_PosZ);
            // That uplift row must carry 620 with the _160 duration factor and the label Uplift.
            Assert.Equal((620f, LoadDurationFactor._160, "Uplift"), (uplift.Value, uplift.LoadDuration, uplift.LoadDirectionLabel));

            // A fresh Guid.NewGuid matches no product, and this request leaves the design region
            // at its default.
            Assert.Empty(_service.GetSchedules(new FastenerScheduleRequestDTO { ProductId = Guid.NewGuid() }));
        }
    }
}
