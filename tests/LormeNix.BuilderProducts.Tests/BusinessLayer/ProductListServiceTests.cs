/*
 * Checks two product list operations. The first is list details, which set apart unknown products
 * and products not offered in the chosen region. The second is share content, whose body links the
 * list as Base64-encoded JSON and whose attachment holds the list as CSV.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using Newtonsoft.Json;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.BusinessLayer
{
    public class ProductListServiceTests
    {
        private static readonly Guid _lfh26 = Guid.Parse("c3398a9e-3e8d-4a87-935c-f464654fa066");
        private static readonly Guid _lfh410 = Guid.Parse("21064e15-5711-416c-84de-b9f0787045b7");

        private readonly IProductListService _service = TestServer.Resolve<IProductListService>();

        [Fact]
        public void ListDetailsSetApartUnknownProductsAndThoseNotOfferedInTheRegion()
        {
            var unknown = Guid.NewGuid();
            var list = _service.GetProductListDetails(new ProductListRequestDTO { ProductIds = new[] { _lfh26, _lfh410, unknown }, DesignRegion = DesignRegion.Canada });
            // Only LFH26 is offered in Canada, so it alone gets details.
            Assert.Equal("044315260012", Assert.Single(list.ProductDetails).UpcEach);
            // Invalid entries keep the request order; the unknown id has a null name, while LFH410
            // keeps its name.
            Assert.Equal(new[] { (_lfh410, "LFH410"), (unknown, null) }, list.InvalidProducts.Select(x => (x.Id, x.Name)));
        }

        [Fact]
        public void ShareContentLinksTheListAndAttachesItAsCsv()
        {
            var content = _service.GetShareListContent(new ShareListContentRequestDTO
            {
                Message = "For the deck",
                ShareListEntries = new[] { new ShareListEntryRequestDTO { ProductId = _lfh26, Quantity = 12 } },
            });

            // The capture takes everything after list= up to the next double quote in the body.
            string list = Regex.Match(content.Body, "lormenix://sharedlist\\?list=([^\"]+)").Groups[1].Value;
            // Decoding reverses the link: Base64 to UTF-8 text, then JSON into an array of entries
            // with ID and Quantity.
            var entry = Assert.Single(JsonConvert.DeserializeObject<ShareListLinkEntry[]>(Encoding.UTF8.GetString(Convert.FromBase64String(list))));
            Assert.Equal((_lfh26, 12), (entry.ID, entry.Quantity));
            Assert.Contains("For the deck", content.Body);
            // The attachment is always named MyList.csv.
            Assert.Equal("MyList.csv", content.ShareListAttachment.Name);
            // Each CSV row holds name, UPC and quantity, as in LFH26,044315260012,12.
            Assert.Contains("LFH26,044315260012,12", Encoding.UTF8.GetString(content.ShareListAttachment.FileData));
        }
    }
}
