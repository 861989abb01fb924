/*
 * Checks the PDF reports that ConnectorReportingService builds from the clients of the in-process
 * test server. Reports() makes a fresh service from clients resolved through TestServer, which
 * starts the server on first use, and it fixes the culture so money prints as en-US. Each test
 * asks for a report, and Texts() reads the PDF bytes, checks the page count and pulls out every
 * drawn string with the fill colour set just before it. Assertions then look for expected strings,
 * colours and page labels, or for a null result when a request is refused.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;
using LormeNix.BuilderProducts.BusinessLayer.Schedules;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Reporting;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Reporting
{
    public class ConnectorReportingServiceTests
    {
        /// <summary>
        /// Product ids sent in the requests below; a report that names one of these products is
        /// expected to print the field's name, such as "LFH26", as a drawn text.
        /// </summary>
        private static readonly Guid LFH26 = new Guid("c3398a9e-3e8d-4a87-935c-f464654fa066");
        private static readonly Guid LFH410 = new Guid("21064e15-5711-416c-84de-b9f0787045b7");
        private static readonly Guid LTG26 = new Guid("db165b5a-7a07-4e23-bad9-c8075a4b1e18");
        private static readonly Guid LGB525 = new Guid("89ee111f-b9d6-468b-b6dd-c7c15fdc12c1");
        private static readonly Guid LHD2 = new Guid("e7d183eb-fcbd-4eee-bc06-cf366f1bd644");
        private static readonly Guid LST24 = new Guid("a8367828-2b35-44b1-8a74-067ea4e1b80f");
        private static readonly Guid LA35 = new Guid("4298c8b9-cba0-4c9d-96c6-f4c38a09d3e2");

        /// <summary>
        /// The report generator over the clients of the test server, writing money en-US as the server does.
        /// </summary>
        private static ConnectorReportingService Reports()
        {
            // Set on every call because CurrentCulture belongs to the current thread, and xUnit
            // can run tests on different threads; without it, assertions such as "$1.29" would
            // depend on the machine's culture.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            return new ConnectorReportingService(new ReportItemBuilder(TestServer.Resolve<IFastenerScheduleService>()), new ReportLabelBuilder(),
                TestServer.Resolve<IProductConversionService>(), TestServer.Resolve<IProductDetailsService>(), TestServer.Resolve<IProductListService>(),
                TestServer.Resolve<IProductImageService>(), TestServer.Resolve<IProductSearchService>());
        }

        /// <summary>
        /// The texts the report's PDF draws, in order, each with its colour ("r g b"); the PDF has as many pages as the report counts.
        /// </summary>
        private static List<(string Text, string Color)> Texts(ReportDTO report)
        {
            // Latin-1 maps each byte to exactly one char, so binary parts of the PDF still decode;
            // the regexes below only see text operators that sit in uncompressed streams.
            string pdf = Encoding.Latin1.GetString(report.Report);
            // The \b keeps "/Type /Pages", the page tree node, out of the count, so only leaf page
            // objects are counted.
            Assert.Equal(report.PageCount, Regex.Matches(pdf, @"/Type /Page\b").Count);
            // Matches "r g b rg x y Td (string) Tj": group 1 is the colour and group 2 the raw
            // string. The Replace drops the backslash of each escape, so "\(Continued\)" becomes
            // "(Continued)". Text not drawn right after an rg and a Td is not captured.
            return Regex.Matches(pdf, @"([\d.]+ [\d.]+ [\d.]+) rg [\d.]+ [\d.]+ Td \(((?:\\.|[^\\)])*)\) Tj")
                .Select(x => (Regex.Replace(x.Groups[2].Value, @"\\(.)", "$1"), x.Groups[1].Value)).ToList();
        }

        /// <summary>
        /// Drops the colours for tests that only check wording.
        /// </summary>
        private static List<string> Text(ReportDTO report) => Texts(report).Select(x => x.Text).ToList();

        [Fact]
        public void DetailsReportShowsTheProductAndTheLoadsOfItsSchedules()
        {
            // The address has a line break, and "Springfield" is expected as a text of its own, so
            // each address line is drawn separately.
            var report = Reports().GetProductDetailsReport(new ProductDetailsReportRequestDTO
            {
                ProductId = LFH26,
                Region = DesignRegion.US,
                CustomerInfo = new CustomerInfoRequestDTO { CustomerName = "Acme Framing", ProjectAddress = "12 Main St" + Environment.NewLine + "Springfield" }
            });

            var text = Text(report);
            Assert.Equal(("Product Details", 1), (report.ReportName, report.PageCount));
            // Subset checks only that each listed string appears as a whole drawn text; order and
            // count are not checked.
            Assert.Subset(text.ToHashSet(), new HashSet<string> { "Acme Framing", "Springfield", "LFH26", "$1.29", "ESR-1001, FL-1101", "Minimum nailing",
                "4 - 10d common Header, 2 - 10d x 1-1/2 Joist", "1550", "250", "All Available Species", "Page 1 of 1" });
            // With a single page, no continuation label is drawn.
            Assert.DoesNotContain("(Continued)", text);
        }

        [Fact]
        public void SimilarityReportSetsTwoProductsSideBySideAndNeedsExactlyTwo()
        {
            var request = new ProductSimilarityReportRequestDTO { ProductIds = new[] { LFH26, LFH410 }, Region = DesignRegion.US, MaterialSpeciesFilter = "SPF HF" };
            var report = Reports().GetProductSimilarityReport(request);

            var text = Text(report);
            Assert.Equal(("Product Similarity", 1), (report.ReportName, report.PageCount));
            Assert.Subset(text.ToHashSet(), new HashSet<string> { "LFH26", "LFH410", "$1.29", "$4.85", "Species: SPF HF", "1335", "2520", "985" });
            // "1165" shows in the unfiltered comparison report below but must be absent here, so
            // the species filter narrows the loads listed.
            Assert.DoesNotContain("1165", text);

            // Two equal ids count as one product, and three ids are too many; both give null
            // rather than an exception.
            request.ProductIds = new[] { LFH26, LFH26 };
            Assert.Null(Reports().GetProductSimilarityReport(request));
            request.ProductIds = new[] { LFH26, LFH410, LTG26 };
            Assert.Null(Reports().GetProductSimilarityReport(request));
        }

        [Fact]
        public void ComparisonReportFlowsOverPagesWithTheLoadsBesideTheReference()
        {
            var report = Reports().GetProductComparisonReport(new ProductComparisonReportRequestDTO
            {
                ProductIds = new[] { LFH26, LFH410, LTG26, LGB525, LHD2, LST24, LA35 },
                Region = DesignRegion.US,
                StartPageNumber = 3
            });

            var text = Text(report);
            Assert.Equal("Product Comparison", report.ReportName);
            Assert.True(report.PageCount > 1);
            // Every page after the first carries "(Continued)" once, so a 4-page report has 3.
            Assert.Equal(report.PageCount - 1, text.Count(x => x == "(Continued)"));
            // Page labels are shifted by StartPageNumber − 1, in both the page number and the
            // total. With 4 pages starting at 3, the last page reads "Page 6 of 6".
            Assert.Contains($"Page {report.PageCount + 2} of {report.PageCount + 2}", text);
            // These pairs fit a difference taken against the second number: (1165 − 1050) / 1050 ≈
            // 10.95% rounds to "11%", and (3075 − 3230) / 3230 ≈ −4.80% gives "-4.8%".
            Assert.Subset(text.ToHashSet(), new HashSet<string> { "LFH26", "APX JH26", "LA35", "1165", "1050", "11%", "3075", "3230", "-4.8%" });
        }

        [Fact]
        public void ComparisonReportShowsTheRegionsLoadAbove100Percent()
        {
            // The same request is run once per region; the region sets the load heading, the
            // percentage shown in it, and which load values appear.
            var request = new ProductComparisonReportRequestDTO { ProductIds = new[] { LFH26 }, Region = DesignRegion.US };
            var us = Text(Reports().GetProductComparisonReport(request));
            request.Region = DesignRegion.Canada;
            var canada = Text(Reports().GetProductComparisonReport(request));

            Assert.Subset(us.ToHashSet(), new HashSet<string> { "Allowable Loads (lbs)", "160%", "1550", "1400" });
            Assert.DoesNotContain("1205", us);
            Assert.Subset(canada.ToHashSet(), new HashSet<string> { "Factored Resistances (lbs)", "115%", "1335", "1205" });
            Assert.DoesNotContain("1400", canada);
        }

        /// <summary>
        /// −4.8 is at or below −4, so it is drawn red ("1 0 0"), but it lies above −5, so it stays
        /// black. The colour strings are compared exactly, so the PDF must write them in this form.
        /// </summary>
        [Theory]
        [InlineData(4, "1 0 0")]
        [InlineData(5, "0 0 0")]
        public void ComparisonReportShowsDifferencesAtOrBelowTheNegativeThresholdInRed(decimal threshold, string color)
        {
            var texts = Texts(Reports().GetProductComparisonReport(new ProductComparisonReportRequestDTO
            {
                ProductIds = new[] { LHD2 },
                Region = DesignRegion.US,
                PercentDiffThreshold = threshold
            }));

            Assert.Contains(("-4.8%", color), texts);
        }

        [Fact]
        public void ListReportTotalsTheEntriesAtTheirPriceOrAtMsrpWhenAPriceIsMissing()
        {
            // The two LFH26 entries merge into quantity 15 at $1.10, giving $16.50. LTG26 gives 2
            // × $17 = $34.00, and the grand total is $50.50; "17" fits the total quantity 15 + 2.
            // The label "Comment:" must be drawn exactly once.
            var request = new ProductListReportRequestDTO
            {
                ProductListEntries = new[]
                {
                    new ProductListReportEntryRequestDTO { ProductId = LFH26, Quantity = 10, Price = 1.10m, Comment = "Deck joists" },
                    new ProductListReportEntryRequestDTO { ProductId = LFH26, Quantity = 5, Price = 1.10m },
                    new ProductListReportEntryRequestDTO { ProductId = LTG26, Quantity = 2, Price = 17m }
                },
                Region = DesignRegion.US
            };
            var report = Reports().GetProductListReport(request);

            var text = Text(report);
            Assert.Equal(("Product List", 1), (report.ReportName, report.PageCount));
            Assert.Subset(text.ToHashSet(), new HashSet<string> { "Price", "15", "$1.10", "$16.50", "$17.00", "$34.00", "17", "$50.50", "Deck joists", "044315260012" });
            Assert.Single(text, "Comment:");

            // Mutating Last() changes the array element in the request itself. Once any entry
            // lacks a price, the whole list is priced at MSRP and the header changes: 15 × $1.29 =
            // $19.35, 2 × $18.50 = $37.00, and the total is $56.35.
            request.ProductListEntries.Last().Price = null;
            text = Text(Reports().GetProductListReport(request));
            Assert.Subset(text.ToHashSet(), new HashSet<string> { "MSRP", "$1.29", "$19.35", "$18.50", "$37.00", "$56.35" });
            Assert.DoesNotContain("Price", text);
        }

        [Fact]
        public void InstallationReportShowsEveryImageOfTheProduct()
        {
            // The lowercase species filter is printed upper-cased ("Species: DF SP"), and the
            // Canada region prints "CA".
            var report = Reports().GetProductInstallationReport(new ProductInstallationReportRequestDTO { ProductId = LFH26, Region = DesignRegion.Canada, MaterialSpeciesFilter = "df sp" });

            var text = Text(report);
            Assert.Equal(("Product Installation", 1), (report.ReportName, report.PageCount));
            Assert.Subset(text.ToHashSet(), new HashSet<string> { "LFH26", "CA", "Species: DF SP", "ESR-1001, FL-1101", "1335" });
            Assert.DoesNotContain("1150", text);
            // Joining every drawn text finds the image path even if it is drawn in pieces or
            // inside a longer string.
            Assert.Contains("/files/images/medium/lfh26.png", string.Concat(text));
            Assert.Contains("/files/images/medium/lfh26_installed.png", string.Concat(text));
        }

        [Fact]
        public void ImagesReportFindsProductsByNameAndRefusesUnknownNames()
        {
            // "LFH26" and "lfh26 " resolve to the same product despite case and trailing space,
            // and merge into "Quantity: 5". The LTG26 entry has no quantity, so exactly one
            // "Quantity" text is drawn.
            var request = new ProductImagesReportRequestDTO
            {
                ProductImageEntries = new List<ProductImagesReportEntryRequestDTO>
                {
                    new ProductImagesReportEntryRequestDTO { Name = "LFH26", Quantity = 3 },
                    new ProductImagesReportEntryRequestDTO { Name = "lfh26 ", Quantity = 2 },
                    new ProductImagesReportEntryRequestDTO { ProductId = LTG26 }
                },
                Region = DesignRegion.US
            };
            var report = Reports().GetProductImagesReport(request, out string errorMessage);

            var text = Text(report);
            Assert.Null(errorMessage);
            Assert.Equal(("Product Images", 1), (report.ReportName, report.PageCount));
            Assert.Subset(text.ToHashSet(), new HashSet<string> { "LFH26", "Quantity: 5", "LTG26", "4 - 10d common Header", "4 - 10d x 1-1/2 Joist", "ESR-1002" });
            Assert.Single(text, x => x.StartsWith("Quantity"));

            // An unknown name and an entry with neither name nor id are both refused. Each is
            // quoted in request order and joined by a comma with no space; the empty name shows as
            // "".
            request.ProductImageEntries = new List<ProductImagesReportEntryRequestDTO> { new ProductImagesReportEntryRequestDTO { Name = "XYZ" }, new ProductImagesReportEntryRequestDTO() };
            Assert.Null(Reports().GetProductImagesReport(request, out errorMessage));
            Assert.Equal("Invalid Product Name(s): \"XYZ\",\"\"", errorMessage);

            request.ProductImageEntries = new List<ProductImagesReportEntryRequestDTO> { new ProductImagesReportEntryRequestDTO { Name = "NOPE99" } };
            // The same refusal must come from the service registered in the container, not only
            // from the one built here.
            Assert.Null(TestServer.Resolve<IConnectorReportingService>().GetProductImagesReport(request, out errorMessage));
            Assert.Equal("Invalid Product Name(s): \"NOPE99\"", errorMessage);
        }

        [Fact]
        public void ScheduleAfterOneWithoutLoadsKeepsItsColumnHeaders()
        {
            // One service instance is reused for all three report kinds.
            var service = Reports();
            var reports = new[]
            {
                service.GetProductDetailsReport(new ProductDetailsReportRequestDTO { ProductId = LST24 }),
                service.GetProductInstallationReport(new ProductInstallationReportRequestDTO { ProductId = LST24 }),
                service.GetProductSimilarityReport(new ProductSimilarityReportRequestDTO { ProductIds = new[] { LST24, LA35 } })
            };

            foreach (var text in reports.Select(Text))
            {
                // Looks only at text from "No loads available" onward. Between "Screwed" and the
                // first "1850" a "Species" header must appear, so the next schedule keeps its
                // column headers after one without loads.
                var afterNoLoads = text.SkipWhile(x => x != "No loads available").ToList();
                Assert.Contains("Screwed", afterNoLoads);
                Assert.Contains("Species", afterNoLoads.SkipWhile(x => x != "Screwed").TakeWhile(x => x != "1850"));
            }
        }
    }
}
