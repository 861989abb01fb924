using System;
using System.IO;
using System.Linq;
using BuilderProductsServer;
using LormeNix.BuilderProducts.Mobile;
using Microsoft.AspNetCore.Builder;

namespace LormeNix.BuilderProducts.Tests
{
    /// <summary>
    /// The stand-in cloud services, started once, in-process, on a free loopback port for the whole test assembly; starting it registers
    /// the app's client options with <see cref="DependencyResolver"/> (a static container, so only once).
    /// </summary>
    public static class TestServer
    {
        private static readonly Lazy<WebApplication> _server = new Lazy<WebApplication>(() =>
        {
            var server = Start("--Outbox", Outbox);
            // Uses server.Urls rather than BaseUrl, which would read _server.Value from inside its
            // own factory and throw.
            DependencyResolver.RegisterClientOptions("LormeNixBuilderProductsAndroid", discoveryServiceLocation: $"{server.Urls.First()}/api/v1/services/");
            return server;
        });

        /// <summary>
        /// The folder the server writes sent e-mail to, one .eml file per message.
        /// </summary>
        public static string Outbox { get; } = Path.Combine(Path.GetTempPath(), $"LormeNixTestOutbox-{Guid.NewGuid():N}");

        /// <summary>
        /// The server's root, "http://127.0.0.1:port".
        /// </summary>
        public static string BaseUrl => _server.Value.Urls.First();

        public static string DiscoveryServiceLocation => $"{BaseUrl}/api/v1/services/";

        /// <summary>
        /// Resolves <typeparamref name="T"/> with <see cref="DependencyResolver"/> once the server runs and the client options are registered.
        /// </summary>
        public static T Resolve<T>()
        {
            // Forces the one-time start so the client options are registered before resolving.
            _ = _server.Value;
            return DependencyResolver.Resolve<T>();
        }

        /// <summary>
        /// Starts another instance of the server on a free loopback port with the given settings ("--TokenLifetime", "30"); the caller disposes it.
        /// </summary>
        public static WebApplication Start(params string[] settings)
        {
            // Port 0 lets the OS pick a free port, so parallel test runs don't collide.
            var server = Server.Build(new[] { "--urls", "http://127.0.0.1:0" }.Concat(settings).ToArray());
            // Blocks until Kestrel is bound, because only after that do Urls hold the real port
            // instead of ":0".
            server.StartAsync().GetAwaiter().GetResult();
            return server;
        }
    }
}
