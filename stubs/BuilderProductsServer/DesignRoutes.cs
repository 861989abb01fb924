// Stand-in for the LormeNix design service (design/find…): the products of the designer's kind whose schedule loads, for the asked
// direction, material and duration, meet the asked load (or, for connectors counted along a length, how many are needed).
using LormeNix.BuilderProducts.BusinessLayer.Design;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Common.Design;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using LormeNix.BuilderProducts.Common.MaterialTypes;

namespace BuilderProductsServer
{
    public static class DesignRoutes
    {
        private const DesignPhilosophy ASD = DesignPhilosophy.ASD;

        public static void Map(RouteGroupBuilder design, ServerData data)
        {
            design.MapGet("findanchorbolts", (HttpRequest request) =>
            {
                var query = request.Bind<AnchorBoltDesignRequestDTO>();
                return Designs(data, query.Region, x => x.Subgroup == ConnectorSubgroup.ConcreteAndMasonryAnchorBolts, LoadDirection.Shear, query.SillPlateMaterial, null, query.Shear)
                    .Select(x => new AnchorBoltDesignDTO(x.Product.Id, ASD, 0, x.Fastener.Quantity, x.Capacity));
            });
            design.MapGet("findembeddedanchors", (HttpRequest request) =>
            {
                var query = request.Bind<EmbeddedAnchorDesignRequestDTO>();
                return Designs(data, query.Region, x => x.Subgroup == ConnectorSubgroup.ConcreteAndMasonryFoundationAnchors, LoadDirection.Tension, null, null, query.Tension)
                    .Select(x => new EmbeddedAnchorDesignDTO(x.Product.Id, x.Product.Name, 0, ASD, x.Capacity, 0));
            });
            design.MapGet("findepoxies", (HttpRequest request) =>
            {
                var query = request.Bind<EpoxyDesignRequestDTO>();
                return Designs(data, query.Region, x => x.Subgroup == ConnectorSubgroup.ConcreteAndMasonryAnchoringEpoxy, query.LoadDirection, query.ConcreteCondition, null, query.LoadValue)
                    .GroupBy(x => x.Product).Select(x => new EpoxyDesignDTO(x.Key.Id, x.Key.Name, ASD, x.Select(s => new EpoxyDesignScheduleDTO(query.AnchorDiameter ?? 0, 0, s.Capacity))));
            });
            design.MapGet("findfoundationstraps", (HttpRequest request) =>
            {
                var query = request.Bind<FoundationStrapDesignRequestDTO>();
                return Designs(data, query.Region, x => x.Subgroup == ConnectorSubgroup.HoldownFoundationStraps, LoadDirection.Tension, query.ConcreteCondition, null, query.Tension)
                    .Select(x => new FoundationStrapDesignDTO(x.Product.Id, x.Product.Name, ASD, x.Capacity, query.WoodPostSize ?? 0, 0, x.Fastener.Name, x.Fastener.Quantity));
            });
            design.MapGet("findhangers", (HttpRequest request) =>
            {
                var query = request.Bind<HangerDesignRequestDTO>();
                var material = query.JoistMaterial ?? query.HeaderMaterial;
                return Designs(data, query.Region, x => x.CategoryType == MaterialCategoryType.Hangers, LoadDirection.Down_NegZ, material, query.DownloadDuration, query.Download)
                    .Select(x => (x.Product, x.Schedule, Download: x.Capacity, Uplift: Capacity(x.Schedule, LoadDirection.Up_PosZ, material, query.UpliftDuration))).Where(x => x.Uplift >= query.Uplift)
                    .GroupBy(x => x.Product).Select(x => new HangerDesignDTO(x.Key.Id, x.Key.Name, ASD, x.Select(s => new HangerDesignScheduleDTO(null, 0, At(s.Schedule, "Header").Name,
                        At(s.Schedule, "Header").Quantity, At(s.Schedule, "Joist").Name, At(s.Schedule, "Joist").Quantity, s.Download, s.Uplift))));
            });
            design.MapGet("findholdowns", (HttpRequest request) =>
            {
                var query = request.Bind<HoldownDesignRequestDTO>();
                return Designs(data, query.Region, x => x.Subgroup == ConnectorSubgroup.HoldownHoldowns, LoadDirection.Tension, query.Material, null, query.Tension)
                    .GroupBy(x => x.Product).Select(x => new HoldownDesignDTO(x.Key.Id, x.Key.Name, ASD, x.Select(s => new HoldownDesignScheduleDTO(s.Fastener.Name, s.Fastener.Quantity, query.AnchorDiameter ?? 0, s.Capacity, 0))));
            });
            design.MapGet("findmechanicalanchors", (HttpRequest request) =>
            {
                var query = request.Bind<MechanicalAnchorDesignRequestDTO>();
                return Designs(data, query.Region, x => x.Subgroup == ConnectorSubgroup.ConcreteAndMasonryMechanicalAnchors, LoadDirection.Shear, query.ConcreteCondition, null, query.Shear)
                    .Select(x => new MechanicalAnchorDesignDTO(x.Product.Id, x.Product.Name, ASD, 0, 0, x.Capacity, x.Fastener.Quantity));
            });
            design.MapGet("findshearconnectors", (HttpRequest request) =>
            {
                var query = request.Bind<ShearConnectorDesignRequestDTO>();
                return Designs(data, query.Region, x => x.CategoryType == MaterialCategoryType.Angles, LoadDirection.Right_PosX, query.Material, null, 0).Select(x =>
                {
                    int count = (int)Math.Ceiling(query.Shear / x.Capacity);
                    var schedule = new ShearConnectorDesignScheduleDTO(x.Product.Id, x.Product.Name, x.Capacity, count, query.BracedWallLength / count, x.Fastener.Name, x.Fastener.Quantity);
                    return new ShearConnectorDesignDTO(schedule, schedule, ASD);
                });
            });
            design.MapGet("findsheathing", (HttpRequest request) =>
            {
                var query = request.Bind<SheathingDesignRequestDTO>();
                return Designs(data, query.Region, x => x.CategoryType == MaterialCategoryType.WallBracing, LoadDirection.Shear, query.StudMaterial, null, query.Shear / query.OverallLength)
                    .GroupBy(x => x.Product).Select(x => new SheathingDesignDTO(x.Key.Id, x.Key.Name, query.DesignPhilosophy,
                        x.Select(s => new SheathingDesignScheduleDTO(ServerData.IdOf(s.Fastener.Name), s.Fastener.Name, 0, 0, s.Capacity, s.Capacity * query.OverallLength))));
            });
            design.MapGet("findstraps", (HttpRequest request) =>
            {
                var query = request.Bind<StrapDesignRequestDTO>();
                float clearSpan = query.UpperWallBottomPlateTotalThickness + query.FloorDeckingThickness + query.RimBoardDepth + query.LowerWallTopPlateTotalThickness;
                return Designs(data, query.Region, x => x.CategoryType == MaterialCategoryType.Straps, LoadDirection.Tension, query.WallWoodPostSpecies, null, query.Tension)
                    .GroupBy(x => x.Product).Select(x => new StrapDesignDTO(x.Key.Id, x.Key.Name, (StrapType)x.Key.Type, ASD,
                        x.Select(s => new StrapDesignScheduleDTO(s.Capacity, clearSpan, 0, 0, s.Fastener.Name, s.Fastener.Quantity))));
            });
            design.MapGet("findtoenailedfasteners", (HttpRequest request) =>
            {
                var query = request.Bind<ToenailedFastenerDesignRequestDTO>();
                return Designs(data, query.Region, x => x.CategoryType == MaterialCategoryType.Fasteners, LoadDirection.Shear, query.Material, null, 0).Select(x =>
                {
                    int count = (int)Math.Ceiling(query.Shear / x.Capacity);
                    return new ToenailedFastenerDesignDTO(x.Product.Id, x.Product.Name, ASD, x.Capacity, 0, count, query.OverallLength / count);
                });
            });
        }

        /// <summary>
        /// The schedules, of the products of a kind offered in the region, whose capacity is at least the required load.
        /// </summary>
        private static IEnumerable<(Product Product, Schedule Schedule, Fastener Fastener, float Capacity)> Designs(ServerData data, DesignRegion region, Func<Product, bool> kind,
            LoadDirection direction, LoadMaterial? material, LoadDurationFactor? duration, float required)
        {
            return data.Products.Where(x => !x.IsObsolete && x.Regions.Contains(region) && kind(x))
                .SelectMany(x => x.SchedulesIn(region).Select(s => (x, s, s.Fasteners.FirstOrDefault() ?? new Fastener(), Capacity(s, direction, material, duration))))
                .Where(x => x.Item4 > 0 && x.Item4 >= required);
        }

        /// <summary>
        /// The highest load of the schedule in the direction, for the material and (when given) the duration; 0 if it has none.
        /// </summary>
        private static float Capacity(Schedule schedule, LoadDirection direction, LoadMaterial? material, LoadDurationFactor? duration)
        {
            return schedule.Values.Where(x => x.Load.Direction == direction && x.Load.IsFor(material) && (duration == null || duration == LoadDurationFactor.None || x.Duration == duration))
                .Select(x => x.Value).DefaultIfEmpty().Max();
        }

        private static Fastener At(Schedule schedule, string position) => schedule.Fasteners.FirstOrDefault(x => x.Position == position) ?? new Fastener();
    }
}
