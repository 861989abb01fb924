// Stand-in for the LormeNix cloud services (discovery, authentication, product search/details/images/conversion/schedules/lists,
// catalog pages, e-mail and design), answering what the BusinessLayer clients send, from data.json.
// Settings: --urls (address), Outbox (folder for sent e-mail), TokenLifetime (seconds an access token is valid).
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using LormeNix.BuilderProducts.BusinessLayer.Email;
using LormeNix.BuilderProducts.Common;

namespace BuilderProductsServer
{
    public static class Server
    {
        private static readonly string[] _services = { "authentication", "productsearch", "productdetails", "productimages", "productconversion", "productschedules", "productlists", "catalogpages", "email", "design", "connectorreporting" };

        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>
        /// Builds the server with all its routes; the caller starts it.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var app = builder.Build();
            var data = ServerData.Load();
            var tokens = new Tokens(app.Configuration.GetValue("TokenLifetime", 3600));
            string outbox = app.Configuration["Outbox"] ?? Path.Combine(Path.GetTempPath(), "LormeNixOutbox");

            app.MapGet("/api/v1/services", (HttpRequest request) => _services.Select(x => Service(request, x)));
            app.MapGet("/api/v1/services/{name}/{version}", (HttpRequest request, string name, string version) =>
                _services.Contains(name) && version == "v1" ? Results.Json(Service(request, name)) : Results.NotFound());

            var authentication = app.MapGroup("/authentication/v1/authenticate");
            authentication.MapPost("apiaccess", (AuthenticationRequestDTO request) =>
                data.Clients.Any(x => x.ClientId == request.ClientId && x.Password == request.Password) ? Results.Json(new AuthenticationDTO(tokens.Issue(request.ClientId))) : Results.Unauthorized());
            authentication.MapPost("legacyapi", (AuthenticationRequestDTO request) =>
                data.Clients.FirstOrDefault(x => x.ClientId == request.ClientId && x.Password == request.Password) is Client client
                    ? Results.Json(new AuthenticationDTO(new EncryptionManager().EncryptAES(client.LegacyApiKey, client.ClientId))) : Results.Unauthorized());

            app.MapPost("/email/v1/email", (HttpRequest request, SendEmailRequestDTO email) =>
            {
                var client = data.Clients.FirstOrDefault(x => x.LegacyApiKey == request.Headers["x-apikey"].ToString());
                if (client == null)
                {
                    return Results.Unauthorized();
                }
                Directory.CreateDirectory(outbox);
                File.WriteAllText(Path.Combine(outbox, $"{DateTime.UtcNow:yyyyMMdd-HHmmss}-{Guid.NewGuid():N}.eml"), Documents.Mail(client.ClientId, email));
                return Results.Ok();
            });

            app.MapGet("/files/{**path}", (string path) => Documents.File(path) is (byte[] bytes, string type) ? Results.Bytes(bytes, type) : Results.NotFound());

            ProductRoutes.Map(Secured(app, tokens, "productsearch"), Secured(app, tokens, "productdetails"), Secured(app, tokens, "productimages"), Secured(app, tokens, "productconversion"),
                Secured(app, tokens, "productschedules"), Secured(app, tokens, "productlists"), Secured(app, tokens, "catalogpages"), data);
            DesignRoutes.Map(Secured(app, tokens, "design").MapGroup("design"), data);
            ReportRoutes.Map(Secured(app, tokens, "connectorreporting").MapGroup("reports"));

            return app;
        }

        /// <summary>
        /// The routes of a service (/{name}/v1/…), answering 401 without a valid bearer token.
        /// </summary>
        public static RouteGroupBuilder Secured(WebApplication app, Tokens tokens, string name)
        {
            var group = app.MapGroup($"/{name}/v1");
            group.AddEndpointFilter(async (context, next) => tokens.IsValid(context.HttpContext.Request.Headers.Authorization.ToString()) ? await next(context) : Results.Unauthorized());
            return group;
        }

        /// <summary>
        /// The root of this server as the caller reached it ("http://127.0.0.1:5080").
        /// </summary>
        public static string Root(this HttpRequest request) => $"{request.Scheme}://{request.Host}";

        /// <summary>
        /// Reads the query the clients build (?&amp;key=value&amp;…, keys in lower case, enums as numbers, lists as repeated keys) into a request DTO.
        /// </summary>
        public static T Bind<T>(this HttpRequest request) where T : new()
        {
            var pairs = request.QueryString.Value.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split('=', 2))
                .ToLookup(x => x[0], x => Uri.UnescapeDataString(x.Length > 1 ? x[1] : string.Empty));
            var dto = new T();
            foreach (var property in typeof(T).GetProperties().Where(x => pairs.Contains(x.Name.ToLower())))
            {
                var values = pairs[property.Name.ToLower()];
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(dto, type == typeof(IEnumerable<Guid>) ? values.Select(Guid.Parse).ToList()
                    : type == typeof(string) ? values.First()
                    : type == typeof(Guid) ? Guid.Parse(values.First())
                    : type.IsEnum ? Enum.Parse(type, values.First())
                    : Convert.ChangeType(values.First().Replace(',', '.'), type, CultureInfo.InvariantCulture));
            }
            return dto;
        }

        private static ServiceDTO Service(HttpRequest request, string name)
        {
            return new ServiceDTO($"{name}-v1", name, "v1", $"LormeNix {name} service", $"The {name} service, version 1", new Uri($"{request.Root()}/{name}/v1/"));
        }
    }

    /// <summary>
    /// Access tokens header.payload.signature, payload in standard base64 JSON with the client id and the expiry (unix seconds), signed with HMAC-SHA256.
    /// </summary>
    public sealed class Tokens
    {
        private readonly byte[] _secret = RandomNumberGenerator.GetBytes(32);
        private readonly int _lifetime;

        public Tokens(int lifetimeSeconds)
        {
            _lifetime = lifetimeSeconds;
        }

        public string Issue(string clientId)
        {
            // The header declares a JWT, but the header, payload and signature here are standard
            // base64 with '+', '/' and '=' padding, unlike JWT, which encodes each part as
            // unpadded base64url.
            string header = Convert.ToBase64String(Encoding.ASCII.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));
            string payload = Convert.ToBase64String(JsonSerializer.SerializeToUtf8Bytes(new { sub = clientId, exp = DateTimeOffset.UtcNow.AddSeconds(_lifetime).ToUnixTimeSeconds(), jti = Guid.NewGuid() }));
            return $"{header}.{payload}.{Sign(header, payload)}";
        }

        public bool IsValid(string authorization)
        {
            string[] parts = authorization.StartsWith("Bearer ") ? authorization.Substring(7).Split('.') : Array.Empty<string>();
            return parts.Length == 3 && parts[2] == Sign(parts[0], parts[1])
                && JsonDocument.Parse(Convert.FromBase64String(parts[1])).RootElement.GetProperty("exp").GetInt64() > DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        private string Sign(string header, string payload) => Convert.ToBase64String(HMACSHA256.HashData(_secret, Encoding.ASCII.GetBytes($"{header}.{payload}")));
    }
}
