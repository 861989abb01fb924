// Stand-in for the LormeNix cloud services' product database: the contents of data.json (clients, products, competitor products,
// group and designer images) and the look-ups the routes share.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using LormeNix.BuilderProducts.BusinessLayer.Design;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Common.GeneralProperties;
using LormeNix.BuilderProducts.Common.LoadProperties;
using LormeNix.BuilderProducts.Common.MaterialTypes;

namespace BuilderProductsServer
{
    public sealed class ServerData
    {
        public List<Client> Clients { get; set; }
        public List<Product> Products { get; set; }
        public List<CompetitorProduct> CompetitorProducts { get; set; }
        public List<GroupImage> GroupImages { get; set; }
        public List<DesignerHelperImage> DesignerHelperImages { get; set; }

        /// <summary>
        /// Reads data.json from the server's output folder (or the given file).
        /// </summary>
        public static ServerData Load(string path = null)
        {
            return JsonSerializer.Deserialize<ServerData>(File.ReadAllText(path ?? Path.Combine(AppContext.BaseDirectory, "data.json")), new JsonSerializerOptions(JsonSerializerDefaults.Web));
        }

        public Product Find(Guid id) => Products.FirstOrDefault(x => x.Id == id);

        public Product Find(Guid id, DesignRegion region) => Products.FirstOrDefault(x => x.Id == id && x.Regions.Contains(region));

        public CompetitorProduct CompetitorOf(Product product) => CompetitorProducts.FirstOrDefault(x => x.EquivalentProductId == product.Id);

        /// <summary>
        /// A stable id for what data.json names but does not number (schedules, fasteners).
        /// </summary>
        public static Guid IdOf(string text) => new Guid(MD5.HashData(Encoding.UTF8.GetBytes(text)));
    }

    public sealed class Client
    {
        public string ClientId { get; set; }
        public string Password { get; set; }
        public string LegacyApiKey { get; set; }
    }

    public sealed class Product
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Series { get; set; }
        public MaterialCategoryType CategoryType { get; set; }
        public int Type { get; set; }
        public string Subtype { get; set; }
        public ConnectorGroup Group { get; set; }
        public ConnectorSubgroup Subgroup { get; set; }
        public Finish Finish { get; set; }
        public decimal Msrp { get; set; }
        public float Weight { get; set; }
        public int ContainerQuantity { get; set; }
        public string UpcEach { get; set; }
        public string UpcContainer { get; set; }
        public bool IsObsolete { get; set; }
        public int? FeaturedRank { get; set; }
        public List<DesignRegion> Regions { get; set; }
        public List<ConnectorPropertyDTO> Properties { get; set; } = new List<ConnectorPropertyDTO>();
        public List<CertificationDTO> Certifications { get; set; } = new List<CertificationDTO>();
        public List<string> Images { get; set; } = new List<string>();
        public List<Drawing> Drawings { get; set; } = new List<Drawing>();
        public List<CatalogPages> CatalogPages { get; set; } = new List<CatalogPages>();
        public List<Schedule> Schedules { get; set; } = new List<Schedule>();

        public IEnumerable<Schedule> SchedulesIn(DesignRegion region) => Schedules.Where(x => (x.Regions ?? Regions).Contains(region)).OrderBy(x => x.Priority);

        public IEnumerable<CodeReportDTO> CodeReports => Certifications.Select(x => new CodeReportDTO(x.Name, x.Address, x.Agency));
    }

    public sealed class CompetitorProduct
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool IsObsolete { get; set; }
        public Guid? EquivalentProductId { get; set; }
        public List<CodeReportDTO> CodeReports { get; set; } = new List<CodeReportDTO>();
        public List<Schedule> Schedules { get; set; } = new List<Schedule>();
    }

    public sealed class Drawing
    {
        public DrawingType Type { get; set; }
        public string Description { get; set; }
        public string File { get; set; }
    }

    public sealed class CatalogPages
    {
        public DesignRegion Region { get; set; }
        public List<int> Pages { get; set; }
    }

    public sealed class Schedule
    {
        public string Name { get; set; }
        public int Priority { get; set; }
        public string Application { get; set; }
        public List<DesignRegion> Regions { get; set; }
        public List<Fastener> Fasteners { get; set; } = new List<Fastener>();
        public List<Load> Loads { get; set; } = new List<Load>();

        /// <summary>
        /// The loads one per duration: (load, duration, value).
        /// </summary>
        public IEnumerable<(Load Load, LoadDurationFactor Duration, float Value)> Values => Loads.SelectMany(x => x.Values.Select(v => (x, (LoadDurationFactor)byte.Parse(v.Key), v.Value)));

        public string FastenerText => string.Join(", ", Fasteners.Select(x => $"{x.Quantity} - {x.Name} {x.Position}"));
    }

    public sealed class Fastener
    {
        public string Name { get; set; }
        public int Quantity { get; set; }
        public string Position { get; set; }
    }

    public sealed class Load
    {
        /// <summary>
        /// Space separated species codes ("DF SP"), or a concrete condition ("Cracked Concrete").
        /// </summary>
        public string Species { get; set; }
        public LoadDirection Direction { get; set; }
        public LoadValueType SupportType { get; set; }
        public Dictionary<string, float> Values { get; set; }

        public LoadMaterial Material => Enum.Parse<LoadMaterial>(Species.Replace(' ', '_'));

        /// <summary>
        /// True when every code of the material (DF, DF_SP, Cracked_Concrete…) is one of this load's species; None matches all.
        /// </summary>
        public bool IsFor(LoadMaterial? material) => material == null || material == LoadMaterial.None || material.ToString().Split('_').All(Species.Split(' ').Contains);
    }

    public sealed class GroupImage
    {
        public ConnectorGroup Group { get; set; }
        public string Image { get; set; }
    }

    public sealed class DesignerHelperImage
    {
        public DesignerType DesignerType { get; set; }
        public string Image { get; set; }
    }
}
