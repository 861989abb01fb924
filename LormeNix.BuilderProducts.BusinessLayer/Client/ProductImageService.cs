/*
 * Reads product images, product drawings, group images and design helper images from one
 * discovered image service, each over a GET with a bearer token. Product image requests are split
 * into batches of product ids. Each batch is sent in turn through the private overload, and the
 * results are merged into one list, while the other three calls make a single request each. Every
 * method returns null when discovery, the token or a response fails, so null means the data could
 * not be fetched. For product images, one failed batch discards the images already gathered.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LormeNix.BuilderProducts.BusinessLayer.Authentication;
using System.Net.Http.Headers;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.Discovery;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    public sealed class ProductImageService : IProductImageService
    {
        /// <summary>
        /// Maximum number of product ids sent in one product image request.
        /// </summary>
        private static readonly int _batchSize = 30;
        private static readonly string _serviceName = "productimages";
        private static readonly string _serviceVersion = "v1";
        private static readonly string _imagesRoute = "productimages";
        private static readonly string _groupImagesRoute = "groupimages";
        private static readonly string _drawingsRoute = "productdrawings";
        private static readonly string _designHelperImagesRoute = "designhelperimages";
        /// <summary>
        /// Authorization scheme shared by every request this class makes.
        /// </summary>
        private static readonly string _bearer = "Bearer";
        private readonly IDiscoveryService _discoveryService;
        private readonly IWebRequestManager _webRequestManager;
        private readonly IAuthenticationService _authenticationService;

        public ProductImageService(IDiscoveryService discoveryService, IWebRequestManager webRequestManager, IAuthenticationService authenticationService)
        {
            _discoveryService = discoveryService ?? throw new ArgumentNullException(nameof(discoveryService));
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        public IEnumerable<ProductImageDTO> GetProductImages(ProductImageRequestDTO productImageRequest)
        {
            if (productImageRequest == null) throw new ArgumentNullException(nameof(productImageRequest));

            // Each id is paired with its position and grouped by position divided by the batch
            // size. For example, 65 ids give group 0 (ids 0–29), group 1 (30–59) and group 2
            // (60–64), so three requests carry 30, 30 and 5 ids. Each new request copies
            // IncludeAllProductImages, and a null id list is treated as empty.
            var productImageRequests = (productImageRequest.ProductIds ?? Enumerable.Empty<Guid>())
                .Select((item, index) => new { item, index })
                .GroupBy(x => x.index / _batchSize)
                .Select(g => new ProductImageRequestDTO
                {
                    IncludeAllProductImages = productImageRequest.IncludeAllProductImages,
                    ProductIds = g.Select(x => x.item)
                });

            // The batches are built lazily and are enumerated only by the private overload. With
            // no ids, DefaultIfEmpty sends the original request once, so a request is still made.
            return GetProductImages(productImageRequests.DefaultIfEmpty(productImageRequest));
        }

        public IEnumerable<ProductDrawingDTO> GetProductDrawings(ProductDrawingRequestDTO productDrawingRequest)
        {
            if (productDrawingRequest == null) throw new ArgumentNullException(nameof(productDrawingRequest));

            List<ProductDrawingDTO> productDrawings = null;

            var serviceInformation = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });

            if (serviceInformation != null)
            {
                var accessToken = _authenticationService.GetApiAccessToken();

                if (!string.IsNullOrWhiteSpace(accessToken))
                {
                    var authorization = new AuthenticationHeaderValue(_bearer, accessToken);
                    // Drawings use one request whose query is generated from the whole drawing
                    // request; no batching is applied.
                    var uri = $"{serviceInformation.BaseUrl}{_drawingsRoute}{_webRequestManager.CreateInputQuery(productDrawingRequest)}";
                    var response = _webRequestManager.Get(uri, authorization);

                    if (response?.IsSuccessStatusCode == true)
                    {
                        var content = response.Content.ReadAsStringAsync().Result.Trim('"');
                        
                        // The list is created only after a successful response, so null signals
                        // failure while an empty list means the service returned no drawings.
                        productDrawings = new List<ProductDrawingDTO>();

                        productDrawings.AddRange(JsonConvert.DeserializeObject<IEnumerable<ProductDrawingDTO>>(content));
                    }
                }
            }

            return productDrawings;
        }

        /// <summary>
        /// Takes no input: the group images route is called without a query string.
        /// </summary>
        public IEnumerable<GroupImageDTO> GetGroupImages()
        {
            List<GroupImageDTO> groupImages = null;

            var serviceInformation = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });

            if (serviceInformation != null)
            {
                var accessToken = _authenticationService.GetApiAccessToken();

                if (!string.IsNullOrWhiteSpace(accessToken))
                {
                    var authorization = new AuthenticationHeaderValue(_bearer, accessToken);
                    var uri = $"{serviceInformation.BaseUrl}{_groupImagesRoute}";
                    var response = _webRequestManager.Get(uri, authorization);

                    if (response?.IsSuccessStatusCode == true)
                    {
                        var content = response.Content.ReadAsStringAsync().Result.Trim('"');

                        groupImages = new List<GroupImageDTO>();

                        groupImages.AddRange(JsonConvert.DeserializeObject<IEnumerable<GroupImageDTO>>(content));
                    }
                }
            }

            return groupImages;
        }

        /// <summary>
        /// Works like GetGroupImages against the design helper images route, returning null unless
        /// the response succeeds.
        /// </summary>
        public IEnumerable<DesignerHelperImageDTO> GetDesignHelperImages()
        {
            List<DesignerHelperImageDTO> designerHelperImages = null;

            var serviceInformation = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });

            if (serviceInformation != null)
            {
                var accessToken = _authenticationService.GetApiAccessToken();

                if (!string.IsNullOrWhiteSpace(accessToken))
                {
                    var authorization = new AuthenticationHeaderValue(_bearer, accessToken);
                    var uri = $"{serviceInformation.BaseUrl}{_designHelperImagesRoute}";
                    var response = _webRequestManager.Get(uri, authorization);

                    if (response?.IsSuccessStatusCode == true)
                    {
                        var content = response.Content.ReadAsStringAsync().Result.Trim('"');

                        designerHelperImages = new List<DesignerHelperImageDTO>();

                        designerHelperImages.AddRange(JsonConvert.DeserializeObject<IEnumerable<DesignerHelperImageDTO>>(content));
                    }
                }
            }

            return designerHelperImages;
        }

        /// <summary>
        /// Runs one GET per batch, fetching the service information once but a fresh access token
        /// for every batch, and appends results in batch order.
        /// </summary>
        private IEnumerable<ProductImageDTO> GetProductImages(IEnumerable<ProductImageRequestDTO> productImageRequests)
        {
            List<ProductImageDTO> productImages = null;

            var serviceInformation = _discoveryService.GetServiceInformation(new ServiceInfoRequestDTO { Name = _serviceName, Version = _serviceVersion });

            if (serviceInformation != null)
            {
                // The list is created before the loop so that successful batches accumulate into
                // it; if discovery fails it stays null.
                productImages = new List<ProductImageDTO>();

                foreach (var request in productImageRequests)
                {
                    var accessToken = _authenticationService.GetApiAccessToken();

                    if (!string.IsNullOrWhiteSpace(accessToken))
                    {
                        var authorization = new AuthenticationHeaderValue(_bearer, accessToken);
                        var uri = $"{serviceInformation.BaseUrl}{_imagesRoute}{_webRequestManager.CreateInputQuery(request)}";
                        var response = _webRequestManager.Get(uri, authorization);

                        if (response?.IsSuccessStatusCode == true)
                        {
                            // Each batch body is trimmed of surrounding double quotes before being
                            // parsed as a JSON array.
                            var content = response.Content.ReadAsStringAsync().Result.Trim('"');

                            productImages.AddRange(JsonConvert.DeserializeObject<IEnumerable<ProductImageDTO>>(content));
                        }
                        else
                        {
                            // A failed batch drops everything gathered so far and stops the loop,
                            // so callers never receive a partial set of images.
                            productImages = null;
                            break;
                        }
                    }
                    else
                    {
                        // A blank token for any batch is treated the same as a failed request: the
                        // result becomes null and later batches are not sent.
                        productImages = null;
                        break;
                    }
                }
            }

            return productImages;
        }
    }
}
