/*
 * Checks the catalog page numbers returned for one product, once with its series pages included
 * and once for the Canada design region; each list is compared in order.
 */
using System;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.Catalog;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.BusinessLayer
{
    public class CatalogPageServiceTests
    {
        [Fact]
        public void CatalogPagesOfTheProductAndItsSeries()
        {
            var service = TestServer.Resolve<ICatalogPageService>();
            var lfh26 = Guid.Parse("c3398a9e-3e8d-4a87-935c-f464654fa066");

            Assert.Equal(new[] { 112, 113, 114 }, service.GetCatalogPages(new CatalogPageRequestDTO { ProductId = lfh26, IncludeSeriesPages = true }).Select(x => x.PageNumber));
            Assert.Equal(new[] { 98 }, service.GetCatalogPages(new CatalogPageRequestDTO { ProductId = lfh26, DesignRegion = DesignRegion.Canada }).Select(x => x.PageNumber));
        }
    }
}
