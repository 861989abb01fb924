/*
 * Runs each design finder of the resolved design service against the test server's data, then
 * checks which products come back and the capacities in their single schedule. A hanger request
 * gives three named hangers in a set order. A holdown request for a tension of 2000 gives one
 * product, while 2500 gives none. The epoxy and shear connector requests give one product each.
 */
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.Client;
using LormeNix.BuilderProducts.BusinessLayer.Design;
using LormeNix.BuilderProducts.Common.LoadProperties;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.BusinessLayer
{
    public class DesignServiceTests
    {
        [Fact]
        public void FindersGiveTheProductsWhoseLoadsMeetTheRequest()
        {
            var service = TestServer.Resolve<DesignService>();

            var hangers = service.FindHangers(new HangerDesignRequestDTO { JoistMaterial = LoadMaterial.DF, Download = 1200, DownloadDuration = LoadDurationFactor._100, Uplift = 500, UpliftDuration = LoadDurationFactor._160 });
            Assert.Equal(new[] { "LFH410", "LTG26", "LGB525" }, hangers.Select(x => x.HangerName));
            // The tuple comparison checks both capacities of the first hanger's only schedule in
            // one assertion.
            Assert.Equal((2930f, 1145f), (hangers.First().Schedules.Single().DownloadCapacity, hangers.First().Schedules.Single().UpliftCapacity));

            var holdown = Assert.Single(service.FindHoldowns(new HoldownDesignRequestDTO { Material = LoadMaterial.SPF, Tension = 2000 }));
            Assert.Equal(2215f, holdown.Schedules.Single().TensionCapacity);
            // 2500 is above the 2215 capacity of the one holdown found for 2000, and the result is
            // empty.
            Assert.Empty(service.FindHoldowns(new HoldownDesignRequestDTO { Material = LoadMaterial.SPF, Tension = 2500 }));

            var epoxy = Assert.Single(service.FindEpoxies(new EpoxyDesignRequestDTO { ConcreteCondition = LoadMaterial.Cracked_Concrete, LoadDirection = LoadDirection.Tension, LoadValue = 4000 }));
            Assert.Equal(4985f, epoxy.Schedules.Single().LoadCapacity);

            var connector = Assert.Single(service.FindShearConnectors(new ShearConnectorDesignRequestDTO { Material = LoadMaterial.DF, BracedWallLength = 96, Shear = 2000 }));
            Assert.Equal((3, 32f), (connector.TopShearConnectorSchedule.TotalCount, connector.TopShearConnectorSchedule.Spacing));
        }
    }
}
