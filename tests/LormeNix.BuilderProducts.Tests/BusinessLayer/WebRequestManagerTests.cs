/*
 * Runs eight threads at once, each making 150 calls, against one search service and one web
 * request manager from the test server. Even-numbered threads run a search and odd-numbered
 * threads download a group image, so both kinds of call share the manager at the same time. Any
 * search that returns null and any download without a success status is counted, and the test
 * demands zero failures.
 */
using System.Linq;
using System.Threading;
using LormeNix.BuilderProducts.BusinessLayer.Client;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.BusinessLayer
{
    public class WebRequestManagerTests
    {
        [Fact]
        public void CallsAtTheSameTimeKeepTheirOwnToken()
        {
            var search = TestServer.Resolve<IProductSearchService>();
            var webRequestManager = TestServer.Resolve<IWebRequestManager>();
            // The address of the first group image gives the odd threads a download that involves
            // no search.
            string image = TestServer.Resolve<IProductImageService>().GetGroupImages().First().Uri.AbsoluteUri;
            int failures = 0;

            // All threads are built first and started together below, so their calls overlap.
            var threads = Enumerable.Range(0, 8).Select(t => new Thread(() =>
            {
                for (int i = 0; i < 150; i++)
                {
                    bool succeeded = t % 2 == 0
                        ? search.PerformProductSearch(new ProductSearchRequestDTO { ItemsPerPage = 1, Region = DesignRegion.US, SearchTerm = "" }) != null
                        : webRequestManager.Get(image).IsSuccessStatusCode;
                    if (!succeeded)
                    {
                        // Interlocked keeps the shared counter exact when several threads fail at
                        // once.
                        Interlocked.Increment(ref failures);
                    }
                }
            })).ToList();
            threads.ForEach(x => x.Start());
            // Join waits for every thread, so the count is final before the assert.
            threads.ForEach(x => x.Join());

            Assert.Equal(0, failures);
        }
    }
}
