// Stand-in for the LormeNix product services (productsearch, productdetails, productimages, productconversion, productschedules,
// productlists, catalogpages): each answer is computed from the request and data.json.
using System.Text;
using LormeNix.BuilderProducts.BusinessLayer.Catalog;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.BusinessLayer.Schedules;
using LormeNix.BuilderProducts.Common;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;

namespace BuilderProductsServer
{
    public static class ProductRoutes
    {
        private static readonly DirectionLabelGenerator _directionLabels = new DirectionLabelGenerator();

        public static void Map(RouteGroupBuilder productSearch, RouteGroupBuilder productDetails, RouteGroupBuilder productImages, RouteGroupBuilder productConversion,
            RouteGroupBuilder productSchedules, RouteGroupBuilder productLists, RouteGroupBuilder catalogPages, ServerData data)
        {
            productSearch.MapGet("search", (HttpRequest request) => Search(data, request.Bind<ProductSearchRequestDTO>()));
            productSearch.MapGet("suggest", (HttpRequest request) =>
            {
                var query = request.Bind<ProductSuggestionRequestDTO>();
                return data.Products.Where(x => query.IncludeObsolete || !x.IsObsolete).Select(x => new ProductSuggestionDTO(x.Id, x.Name, true))
                    .Concat(data.CompetitorProducts.Where(x => query.IncludeObsolete || !x.IsObsolete).Select(x => new ProductSuggestionDTO(x.Id, x.Name, false)))
                    .Where(x => Has(x.Name, query.SearchTerm)).OrderBy(x => !x.Name.StartsWith(query.SearchTerm ?? string.Empty, StringComparison.OrdinalIgnoreCase)).ThenBy(x => x.Name)
                    .Take(query.MaxResults ?? int.MaxValue);
            });
            productSearch.MapGet("categories", () => data.Products.Where(x => !x.IsObsolete).Select(x => x.CategoryType).Distinct().OrderBy(x => x).Select(x => new ProductSearchCategoryDTO(x)));

            productDetails.MapGet("details", (HttpRequest request) =>
            {
                var query = request.Bind<ProductDetailsRequestDTO>();
                var product = data.Find(query.ProductId, query.DesignRegion);
                return product == null ? Results.NotFound() : Results.Json(new ProductDetailsDTO(product.Id, product.Name, product.Description, Name(product.CategoryType), product.CategoryType,
                    Name(product.Group), product.Group, Name(product.Subgroup), product.Subgroup, product.Series, Name(product.Finish), product.Msrp, product.Weight, product.ContainerQuantity,
                    product.Properties, product.Certifications));
            });

            productImages.MapGet("productimages", (HttpRequest request) =>
            {
                var query = request.Bind<ProductImageRequestDTO>();
                return (query.ProductIds ?? Enumerable.Empty<Guid>()).Select(data.Find).Where(x => x != null)
                    .SelectMany(product => product.Images.Take(query.IncludeAllProductImages ? int.MaxValue : 1).Select((image, i) => new ProductImageDTO(product.Id, image,
                        File(request, $"images/small/{image}.png"), File(request, $"images/medium/{image}.png"), File(request, $"images/large/{image}.png"), i == 0)));
            });
            productImages.MapGet("productdrawings", (HttpRequest request) =>
            {
                var product = data.Find(request.Bind<ProductDrawingRequestDTO>().ProductId);
                return (product?.Drawings ?? new List<Drawing>()).Select(x => new ProductDrawingDTO(product.Id, x.Type, x.Description, File(request, $"drawings/{x.File}.dwg"), File(request, $"drawings/{x.File}.dxf"),
                    File(request, $"drawings/{x.File}.pdf"), File(request, $"drawings/small/{x.File}.png"), File(request, $"drawings/medium/{x.File}.png"), File(request, $"drawings/large/{x.File}.png")));
            });
            productImages.MapGet("groupimages", (HttpRequest request) => data.GroupImages.Select(x => new GroupImageDTO(x.Group, File(request, $"groups/{x.Image}.png"))));
            productImages.MapGet("designhelperimages", (HttpRequest request) => data.DesignerHelperImages.Select(x => new DesignerHelperImageDTO(x.DesignerType, File(request, $"designers/{x.Image}.png"))));

            productConversion.MapGet("suggest", (HttpRequest request) =>
            {
                var query = request.Bind<ConversionSuggestionRequestDTO>();
                return Conversions(data, query.SearchTerm, query.DesignRegion).OrderBy(x => !x.Searched.StartsWith(query.SearchTerm ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                    .ThenBy(x => x.Searched).Take(query.MaxResults ?? int.MaxValue).Select(x => x.Suggestion);
            });
            productConversion.MapGet("conversion", (HttpRequest request) =>
            {
                if (request.Query.ContainsKey("productid"))
                {
                    var query = request.Bind<DualSpecificationRequestDTO>();
                    var product = data.Find(query.ProductId, query.CurrentRegion);
                    return product == null ? Results.NotFound() : Results.Json(DualSpecification(data, product, query.CurrentRegion));
                }
                var search = request.Bind<ProductConversionRequestDTO>();
                var best = Conversions(data, search.SearchTerm, search.DesignRegion).OrderBy(x => !string.Equals(x.Searched, search.SearchTerm, StringComparison.OrdinalIgnoreCase)).ThenBy(x => x.Searched)
                    .Select(x => x.Suggestion).FirstOrDefault();
                return best == null ? Results.NotFound() : Results.Json(new ProductConversionDTO(best.Name, best.ReferenceName, best.Id, best.ReferenceId, best.IsObsolete));
            });

            productSchedules.MapGet("schedules", (HttpRequest request) =>
            {
                var query = request.Bind<FastenerScheduleRequestDTO>();
                var product = data.Find(query.ProductId);
                return product == null ? Results.NotFound() : Results.Json(product.SchedulesIn(query.DesignRegion).Select(x => new FastenerScheduleDTO(ServerData.IdOf($"{product.Id}/{x.Name}"), product.Id, x.Name, x.Priority,
                    x.Application, x.Values.Select(v => new ScheduleLoadDTO(v.Value, v.Duration, v.Load.Direction, v.Load.Species, _directionLabels.CreateDirectionLabel(v.Load.Direction, product.CategoryType), v.Load.SupportType)),
                    x.Fasteners.Select(f => new FastenerDetailDTO(ServerData.IdOf(f.Name), f.Name, f.Quantity, f.Position)))));
            });

            productLists.MapGet("lists", (HttpRequest request) =>
            {
                var query = request.Bind<ProductListRequestDTO>();
                var ids = query.ProductIds ?? Enumerable.Empty<Guid>();
                return new ProductListDTO(ids.Select(x => data.Find(x, query.DesignRegion)).Where(x => x != null).Select(x => new ProductListEntryDetailDTO(x.Id, x.Name, x.Description, Name(x.CategoryType), x.CategoryType,
                    Name(x.Group), x.Group, Name(x.Subgroup), x.Subgroup, x.Series, x.Subtype, x.UpcEach, x.UpcContainer, x.Msrp, x.ContainerQuantity)),
                    ids.Where(x => data.Find(x, query.DesignRegion) == null).Select(x => new InvalidProductDTO(x, data.Find(x)?.Name)));
            });
            productLists.MapPost("lists/generatesharecontent", (ShareListContentRequestDTO request) =>
            {
                var entries = request.ShareListEntries.Select(x => (Product: data.Find(x.ProductId), x.Quantity)).Where(x => x.Product != null).ToList();
                string link = "lormenix://sharedlist?list=" + Convert.ToBase64String(Encoding.UTF8.GetBytes(System.Text.Json.JsonSerializer.Serialize(entries.Select(x => new { ID = x.Product.Id, x.Quantity }))));
                string body = $"<html><body><p>{Html(request.Message)}</p><table><tr><th>Name</th><th>Description</th><th>Quantity</th></tr>"
                    + string.Concat(entries.Select(x => $"<tr><td>{Html(x.Product.Name)}</td><td>{Html(x.Product.Description)}</td><td>{x.Quantity}</td></tr>"))
                    + $"</table><p><a href=\"{link}\">Open this list in LormeNix Builder Products</a></p></body></html>";
                string csv = "Name,UPC,Quantity\r\n" + string.Concat(entries.Select(x => $"{x.Product.Name},{x.Product.UpcEach},{x.Quantity}\r\n"));
                return new ShareListContentDTO(body, new ShareListAttachmentDTO("MyList.csv", Encoding.UTF8.GetBytes(csv)));
            });

            catalogPages.MapGet("catalogpages", (HttpRequest request) =>
            {
                var query = request.Bind<CatalogPageRequestDTO>();
                var product = data.Find(query.ProductId);
                return product == null ? Results.NotFound() : Results.Json(data.Products.Where(x => x == product || query.IncludeSeriesPages && x.Series == product.Series)
                    .SelectMany(x => x.CatalogPages).Where(x => x.Region == query.DesignRegion).SelectMany(x => x.Pages).Distinct().OrderBy(x => x)
                    .Select(x => new CatalogPageDTO(x, File(request, $"catalog/{(int)query.DesignRegion}/{x}.png"), query.DesignRegion)));
            });
        }

        private static ProductSearchResultDTO Search(ServerData data, ProductSearchRequestDTO query)
        {
            var found = data.Products.Where(x => x.Regions.Contains(query.Region)).Select(x => (Product: x, Reference: data.CompetitorOf(x)?.Name)).Where(x => query.SelectedSearchTermType switch
                {
                    SearchTermType.ProductName => Has(x.Product.Name, query.SearchTerm),
                    SearchTermType.Description => Has(x.Product.Description, query.SearchTerm),
                    SearchTermType.ReferenceName => Has(x.Reference, query.SearchTerm),
                    _ => Has(x.Product.Name, query.SearchTerm) || Has(x.Reference, query.SearchTerm),
                })
                .Where(x => (query.MinMsrp == null || x.Product.Msrp >= query.MinMsrp) && (query.MaxMsrp == null || x.Product.Msrp <= query.MaxMsrp)
                    && (query.MinContainerQuantity == null || x.Product.ContainerQuantity >= query.MinContainerQuantity) && (query.MaxContainerQuantity == null || x.Product.ContainerQuantity <= query.MaxContainerQuantity)
                    && Is(query.SelectedFinish, x.Product.Finish) && Is(query.SelectedCategoryType, x.Product.CategoryType) && Is(query.SelectedType, x.Product.Type)
                    && Is(query.SelectedConnectorGroup, x.Product.Group) && Is(query.SelectedConnectorSubgroup, x.Product.Subgroup));
            found = query.SelectedSort switch
            {
                SortOption.NameAscending => found.OrderBy(x => x.Product.Name, new IntelligentStringComparer()),
                SortOption.NameDescending => found.OrderByDescending(x => x.Product.Name, new IntelligentStringComparer()),
                SortOption.MsrpAscending => found.OrderBy(x => x.Product.Msrp),
                SortOption.MsrpDescending => found.OrderByDescending(x => x.Product.Msrp),
                _ => found.OrderBy(x => x.Product.FeaturedRank ?? int.MaxValue).ThenBy(x => x.Product.Name, new IntelligentStringComparer()),
            };
            int perPage = query.ItemsPerPage > 0 ? query.ItemsPerPage : 10;
            var all = found.ToList();
            return new ProductSearchResultDTO((all.Count + perPage - 1) / perPage, query.Page, perPage, all.Skip(query.Page * perPage).Take(perPage).Select(x => new ProductDTO(x.Product.Id, x.Product.Name,
                x.Product.Description, Name(x.Product.CategoryType), x.Product.CategoryType, Name(x.Product.Group), x.Product.Group, Name(x.Product.Subgroup), x.Product.Subgroup, x.Product.Series,
                x.Product.Subtype, x.Product.Msrp, x.Reference)));
        }

        /// <summary>
        /// Conversion suggestions for a term: one per matching competitor product (with its LormeNix equivalent offered in the region, if any),
        /// and one per matching LormeNix product offered in the region (with the competitor product it replaces, if any).
        /// </summary>
        private static IEnumerable<(string Searched, ConversionSuggestionDTO Suggestion)> Conversions(ServerData data, string term, DesignRegion region)
        {
            return data.CompetitorProducts.Where(x => Has(x.Name, term)).Select(x => (x.Name, Suggestion(data.Find(x.EquivalentProductId ?? Guid.Empty, region), x, x.Id)))
                .Concat(data.Products.Where(x => x.Regions.Contains(region) && Has(x.Name, term)).Select(x => (x.Name, Suggestion(x, data.CompetitorOf(x), x.Id))));
        }

        private static ConversionSuggestionDTO Suggestion(Product product, CompetitorProduct competitor, Guid searchedId)
        {
            return new ConversionSuggestionDTO(product?.Name, competitor?.Name, searchedId, product?.Id, competitor?.Id, product?.Msrp, product?.Description, product?.UpcEach, product?.CodeReports, product?.IsObsolete);
        }

        /// <summary>
        /// The product against its competitor: schedules paired by name, loads by species, direction and duration.
        /// </summary>
        private static DualSpecificationDTO DualSpecification(ServerData data, Product product, DesignRegion region)
        {
            var competitor = data.CompetitorOf(product);
            return new DualSpecificationDTO(product.Id,
                new ConnectorDTO(product.Id, product.Name, product.Msrp, product.Description, product.Series, product.UpcEach, product.IsObsolete, product.CodeReports),
                competitor == null ? null : new CompetitorConnectorDTO(competitor.Id, competitor.Name, competitor.IsObsolete, competitor.CodeReports),
                product.SchedulesIn(region).Select(schedule =>
                {
                    var other = competitor?.Schedules.FirstOrDefault(x => x.Name == schedule.Name);
                    var ours = schedule.Values.ToLookup(Key, x => (float?)x.Value);
                    var theirs = (other?.Values ?? Enumerable.Empty<(Load Load, LoadDurationFactor Duration, float Value)>()).ToLookup(Key, x => (float?)x.Value);
                    return new FastenerScheduleCompareDTO(schedule.Name, schedule.FastenerText, other?.FastenerText, ours.Select(x => x.Key).Union(theirs.Select(x => x.Key)).Select(key =>
                    {
                        float? value = ours[key].FirstOrDefault(), competitorValue = theirs[key].FirstOrDefault();
                        float? difference = value - competitorValue;
                        return new ScheduleLoadCompareDTO(key.Species, key.Material, _directionLabels.CreateDirectionLabel(key.Direction, product.CategoryType), key.Direction, $"{(int)key.Duration}%", key.Duration,
                            value, competitorValue, difference?.ToString("N0"), difference == null || competitorValue == 0 ? null : $"{difference / competitorValue * 100:0.#}%", Math.Sign(difference ?? 0));
                    }));
                }));
        }

        private static (string Species, LoadMaterial Material, LoadDirection Direction, LoadDurationFactor Duration) Key((Load Load, LoadDurationFactor Duration, float Value) value)
        {
            return (value.Load.Species, value.Load.Material, value.Load.Direction, value.Duration);
        }

        private static bool Has(string text, string term) => string.IsNullOrEmpty(term) || text?.Contains(term, StringComparison.OrdinalIgnoreCase) == true;

        /// <summary>
        /// A search filter: no value (or the enum's None) keeps every product.
        /// </summary>
        private static bool Is(object wanted, object actual) => wanted == null || Convert.ToInt32(wanted) == 0 || Convert.ToInt32(wanted) == Convert.ToInt32(actual);

        /// <summary>
        /// The display name of an enum member: its [Display] name, else its name split on camel case.
        /// </summary>
        private static string Name(Enum value)
        {
            string name = value.GetEnumDisplayString();
            return name == value.ToString() ? name.SplitCamelCase() : name;
        }

        private static Uri File(HttpRequest request, string path) => new Uri($"{request.Root()}/files/{path}");

        private static string Html(string text) => System.Net.WebUtility.HtmlEncode(text);
    }
}
