/*
 * Runs paged product searches for the UI and keeps the results grouped by page so later pages can
 * be added to earlier ones. One ProductSearchRequestDTO holds the term, refinements, page, page
 * size and region, and that same object is sent on every search. Search restarts at page 0 and
 * clears the stored pages. SearchNextPage advances one page only while earlier results reported
 * more pages. Each request fetches products and their small images on a worker thread, and then
 * VerifySearchResult either stores the page or rolls back the page number before raising
 * SearchSuccessful or SearchFailed.
 */
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LormeNix.BuilderProducts.Mobile.ViewModels
{
    public sealed class ProductBrowserViewModel
    {
        /// <summary>
        /// The initial request uses 10 items per page and the current design region. The region is
        /// later kept current by the DesignRegionChanged handler.
        /// </summary>
        public ProductBrowserViewModel(IProductSearchService productSearchService, IProductImageService productImageService,
            ImageCache imageCache, UserDataManager userDataManager)
        {
            _productSearchService = productSearchService ?? throw new ArgumentNullException(nameof(productSearchService));
            _productImageService = productImageService ?? throw new ArgumentNullException(nameof(productImageService));
            _imageCache = imageCache ?? throw new ArgumentNullException(nameof(imageCache));
            _userDataManager = userDataManager ?? throw new ArgumentNullException(nameof(userDataManager));

            _userDataManager.DesignRegionChanged += _userDataManager_DesignRegionChanged;

            _productSearchInput = new ProductSearchRequestDTO
            {
                ItemsPerPage = _itemsPerPage,
                Region = _userDataManager.DesignRegion
            };
        }

        public event EventHandler SearchSuccessful;
        public event EventHandler SearchFailed;

        /// <summary>
        /// Writes go straight into the shared request and take effect on the next Search or
        /// SearchNextPage.
        /// </summary>
        public string SearchTerm
        {
            get => _productSearchInput.SearchTerm;
            set => _productSearchInput.SearchTerm = value;
        }

        public int CurrentPage => _productSearchInput.Page;

        public int TotalPages => _totalPages;

        public int ResultsPerPage => _productSearchInput.ItemsPerPage;

        /// <summary>
        /// Indexing throws KeyNotFoundException when the current page has no stored results. This
        /// happens before the first successful search, or after a failed Search has cleared the
        /// pages at page 0.
        /// </summary>
        public IEnumerable<SearchResultProductItem> CurrentSearchResults => _productsByPage[_productSearchInput.Page];

        /// <summary>
        /// Pages are flattened in the dictionary's enumeration order, not sorted by page number.
        /// </summary>
        public IEnumerable<SearchResultProductItem> AllSearchResults =>
            _productsByPage.Values.SelectMany(x => x);

        public bool IsSearching => _isSearching;

        public void AddToMyList(Guid id)
        {
            // Only forwards the ID. Other view models learn of the addition through
            // UserDataManager's events.
            _userDataManager.AddMaterialToMyList(id);
        }

        public void ApplySearchRefinements(ProductSearchRequestDTO productSearchInput)
        {
            // Copies only the five refinement fields, leaving the term, page, page size and region
            // untouched until the next search sends them.
            _productSearchInput.SelectedSearchTermType = productSearchInput.SelectedSearchTermType;
            _productSearchInput.SelectedSort = productSearchInput.SelectedSort;
            _productSearchInput.SelectedFinish = productSearchInput.SelectedFinish;
            _productSearchInput.SelectedConnectorGroup = productSearchInput.SelectedConnectorGroup;
            _productSearchInput.SelectedConnectorSubgroup = productSearchInput.SelectedConnectorSubgroup;
        }

        public ProductSearchRequestDTO GetCopyOfSearchRefinements()
        {
            // Returns a separate DTO, so a caller's edits do not touch the live request until they
            // are passed back through ApplySearchRefinements.
            return new ProductSearchRequestDTO
            {
                SelectedSearchTermType = _productSearchInput.SelectedSearchTermType,
                SelectedSort = _productSearchInput.SelectedSort,
                SelectedFinish = _productSearchInput.SelectedFinish,
                SelectedConnectorGroup = _productSearchInput.SelectedConnectorGroup,
                SelectedConnectorSubgroup = _productSearchInput.SelectedConnectorSubgroup
            };
        }

        public async void Search()
        {
            // Resetting before the await means the earlier pages are gone even if this search
            // fails.
            if (!IsSearching)
            {
                _isSearching = true;
                _totalPages = 0;
                _productSearchInput.Page = 0;
                _productsByPage.Clear();
                // A faulted task becomes a default tuple of two nulls, which VerifySearchResult
                // treats as a failure.
                var productsForPage = await Task.Run(() => ProductSearch()).ContinueWith(x => x.Exception == null ? x.Result : default);
                VerifySearchResult(productsForPage);
                _isSearching = false;
            }
        }

        public async void SearchNextPage()
        {
            // For example, after a result with TotalPages 3 at page 0, calls move to page 1 and
            // then page 2. At page 2 the check 2+1<3 is false, so the call does nothing.
            if (!IsSearching && _productSearchInput.Page + 1 < _totalPages)
            {
                _isSearching = true;
                // The page is incremented before the request so that the next page is fetched, and
                // VerifySearchResult undoes this on failure.
                _productSearchInput.Page++;
                var searchResult = await Task.Run(() => ProductSearch()).ContinueWith(x => x.Exception == null ? x.Result : default);
                VerifySearchResult(searchResult);
                _isSearching = false;
            }
        }

        /// <summary>
        /// Items stay null when the search service returns null. The tuple carries both values so
        /// the caller can check each one.
        /// </summary>
        private (ProductSearchResultDTO productSearchResult, List<SearchResultProductItem> items) ProductSearch()
        {
            var searchResult = _productSearchService.PerformProductSearch(_productSearchInput);
            List<SearchResultProductItem> items = null;
            if (searchResult != null)
            {
                var productImages = _productImageService.GetProductImages(new ProductImageRequestDTO
                {
                    IncludeAllProductImages = false,
                    ProductIds = new List<Guid>(searchResult.Products.Select(x => x.Id))
                });

                items = new List<SearchResultProductItem>();
                foreach (var productDTO in searchResult.Products)
                {
                    // A missing image list, image entry or URI passes a null key to GetImageData
                    // instead of skipping the product.
                    var imageData = _imageCache.GetImageData(productImages?.FirstOrDefault(x => x.ProductId == productDTO.Id)?.SmallUri?.AbsoluteUri, true);
                    items.Add(new SearchResultProductItem(productDTO, imageData));
                }
            }

            return (searchResult, items);
        }

        private void VerifySearchResult((ProductSearchResultDTO productSearchResult, List<SearchResultProductItem> items) result)
        {
            var (productSearchResult, items) = result;
            if (productSearchResult != null && items != null)
            {
                // The server's page, total and page size replace the request's values, so the
                // stored page key and the next-page check follow the server.
                _productSearchInput.Page = productSearchResult.CurrentPage;
                _totalPages = productSearchResult.TotalPages;
                _productSearchInput.ItemsPerPage = productSearchResult.ResultsPerPage;
                _productsByPage[_productSearchInput.Page] = items;
                SearchSuccessful?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                // Undoes SearchNextPage's increment, for example going back from page 2 to page 1.
                // After Search the page stays at 0.
                if (_productSearchInput.Page > 0)
                {
                    _productSearchInput.Page--;
                }
                SearchFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void _userDataManager_DesignRegionChanged(object sender, EventArgs e)
        {
            // Only later searches use the new region. Results already stored for the old region
            // remain.
            _productSearchInput.Region = _userDataManager.DesignRegion;
        }

        /// <summary>
        /// This is only the starting page size, because each successful result overwrites it with
        /// the server's ResultsPerPage.
        /// </summary>
        private static readonly int _itemsPerPage = 10;
        private readonly Dictionary<int, List<SearchResultProductItem>> _productsByPage =
            new Dictionary<int, List<SearchResultProductItem>>();
        private readonly IProductSearchService _productSearchService;
        private readonly IProductImageService _productImageService;
        private readonly ImageCache _imageCache;
        private readonly UserDataManager _userDataManager;
        private readonly ProductSearchRequestDTO _productSearchInput;
        private int _totalPages;
        /// <summary>
        /// Set before the await and cleared after verification, so Search and SearchNextPage calls
        /// made while a request is running are ignored.
        /// </summary>
        private bool _isSearching;
    }
}
