// Uses the LormeNix Builder Products libraries against the cloud services found at the discovery location given as argument:
// dotnet run --project examples/LormeNix.BuilderProducts.Example -- http://127.0.0.1:5080/api/v1/services/
using System;
using System.IO;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.Client;
using LormeNix.BuilderProducts.BusinessLayer.Design;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;
using LormeNix.BuilderProducts.BusinessLayer.Schedules;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using LormeNix.BuilderProducts.Common.Units;
using LormeNix.BuilderProducts.Mobile;

namespace LormeNix.BuilderProducts.Example
{
    public static class Program
    {
        /// <summary>
        /// Calls each service once in a fixed order and prints what it returns. No call is guarded,
        /// so the first exception from any service or file write ends the program.
        /// </summary>
        public static void Main(string[] args)
        {
            // This must run before any Resolve call below, which is why it comes first. With no
            // command-line argument, FirstOrDefault passes null as the discovery location.
            DependencyResolver.RegisterClientOptions("LormeNixBuilderProductsExample", password: "example-password", discoveryServiceLocation: args.FirstOrDefault());

            var search = DependencyResolver.Resolve<IProductSearchService>();
            var featured = search.PerformProductSearch(new ProductSearchRequestDTO { ItemsPerPage = 5, Region = DesignRegion.US, SearchTerm = "" });
            // CurrentPage is printed plus one, so a CurrentPage of 0 reads as "page 1 of ...".
            Console.WriteLine($"Featured products (page {featured.CurrentPage + 1} of {featured.TotalPages}):");
            foreach (var product in featured.Products)
            {
                // Name is left-aligned in 8 characters and ConnectorGroupName in 24, while Msrp is
                // right-aligned in 8 with two decimals. A price of 1.15 therefore prints as four
                // spaces then 1.15, which keeps the columns lined up.
                Console.WriteLine($"  {product.Name,-8} {product.ConnectorGroupName,-24} {product.Msrp,8:0.00}  {product.Description}");
            }

            // These two ids feed every later request that names a product. LFH26 goes to the
            // details, schedules, list and all the reports that take an id, while LFH410 goes only
            // to the Canada list and the reports covering several products.
            Guid lfh26 = search.FindConnectorByName("LFH26").Value;
            Guid lfh410 = search.FindConnectorByName("LFH410").Value;
            Console.WriteLine($"FindConnectorByName(\"LFH26\"): {lfh26}");

            var details = DependencyResolver.Resolve<IProductDetailsService>().GetProductDetails(new ProductDetailsRequestDTO { ProductId = lfh26, DesignRegion = DesignRegion.US });
            Console.WriteLine($"Details of {details.Name}: {details.Description}; {details.Category}, {details.ConnectorSubgroupName}, finish {details.Finish}, {details.ContainerQuantity} per box; "
                + string.Join(", ", details.ConnectorProperties.Select(x => $"{x.Name} {x.Value}")));
            // Each schedule prints its fasteners on one line and then all of its loads on one
            // indented line.
            foreach (var schedule in DependencyResolver.Resolve<IFastenerScheduleService>().GetSchedules(new FastenerScheduleRequestDTO { ProductId = lfh26, DesignRegion = DesignRegion.US }))
            {
                Console.WriteLine($"  Schedule {schedule.ScheduleName} ({string.Join(", ", schedule.FastenerDetails.Select(x => $"{x.Quantity} x {x.FastenerName} in {x.ConnectionPosition}"))}):");
                // The load duration is cast to its integer value and printed with a percent sign
                // after it.
                Console.WriteLine("    " + string.Join("; ", schedule.ScheduleLoads.Select(x => $"{x.MaterialSpecies} {x.LoadDirectionLabel} {(int)x.LoadDuration}%: {x.Value} lb")));
            }

            var conversions = DependencyResolver.Resolve<IProductConversionService>();
            // First throws when no suggestion comes back for "APX JH". Only the top suggestion is
            // carried on to the dual specification.
            var suggestion = conversions.SuggestProductConversions(new ConversionSuggestionRequestDTO { SearchTerm = "APX JH", MaxResults = 5, DesignRegion = DesignRegion.US }).First();
            Console.WriteLine($"Conversion suggestion for \"APX JH\": {suggestion.ReferenceName} -> {suggestion.Name} ({suggestion.Msrp:0.00})");
            // The dual specification is requested for the suggested product, not for the search
            // term.
            var dual = conversions.GetDualSpecification(new DualSpecificationRequestDTO { ProductId = suggestion.Id.Value, CurrentRegion = DesignRegion.US });
            // The null-conditional leaves the competitor name empty when the specification has no
            // competitor connector.
            Console.WriteLine($"Dual specification {dual.Connector.Name} / {dual.CompetitorConnector?.Name}:");
            foreach (var comparison in dual.ScheduleComparisons)
            {
                // A schedule with no competitor fastener details prints "-" in their place.
                Console.WriteLine($"  {comparison.ScheduleName}: {comparison.FastenerDetails} / {comparison.CompetitorFastenerDetails ?? "-"}");
                // Only loads that the competitor also rates are listed. Rows without a competitor
                // value are skipped rather than printed with a blank.
                foreach (var load in comparison.LoadDifferences.Where(x => x.CompetitorLoadValue != null))
                {
                    Console.WriteLine($"    {load.WoodSpecies} {load.LoadDirection} {load.LoadDuration}: {load.LoadValue} / {load.CompetitorLoadValue} ({load.LoadPercentDifference})");
                }
            }

            // Both products are asked for in Canada. Those not offered there come back in
            // InvalidProducts and are printed after the offered ones and their UPCs.
            var list = DependencyResolver.Resolve<IProductListService>().GetProductListDetails(new ProductListRequestDTO { ProductIds = new[] { lfh26, lfh410 }, DesignRegion = DesignRegion.Canada });
            Console.WriteLine($"List in Canada: {string.Join(", ", list.ProductDetails.Select(x => $"{x.Name} (UPC {x.UpcEach})"))}; not offered: {string.Join(", ", list.InvalidProducts.Select(x => x.Name))}");

            var design = DependencyResolver.Resolve<DesignService>();
            // DesignService is resolved as a concrete class. Both searches below use the US region
            // and DF material.
            var hangers = design.FindHangers(new HangerDesignRequestDTO { Region = DesignRegion.US, JoistMaterial = LoadMaterial.DF, Download = 1000, DownloadDuration = LoadDurationFactor._100, Uplift = 500, UpliftDuration = LoadDurationFactor._160 });
            // Only the first schedule of each hanger is shown, and First throws for a hanger that
            // has no schedules.
            Console.WriteLine("Hangers for 1000 lb down, 500 lb uplift in DF: " + string.Join(", ", hangers.Select(x => $"{x.HangerName} ({x.Schedules.First().DownloadCapacity} / {x.Schedules.First().UpliftCapacity} lb)")));
            var holdowns = design.FindHoldowns(new HoldownDesignRequestDTO { Region = DesignRegion.US, Material = LoadMaterial.DF, Tension = 2500 });
            // As with hangers, only the first schedule of each holdown is read, three times over.
            Console.WriteLine("Holdowns for 2500 lb tension in DF: " + string.Join(", ", holdowns.Select(x => $"{x.HoldownName} ({x.Schedules.First().TensionCapacity} lb, {x.Schedules.First().FastenerCount} x {x.Schedules.First().FastenerName})")));

            var units = new UnitConverter();
            // Each string is parsed into the converter's internal value and then formatted back.
            // The output therefore shows how the converter displays 5.2 kN and 1500 mm, not the
            // input text.
            Console.WriteLine($"Units: 5.2 kN = {units.InternalToDisplayString(units.DisplayStringToInternal(UnitCategory.Force, "5.2 kN"), UnitCategory.Force)}, "
                + $"1500mm = {units.InternalToDisplayString(units.DisplayStringToInternal(UnitCategory.Distance, "1500mm"), UnitCategory.Distance)}");

            // The six reports, as PDF files in the folder "reports" of the current directory.
            var reporting = DependencyResolver.Resolve<IConnectorReportingService>();
            // The project address holds a line break from Environment.NewLine, so the reports
            // receive it as two lines.
            var customer = new CustomerInfoRequestDTO { CustomerName = "Example Framing Co.", ContactName = "Jo Smith", ContactNumber = "555-0123", ProjectAddress = "12 Main St" + Environment.NewLine + "Springfield" };
            // Creates the folder only when it is missing, because the file writes below need it to
            // exist.
            Directory.CreateDirectory("reports");
            // The array is built before the loop runs, so all six reports are generated before the
            // first file is written. The images report's second output is discarded with out _.
            foreach (var report in new[]
            {
                reporting.GetProductDetailsReport(new ProductDetailsReportRequestDTO { ProductId = lfh26, CustomerInfo = customer }),
                reporting.GetProductSimilarityReport(new ProductSimilarityReportRequestDTO { ProductIds = new[] { lfh26, lfh410 }, MaterialSpeciesFilter = "DF SP" }),
                reporting.GetProductComparisonReport(new ProductComparisonReportRequestDTO { ProductIds = new[] { lfh26, lfh410 }, PercentDiffThreshold = 5 }),
                reporting.GetProductListReport(new ProductListReportRequestDTO { CustomerInfo = customer, ProductListEntries = new[]
                {
                    new ProductListReportEntryRequestDTO { ProductId = lfh26, Quantity = 40, Price = 1.15m, Comment = "Deck joists" },
                    new ProductListReportEntryRequestDTO { ProductId = lfh410, Quantity = 6, Price = 4.50m }
                } }),
                reporting.GetProductInstallationReport(new ProductInstallationReportRequestDTO { ProductId = lfh26 }),
                reporting.GetProductImagesReport(new ProductImagesReportRequestDTO { ProductImageEntries = new[]
                {
                    new ProductImagesReportEntryRequestDTO { Name = "LFH26", Quantity = 40 },
                    new ProductImagesReportEntryRequestDTO { Name = "LFH410", Quantity = 6 }
                } }, out _)
            })
            {
                // The path is relative to the current directory and named after ReportName. A
                // repeated name replaces the earlier file, as does a rerun.
                string path = Path.GetFullPath(Path.Combine("reports", report.ReportName + ".pdf"));
                File.WriteAllBytes(path, report.Report);
                Console.WriteLine($"{report.ReportName}: {report.PageCount} page(s), {path}");
            }
        }
    }
}
