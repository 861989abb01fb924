using Unity;
using Unity.Lifetime;
using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using LormeNix.BuilderProducts.BusinessLayer.Catalog;
using LormeNix.BuilderProducts.BusinessLayer.Client;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using LormeNix.BuilderProducts.BusinessLayer.Email;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;
using LormeNix.BuilderProducts.BusinessLayer.Schedules;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.Persistence;
using System.Net.Http;
using System.Net.Http.Headers;

namespace LormeNix.BuilderProducts.Mobile
{
    /// <summary>
    /// Static class that allows resolution of dependency injection related objects.
    /// Note that this technique of dependency injection has disadvantages compared
    /// to the typical constructor approach, but those disadvantages are outside of
    /// the scope of this example.
    /// </summary>
    public static class DependencyResolver
    {
        /// <summary>
        /// Local unity container to tie to function calls
        /// </summary>
        private static readonly UnityContainer _container;

        /// <summary>
        /// Constructs a static instance of this class and wires type values in to the UnityContainer.
        /// </summary>
        static DependencyResolver()
        {
            // Registrations run once, in the static constructor, before the first Resolve or
            // RegisterClientOptions call.
            _container = new UnityContainer();

            _container.RegisterType<IProductImageService, ProductImageService>();
            // ContainerControlledLifetimeManager makes the container hand out one shared instance.
            // Registrations without it get a new instance on every Resolve.
            _container.RegisterType<IDiscoveryService, DiscoveryService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IAuthenticationService, AuthenticationService>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IProductDetailsService, ProductDetailsService>();
            _container.RegisterType<IProductSearchService, ProductSearchService>();
            _container.RegisterType<IProductConversionService, ProductConversionService>();
            _container.RegisterType<ICatalogPageService, CatalogPageService>();
            _container.RegisterType<IFastenerScheduleService, FastenerScheduleService>();
            _container.RegisterType<IProductListService, ProductListService>();
            _container.RegisterType<IEmailService, EmailService>();

            _container.RegisterType<IUserDataLoader, UserDataLoader>();
            _container.RegisterType<IImageLoader, ImageLoader>();
            _container.RegisterType<IImageCache, ImageCache>(new ContainerControlledLifetimeManager());

            _container.RegisterType<IConnectorReportingService, ConnectorReportingService>();

            _container.RegisterType<IFileWrapper, FileWrapper>();
            // The concrete UserDataManager is a singleton, so every view model resolved here
            // shares the same user data state.
            _container.RegisterType<UserDataManager>(new ContainerControlledLifetimeManager());

            // One HttpClient is shared by every request. Headers set on DefaultRequestHeaders
            // apply to all of them.
            var httpClient = new HttpClient();

            // Clearing first leaves application/json as the only Accept value.
            httpClient.DefaultRequestHeaders.Accept.Clear();

            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            _container.RegisterInstance(typeof(HttpClient), httpClient);

            var webRequestManager = new WebRequestManager(httpClient);

            // 20000 ms is a 20 second default timeout for requests made through this manager.
            webRequestManager.SetDefaultRequestTimeout(timeoutInMilliseconds: 20000);

            _container.RegisterInstance(typeof(IWebRequestManager), webRequestManager);
        }

        /// <summary>
        /// Resolves a type to an implementation.
        /// </summary>
        /// <typeparam name="T">Type you wish to resolve to an implementation.</typeparam>
        /// <returns>Instance of the type you wish to resolve.</returns>
        public static T Resolve<T>()
        {
            return (T)_container.Resolve(typeof(T));
        }

        /// <summary>
        /// Sets the common service options such as client id and client version.
        /// </summary>
        /// <param name="clientID">Id for the client</param>
        /// <param name="clientVersion">Version of the client</param>
        /// <param name="password">Password of the client</param>
        /// <param name="discoveryServiceLocation">Location of the discovery service, null for the default</param>
        public static void RegisterClientOptions(string clientID, string clientVersion = "3.1", string password = null, string discoveryServiceLocation = null)
        {
            var clientServiceOptions =
                new ClientServiceOptions(clientId: clientID, password: password, clientVersion: clientVersion, discoveryServiceLocation: discoveryServiceLocation);

            // ClientServiceOptions is registered only here, so call this before resolving types
            // that depend on it. Calling again replaces the registration, but singletons already
            // built keep the options they were given.
            _container.RegisterInstance(clientServiceOptions);
        }
    }
}
