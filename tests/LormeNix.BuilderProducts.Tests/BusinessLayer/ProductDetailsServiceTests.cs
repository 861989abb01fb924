/*
 * Fetches the details of one product in the Canada region and checks its name, finish, subgroup
 * name and an ICC certification. It then checks that null comes back both for an unknown id and
 * for a known product that is not offered in Canada.
 */
using System;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.BusinessLayer
{
    public class ProductDetailsServiceTests
    {
        private readonly IProductDetailsService _service = TestServer.Resolve<IProductDetailsService>();

        [Fact]
        public void DetailsOfAProductAndNullForOneUnknownOrNotOfferedInTheRegion()
        {
            var details = _service.GetProductDetails(new ProductDetailsRequestDTO { ProductId = Guid.Parse("c3398a9e-3e8d-4a87-935c-f464654fa066"), DesignRegion = DesignRegion.Canada });
            Assert.Equal(("LFH26", "G90", "Face Mount Hangers"), (details.Name, details.Finish, details.ConnectorSubgroupName));
            Assert.Contains(details.Certifications, x => x.Name == "ESR-1001" && x.Agency == CertificationGroup.ICC);

            // No design region is set here, so the request uses the default.
            Assert.Null(_service.GetProductDetails(new ProductDetailsRequestDTO { ProductId = Guid.NewGuid() }));
            // This id is LFH410 in the list tests, and the service gives null for it in Canada.
            Assert.Null(_service.GetProductDetails(new ProductDetailsRequestDTO { ProductId = Guid.Parse("21064e15-5711-416c-84de-b9f0787045b7"), DesignRegion = DesignRegion.Canada }));
        }
    }
}
