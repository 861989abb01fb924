/*
 * Exercises the product conversion service against the shared test server in three ways. It checks
 * suggestions that pair competitor product names with a LormeNix name and id, and a dual
 * specification that compares the loads of same-named schedules of a product and its competitor.
 * It also checks a lookup by search term. xUnit builds a new class instance for each test, so each
 * test resolves its own service while all of them share one product id.
 */
using System;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.BusinessLayer
{
    public class ProductConversionServiceTests
    {
        private static readonly Guid _lfh26 = Guid.Parse("c3398a9e-3e8d-4a87-935c-f464654fa066");

        private readonly IProductConversionService _service = TestServer.Resolve<IProductConversionService>();

        [Fact]
        public void SuggestionsPairCompetitorProductsWithTheirLormeNixEquivalent()
        {
            var suggestions = _service.SuggestProductConversions(new ConversionSuggestionRequestDTO { SearchTerm = "APX", MaxResults = 50, DesignRegion = DesignRegion.US });
            // Suggestions come back ordered by reference name, and a competitor product with no
            // equivalent has a null Name, as APX GTX9 shows.
            Assert.Equal(new[] { ("APX GTX9", null), ("APX HT2", "LHD2"), ("APX JH26", "LFH26") }, suggestions.Select(x => (x.ReferenceName, x.Name)));
            // Without an equivalent the Id is null too, while a paired entry carries the LormeNix
            // product's id.
            Assert.Null(suggestions.First().Id);
            Assert.Equal(_lfh26, suggestions.Last().Id);
        }

        [Fact]
        public void DualSpecificationComparesTheLoadsOfSchedulesOfTheSameName()
        {
            var dual = _service.GetDualSpecification(new DualSpecificationRequestDTO { ProductId = _lfh26, CurrentRegion = DesignRegion.US });
            Assert.Equal(("LFH26", "APX JH26"), (dual.Connector.Name, dual.CompetitorConnector.Name));

            var standard = dual.ScheduleComparisons.Single(x => x.ScheduleName == "Standard");
            // Competitor fasteners are joined as count, name and member, with entries separated by
            // a comma.
            Assert.Equal("4 - 10d common Header, 2 - 10d x 1-1/2 Joist", standard.CompetitorFastenerDetails);
            var load = standard.LoadDifferences.Single(x => x.WoodSpecies == "DF SP" && x.LoadDirectionType == LoadDirection.Down_NegZ && x.LoadDurationFactor == LoadDurationFactor._100);
            // The difference is the LormeNix load minus the competitor's, given as text: 1165 -
            // 1050 = 115. Comparison is 1 here, where the LormeNix value is the larger.
            Assert.Equal((1165f, 1050f, "115", 1), (load.LoadValue, load.CompetitorLoadValue, load.LoadValueDifference, load.Comparison));
            // The Minimum nailing schedule still appears in the comparison, but with null
            // competitor fastener details.
            Assert.Null(dual.ScheduleComparisons.Single(x => x.ScheduleName == "Minimum nailing").CompetitorFastenerDetails);
        }

        [Fact]
        public void FindConversionPrefersTheExactName()
        {
            // The lowercase term still finds LFH26, so the match ignores case.
            var conversion = _service.FindProductConversion(new ProductConversionRequestDTO { SearchTerm = "lfh26", DesignRegion = DesignRegion.US });
            Assert.Equal(("LFH26", "APX JH26"), (conversion.Name, conversion.ReferenceName));
            // A term that matches nothing yields null rather than an empty result.
            Assert.Null(_service.FindProductConversion(new ProductConversionRequestDTO { SearchTerm = "XYZ" }));
        }
    }
}
