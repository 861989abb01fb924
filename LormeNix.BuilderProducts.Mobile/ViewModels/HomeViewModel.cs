/*
 * Builds the data behind a home screen: connector group images, a random handful of featured
 * products, and the user's recently viewed products. Each public Retrieve method runs its private
 * Get counterpart on a worker thread through Task.Run. A faulted task is turned into a null
 * result. The method then empties its backing list and either refills it and raises the matching
 * Retrieved event, or leaves it empty and raises the RetrievalFailed event. The Select methods
 * store the chosen product's ID and name before raising their event, so handlers can read the
 * Selected properties. The Get methods share the image cache under a lock.
 */
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.Common;
using LormeNix.BuilderProducts.Common.ConnectorGroups;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.Models;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LormeNix.BuilderProducts.Mobile.ViewModels
{
    public sealed class HomeViewModel
    {
        public HomeViewModel(IProductSearchService productSearchService, DisplayStringResolver displayStringResolver, IProductImageService productImageService, ImageCache imageCache, UserDataManager userDataManager, IProductListService productListService, IImageLoader imageLoader)
        {
            _productSearchService  = productSearchService ?? throw new ArgumentNullException(nameof(productSearchService));
            _displayStringResolver = displayStringResolver ?? throw new ArgumentNullException(nameof(displayStringResolver));
            _productImageService   = productImageService ?? throw new ArgumentNullException(nameof(productImageService));
            _imageCache            = imageCache ?? throw new ArgumentNullException(nameof(imageCache));
            _userDataManager       = userDataManager ?? throw new ArgumentNullException(nameof(userDataManager));
            _productListService    = productListService ?? throw new ArgumentNullException(nameof(productListService));
            _imageLoader           = imageLoader ?? throw new ArgumentNullException(nameof(imageLoader));
        }

        public event EventHandler GroupImagesRetrieved;
        public event EventHandler GroupImagesRetrievalFailed;
        public event EventHandler FeaturedProductsRetrieved;
        public event EventHandler FeaturedProductsRetrievalFailed;
        public event EventHandler FeaturedProductSelected;
        public event EventHandler RecentProductsRetrieved;
        public event EventHandler RecentProductsRetrievalFailed;
        public event EventHandler RecentProductSelected;

        public IEnumerable<string> SuggestionResults { get { return _suggestionResults; } }

        public Guid SelectedFeaturedProductID { get { return _selectedFeaturedProductID; } }

        public string SelectedFeaturedProductName { get { return _selectedFeaturedProductName; } }

        /// <summary>
        /// The same list instance is cleared and refilled on every retrieval, so a caller holding
        /// this reference sees new contents rather than a new list.
        /// </summary>
        public List<ConnectorGroupItem> ConnectorGroups { get { return _connectorGroups; } }

        public List<SearchResultProductItem> FeaturedProducts { get { return _featuredProducts; } }

        public List<MyListItem> RecentlyViewedProducts { get { return _recentlyViewedProducts; } }

        public Guid SelectedRecentProductID { get { return _selectedRecentProductID; } }

        public string SelectedRecentProductName { get { return _selectedRecentProductName; } }

        public async void RetrieveGroupImages()
        {
            // The continuation maps a faulted task to null, so an exception inside GetGroupImages
            // takes the failure path instead of escaping this async void method.
            List<ConnectorGroupItem> connectorGroups = await Task.Run(GetGroupImages).ContinueWith(x => x.Exception == null ? x.Result : default);

            // Clearing happens before the null check, so after a failed retrieval the list is
            // empty rather than holding the previous results.
            _connectorGroups.Clear();

            if (connectorGroups != null)
            {
                _connectorGroups.AddRange(connectorGroups);
                GroupImagesRetrieved?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                GroupImagesRetrievalFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        public async void RetrieveFeaturedProducts()
        {
            // Featured products follow the same fault-to-null pattern as the group images, and the
            // list is likewise emptied when the call fails.
            List<SearchResultProductItem> featuredProducts = await Task.Run(GetFeaturedProducts).ContinueWith(x => x.Exception == null ? x.Result : default);

            _featuredProducts.Clear();

            if (featuredProducts != null)
            {
                _featuredProducts.AddRange(featuredProducts);
                FeaturedProductsRetrieved?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                FeaturedProductsRetrievalFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SelectFeaturedProduct(int index)
        {
            // An index at or beyond the current count does nothing and raises no event. For
            // example, with five featured products, index 5 is ignored.
            if (_featuredProducts.Count > index)
            {
                // The ID and name are stored before the event fires, so FeaturedProductSelected
                // handlers can read SelectedFeaturedProductID and SelectedFeaturedProductName
                // directly.
                _selectedFeaturedProductID = _featuredProducts[index].ID;
                _selectedFeaturedProductName = _featuredProducts[index].Name;
                FeaturedProductSelected?.Invoke(this, EventArgs.Empty);
            }
        }

        public async void RetrieveViewedProducts()
        {
            // Recently viewed products use the same fault-to-null handling, so any exception in
            // GetRecentProducts raises RecentProductsRetrievalFailed.
            List<MyListItem> myListItems = await Task.Run(GetRecentProducts).ContinueWith(x => x.Exception == null ? x.Result : default);

            _recentlyViewedProducts.Clear();

            if (myListItems != null)
            {
                _recentlyViewedProducts.AddRange(myListItems);
                RecentProductsRetrieved?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                RecentProductsRetrievalFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SelectRecentProduct(MyListItem item)
        {
            // The recent selection is taken from the item's MaterialID, not from a list index, so
            // the item need not come from RecentlyViewedProducts.
            _selectedRecentProductID   = item.MaterialID;
            _selectedRecentProductName = item.Name;
            RecentProductSelected?.Invoke(this, EventArgs.Empty);
        }

        public void ClearRecentProducts()
        {
            // This only clears the stored history. RecentlyViewedProducts keeps its current items
            // until RetrieveViewedProducts runs again.
            _userDataManager.ClearRecentProducts();
        }

        private List<ConnectorGroupItem> GetGroupImages()
        {
            List<ConnectorGroupItem> connectorGroups = null;

            // Only four connector groups are kept, whatever else the service returns. A null
            // response from the service leaves groupImages null, and the method then returns null
            // to signal failure.
            IEnumerable<GroupImageDTO> groupImages = _productImageService.GetGroupImages()?.Where(x => x.Group == ConnectorGroup.PlatedTruss ||
                                                                                                       x.Group == ConnectorGroup.GlulamBeamConnectors ||
                                                                                                       x.Group == ConnectorGroup.Hangers ||
                                                                                                       x.Group == ConnectorGroup.GeneralHardware);
            if (groupImages != null)
            {
                connectorGroups = new List<ConnectorGroupItem>();

                // The three Retrieve methods can run their Get methods at the same time on
                // separate worker threads. Each one locks the cache around its reads, so only one
                // of them uses it at a time.
                lock (_imageCache)
                {
                    foreach (GroupImageDTO groupImage in groupImages)
                    {
                        // Each group's image is looked up in the cache by the string form of its
                        // Uri.
                        byte[] medium = _imageCache.GetImageData(groupImage.Uri.ToString(), true);
                        connectorGroups.Add(new ConnectorGroupItem(groupImage.Group, medium));
                    }
                }
            }

            return connectorGroups;
        }

        private List<SearchResultProductItem> GetFeaturedProducts()
        {
            // Requests the first page of up to ten products in featured order for the user's
            // design region, with an empty search term.
            ProductSearchRequestDTO productSearchRequestDTO = new ProductSearchRequestDTO
            {
                SearchTerm = string.Empty,
                SelectedSearchTermType = SearchTermType.ProductNameOrReferenceName,
                SelectedSort = SortOption.Featured,
                ItemsPerPage = 10,
                Page = 0,
                Region = _userDataManager.DesignRegion
            };

            ProductSearchResultDTO productSearchResult = _productSearchService.PerformProductSearch(productSearchRequestDTO);

            List<SearchResultProductItem> featuredProducts = null;
            if (productSearchResult != null)
            {
                Random random = new Random();
                // Sorting by a random key shuffles the page, and Take keeps at most five. For
                // example, ten results give five random picks, while three results give all three
                // in random order.
                List<ProductDTO> products = productSearchResult.Products.OrderBy(x => random.Next()).Take(5).ToList();

                ProductImageRequestDTO imageRequestDTO = new ProductImageRequestDTO
                {
                    IncludeAllProductImages = false,
                    ProductIds = new List<Guid>(products.Select(x => x.Id))
                };

                // One batched image request covers all chosen products and asks for only their
                // primary image rather than every image.
                IEnumerable<ProductImageDTO> productImages = _productImageService.GetProductImages(imageRequestDTO);

                featuredProducts = new List<SearchResultProductItem>();

                lock (_imageCache)
                {
                    foreach (ProductDTO productDTO in products)
                    {
                        // If no image entry matches the product, or the service returned no
                        // images, the cache is called with a null key.
                        byte[] medium = _imageCache.GetImageData(productImages?.FirstOrDefault(x => x.ProductId == productDTO.Id)?.MediumUri?.AbsoluteUri, true);
                        featuredProducts.Add(new SearchResultProductItem(productDTO, medium));
                    }
                }
            }

            return featuredProducts;
        }

        private List<MyListItem> GetRecentProducts()
        {
            // The product IDs are ordered newest view first. The same list is sent in both the
            // product list request and the image request.
            List<Guid> recentProduct = _userDataManager.RecentlyViewed.OrderByDescending(x => x.ViewedDateTime).Select(x => x.ProductId).ToList();
            ProductListRequestDTO productListRequestDTO = new ProductListRequestDTO
            {
                DesignRegion = _userDataManager.DesignRegion,
                ProductIds = recentProduct
            };

            // A null response means failure, and the method returns null. The item order then
            // follows ProductDetails as the service returns it, not necessarily the order of the
            // IDs sent.
            ProductListDTO productListDTO = _productListService.GetProductListDetails(productListRequestDTO);

            List<MyListItem> myListItems = null;

            if (productListDTO != null)
            {
                ProductImageRequestDTO imageRequestDTO = new ProductImageRequestDTO
                {
                    IncludeAllProductImages = false,
                    ProductIds = recentProduct
                };

                IEnumerable<ProductImageDTO> productImages = _productImageService.GetProductImages(imageRequestDTO);

                myListItems = new List<MyListItem>();

                lock (_imageCache)
                {
                    foreach (ProductListEntryDetailDTO item in productListDTO.ProductDetails)
                    {
                        // The matching history entry supplies the viewed time shown on each item.
                        // When there is no match, the current time is used instead.
                        RecentViewedEntryModel model = _userDataManager.RecentlyViewed.FirstOrDefault(x => x.ProductId == item.Id);

                        // Recent items use the small image rather than the medium one used for
                        // featured products and groups.
                        byte[] thumbnailData = _imageCache.GetImageData(productImages?.FirstOrDefault(x => x.ProductId == item.Id)?.SmallUri?.AbsoluteUri, true);

                        myListItems.Add(new MyListItem(item, thumbnailData, 0, model?.ViewedDateTime ?? DateTime.Now));
                    }
                }
            }

            return myListItems;
        }

        private readonly IProductSearchService _productSearchService;
        private readonly DisplayStringResolver _displayStringResolver;
        private readonly IProductImageService _productImageService;
        private readonly UserDataManager _userDataManager;
        private readonly ImageCache _imageCache;
        private readonly IProductListService _productListService;
        private readonly IImageLoader _imageLoader;
        private Guid _selectedFeaturedProductID;
        private Guid _selectedRecentProductID;

        private readonly List<ProductSuggestionRequestDTO> _suggestionInputs = new List<ProductSuggestionRequestDTO>();
        private readonly List<string> _suggestionResults = new List<string>();
        private readonly List<ConnectorGroupItem> _connectorGroups = new List<ConnectorGroupItem>();
        private readonly List<SearchResultProductItem> _featuredProducts = new List<SearchResultProductItem>();
        private readonly List<MyListItem> _recentlyViewedProducts = new List<MyListItem>();
        /// <summary>
        /// Starting the selected names as empty strings means SelectedFeaturedProductName and
        /// SelectedRecentProductName are never null before a selection has been made.
        /// </summary>
        private string _selectedFeaturedProductName = string.Empty;
        private string _selectedRecentProductName = string.Empty;
    }
}
