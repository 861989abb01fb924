/*
 * Fetches product list details and share content from a remote service that discovery locates by a
 * fixed name and version. List lookups split the product ids into batches, send one authenticated
 * GET per batch, and merge the product details and invalid products from every batch into one
 * result. A missing service, a blank token or any failed batch makes the whole list result null
 * rather than partial. Share content goes out as a single authenticated JSON POST.
 */
using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    public sealed class ProductListService : IProductListService
    {
        #region Fields and Constants

        /// <summary>
        /// Maximum number of ids per GET; 65 ids grouped by index / 30 form batches of 30, 30 and
        /// 5.
        /// </summary>
        private static readonly int _batchSize = 30;
        /// <summary>
        /// Name and version handed to discovery to find the base address of the product lists
        /// service.
        /// </summary>
        private static readonly string _serviceName = "productlists";
        private static readonly string _serviceVersion = "v1";
        /// <summary>
        /// Both routes are appended to the base address with no separator added, so the string form
        /// of that address must end with a slash.
        /// </summary>
        private static readonly string _listsRoute = "lists";
        private static readonly string _shareContentRoute = "lists/generatesharecontent";

        private readonly IDiscoveryService _discoveryService;
        private readonly IWebRequestManager _webRequestManager;
        private readonly Authentication.IAuthenticationService _authenticationService;

        #endregion

        #region Constructor
        public ProductListService(
            IDiscoveryService discoveryService,
            IWebRequestManager webRequestManager,
            Authentication.IAuthenticationService authenticationService)
        {
            _discoveryService = discoveryService ?? throw new ArgumentNullException(nameof(discoveryService));
            _webRequestManager = webRequestManager ?? throw new ArgumentNullException(nameof(webRequestManager));
            _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        #endregion

        #region Methods
        public ProductListDTO GetProductListDetails(ProductListRequestDTO productListRequest)
        {
            if (productListRequest == null)
            {
                throw new ArgumentNullException();
            }

            // Numbers the ids, groups them by index / 30 and builds one request per group, each
            // copying the design region. The query is lazy and only runs when the private overload
            // iterates it.
            var batchedListRequest = (productListRequest.ProductIds ?? Enumerable.Empty<Guid>()).Select((item, index) => new { item, index })
                                                                  .GroupBy(x => x.index / _batchSize)
                                                                  .Select(g => new ProductListRequestDTO()
                                                                  {
                                                                      DesignRegion = productListRequest.DesignRegion,
                                                                      ProductIds = g.Select(x => x.item)
                                                                  });

            // With no ids, no groups form, so DefaultIfEmpty passes the original request and
            // exactly one call is still made; a null or empty ProductIds adds nothing to the
            // query.
            return GetProductListDetails(batchedListRequest.DefaultIfEmpty(productListRequest));
        }

        /// <summary>
        /// Gets the share content data
        /// </summary>
        public ShareListContentDTO GetShareListContent(ShareListContentRequestDTO shareListContentRequest)
        {
			if (shareListContentRequest == null)
			{
				throw new ArgumentNullException();
			}

			// Stays null unless discovery finds the service, the token is non-blank and the POST
			// succeeds.
			ShareListContentDTO shareListContentResponseDTO = null;

            var discoveryRequest = new ServiceInfoRequestDTO()
            {
                Name = _serviceName,
                Version = _serviceVersion
            };
            var connectorService = _discoveryService.GetServiceInformation(discoveryRequest);

            if (connectorService != null)
            {
                string apiAccessToken = this._authenticationService.GetApiAccessToken();
                if (!string.IsNullOrWhiteSpace(apiAccessToken))
                {
                    var authenticationHeader = new AuthenticationHeaderValue("Bearer", apiAccessToken);

                    var requestContent = new StringContent(JsonConvert.SerializeObject(shareListContentRequest), Encoding.UTF8, "application/json");

                    var requestUrl = $"{connectorService.BaseUrl}{_shareContentRoute}";

                    // WebRequestManager returns null when every attempt throws, and the
                    // null-conditional check below treats that as a failure.
                    var response = this._webRequestManager.Post(requestUrl, requestContent, authenticationHeader);
                    if (response?.IsSuccessStatusCode == true)
                    {
                        // Reads the body by blocking on Result, then trims surrounding double
                        // quotes before deserializing.
                        shareListContentResponseDTO = JsonConvert.DeserializeObject<ShareListContentDTO>(response.Content.ReadAsStringAsync().Result.Trim('\"'));
                    }
                }
            }

			return shareListContentResponseDTO;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sends the batch requests in order and merges their results. Returns null if discovery
        /// finds no service, or if any batch gets a blank token or a null or unsuccessful response.
        /// </summary>
        private ProductListDTO GetProductListDetails(IEnumerable<ProductListRequestDTO> productListRequests)
        {
            List<ProductListDTO> listResults = null;

            var discoveryRequest = new ServiceInfoRequestDTO()
            {
                Name = _serviceName,
                Version = _serviceVersion
            };
            var connectorService = _discoveryService.GetServiceInformation(discoveryRequest);

            if (connectorService != null)
            {
                // Created only after discovery succeeds; a list left null tells the merge step
                // below to return null.
                listResults = new List<ProductListDTO>();
                foreach (var productListRequest in productListRequests)
                {
                    // A token is fetched before every batch, not once per call.
                    string apiAccessToken = this._authenticationService.GetApiAccessToken();
                    if (!string.IsNullOrWhiteSpace(apiAccessToken))
                    {
                        var authenticationHeader = new AuthenticationHeaderValue("Bearer", apiAccessToken);

                        // A null BaseUrl contributes nothing; CreateInputQuery adds the query
                        // string, repeating productids= once for each id in the batch.
                        var requestUrl = connectorService.BaseUrl?.ToString() + _listsRoute + this._webRequestManager.CreateInputQuery<ProductListRequestDTO>(productListRequest);
                        var response = this._webRequestManager.Get(requestUrl, authenticationHeader);

                        if (response?.IsSuccessStatusCode == true)
                        {
                            var listResultContent = response.Content.ReadAsStringAsync().Result.Trim('\"');
                            listResults.Add(JsonConvert.DeserializeObject<ProductListDTO>(listResultContent));
                        }
                        else
                        {
                            // A single failed batch voids the whole result, including batches
                            // already collected.
                            listResults = null;
                            break;
                        }
                    }
                    else
                    {
                        listResults = null;
                        break;
                    }
                }
            }

            // combine the batch requests to a single output
            ProductListDTO productListResult = null;
            if (listResults != null)
            {
                // Flattens ProductDetails and InvalidProducts across all batches, in batch order,
                // into one DTO.
                productListResult = new ProductListDTO(listResults.SelectMany(x => x.ProductDetails), listResults.SelectMany(x => x.InvalidProducts));
            }
            return productListResult;
        }
        #endregion
    }
}
