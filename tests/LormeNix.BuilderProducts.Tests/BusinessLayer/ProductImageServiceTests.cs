/*
 * Requests main images, all images, drawings and group images from the image service. It then
 * downloads one image and one drawing through the web request manager and checks their content
 * types. Nothing here sets an access token, so every one of these calls has to succeed without
 * one.
 */
using System;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.Client;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.BusinessLayer
{
    public class ProductImageServiceTests
    {
        private static readonly Guid _lfh26 = Guid.Parse("c3398a9e-3e8d-4a87-935c-f464654fa066");
        private static readonly Guid _ltg26 = Guid.Parse("db165b5a-7a07-4e23-bad9-c8075a4b1e18");

        private readonly IProductImageService _service = TestServer.Resolve<IProductImageService>();

        [Fact]
        public void ImagesDrawingsAndGroupImagesCanBeFetchedWithoutAToken()
        {
            // Without IncludeAllProductImages only main images come back, one per product, in the
            // order of the requested ids.
            var main = _service.GetProductImages(new ProductImageRequestDTO { ProductIds = new[] { _lfh26, _ltg26 } });
            Assert.All(main, x => Assert.True(x.IsMainImage));
            Assert.Equal(new[] { _lfh26, _ltg26 }, main.Select(x => x.ProductId));
            // Asking for all images of LFH26 gives two: its main image and one more.
            Assert.Equal(2, _service.GetProductImages(new ProductImageRequestDTO { ProductIds = new[] { _lfh26 }, IncludeAllProductImages = true }).Count());

            var drawing = _service.GetProductDrawings(new ProductDrawingRequestDTO { ProductId = _lfh26 }).First();
            // Only the path is checked, so a query string after .pdf would not matter.
            Assert.EndsWith(".pdf", drawing.PdfUri.AbsolutePath);

            var groups = _service.GetGroupImages().Select(x => x.Group);
            // Group images must come back in exactly this order.
            Assert.Equal(new[] { ConnectorGroup.PlatedTruss, ConnectorGroup.GlulamBeamConnectors, ConnectorGroup.Hangers, ConnectorGroup.GeneralHardware }, groups);

            var webRequestManager = TestServer.Resolve<IWebRequestManager>();
            // The media type is read from the response headers, so the server has to label the
            // image as PNG and the drawing as PDF.
            Assert.Equal("image/png", webRequestManager.Get(main.First().SmallUri.AbsoluteUri).Content.Headers.ContentType.MediaType);
            Assert.Equal("application/pdf", webRequestManager.Get(drawing.PdfUri.AbsoluteUri).Content.Headers.ContentType.MediaType);
        }
    }
}
