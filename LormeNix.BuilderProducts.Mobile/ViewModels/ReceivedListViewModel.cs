/*
 * Turns a received set of shared product entries into displayable list items and can print a
 * report of them. SetProductList stores the entries; RetrieveList then fetches product details and
 * small images on a background task, pairs each product with its shared quantity, and raises
 * ListRetrieved or ListRetrievalFailed. PrintListReport builds its request from the items
 * RetrieveList produced, so it belongs after a successful retrieval. Both public operations are
 * async void, so callers learn outcomes only through the events.
 */
namespace LormeNix.BuilderProducts.Mobile.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
    using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
    using LormeNix.BuilderProducts.BusinessLayer.Reporting;
    using LormeNix.BuilderProducts.Mobile.Business;
    using LormeNix.BuilderProducts.Mobile.ViewModels.Items;

    /// <summary>Binding for a Shared product list.</summary>
    public sealed class ReceivedListViewModel
    {
        private readonly UserDataManager _userDataManager;
        private readonly IProductListService _productListService;
        private readonly IProductImageService _productImageService;
        private readonly IConnectorReportingService _reportingService;
        private readonly IFileWrapper _fileWrapper;
        private readonly IImageCache _imageCache;

        /// <summary>
        /// Shared entries supplying product IDs and quantities; replaced as a whole by
        /// SetProductList.
        /// </summary>
        private readonly List<ShareListLinkEntry> _products = new List<ShareListLinkEntry>();
        /// <summary>
        /// The same list instance is kept and refilled, so anything bound to ListItems sees updates
        /// in place.
        /// </summary>
        private readonly List<MyListItem> _listItems = new List<MyListItem>();

        public ReceivedListViewModel(UserDataManager userDataManager
            , IProductListService productListService
            , IProductImageService productImageService
            , IConnectorReportingService reportingService
            , IFileWrapper reportPrinter
            , IImageCache imageCache)
        {
            _userDataManager = userDataManager ?? throw new ArgumentNullException(nameof(userDataManager));
            _productListService = productListService ?? throw new ArgumentNullException(nameof(productListService));
            _productImageService = productImageService ?? throw new ArgumentNullException(nameof(productImageService));
            _reportingService = reportingService ?? throw new ArgumentNullException(nameof(reportingService));
            _fileWrapper = reportPrinter ?? throw new ArgumentNullException(nameof(reportPrinter));
            _imageCache = imageCache  ?? throw new ArgumentNullException(nameof(imageCache));
        }

        public event EventHandler ListRetrieved;
        public event EventHandler ListRetrievalFailed;
        public event EventHandler PrintReportSucceeded;
        public event EventHandler PrintReportFailed;

        /// <summary>Returns binding collection.</summary>
        public List<MyListItem> ListItems => _listItems;

        /// <summary>
        /// Clears earlier entries first, so passing null or an empty sequence leaves no products
        /// and a later RetrieveList yields an empty list.
        /// </summary>
        public void SetProductList(IEnumerable<ShareListLinkEntry> products)
        {
            _products.Clear();

            if (products != null && products.Any())
            {
                _products.AddRange(products);
            }
        }

        /// <summary>Adds material to the my list "cart".</summary>
        public void AddToMyList(MyListItem myListItem)
        {
            _userDataManager.AddMaterialToMyList(myListItem.MaterialID, myListItem.Quantity);
        }

        public async void PrintListReport()
        {
            // Each current list item becomes one entry with its material ID and quantity; with no
            // items the request carries no entries.
            var request = new ProductListReportRequestDTO
            {
                ProductListEntries = _listItems.Select(x => new ProductListReportEntryRequestDTO
                    {
                        ProductId = x.MaterialID
                        , Quantity = x.Quantity
                    })
                    , Region = _userDataManager.DesignRegion
            };

            // A faulted task yields default (null) instead of rethrowing, so a reporting service
            // exception follows the same path as an empty answer and raises PrintReportFailed.
            var report = await Task.Run(() => _reportingService.GetProductListReport(request)).ContinueWith(x => x.Exception == null ? x.Result : default);

            // Printing needs a non-null report whose Report has at least one element and whose
            // name is non-empty; anything else counts as failure.
            if (report != null
                && report.Report != null
                && report.Report.Any()
                && !string.IsNullOrEmpty(report.ReportName))
            {
                _fileWrapper.PrintReport(report);

                this.PrintReportSucceeded?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                PrintReportFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        public async void RetrieveList()
        {
            // Any exception inside GetList becomes null here and raises ListRetrievalFailed.
            var result = await Task.Run(() => GetList()).ContinueWith(x => x.Exception == null ? x.Result : default);

            if (result != null)
            {
                // Replaced only on success, so a failed retrieval leaves the previous items in
                // place.
                _listItems.Clear();
                _listItems.AddRange(result);

                ListRetrieved?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                ListRetrievalFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns an empty list when there are no shared entries, null when the product list
        /// service returns nothing, and otherwise one item per returned product detail.
        /// </summary>
        private List<MyListItem> GetList()
        {
            List<MyListItem> listItems = null;

            if (_products.Any())
            {
                var requestDTO = new ProductListRequestDTO
                {
                    ProductIds = _products.Select(x => x.ID)
                    , DesignRegion = _userDataManager.DesignRegion
                };

                var productListDTO = _productListService.GetProductListDetails(requestDTO);

                if (productListDTO != null)
                {
                    var imageRequest = new ProductImageRequestDTO
                    {
                        IncludeAllProductImages = false
                        , ProductIds = new List<Guid>(productListDTO.ProductDetails.Select(x => x.Id))
                    };

                    // Images for all returned products are requested in a single call, with
                    // IncludeAllProductImages off.
                    var imageDTOList = _productImageService.GetProductImages(imageRequest);
                    listItems = new List<MyListItem>();

                    foreach (var detailDTO in productListDTO.ProductDetails)
                    {
                        byte[] imageData = null;
                        var imageDTO = imageDTOList.FirstOrDefault(x => x.ProductId == detailDTO.Id);

                        if (imageDTO != null)
                        {
                            // The small image's absolute URI is the image cache key; products
                            // without an image entry keep null image data.
                            imageData = _imageCache.GetImageData(imageDTO.SmallUri.AbsoluteUri, true);
                        }

                        // Quantity comes from the first shared entry with the same ID; later
                        // duplicates are ignored, and if none matches First throws, which makes
                        // the whole retrieval fail.
                        var quantity = _products.First(x => x.ID == detailDTO.Id).Quantity;

                        listItems.Add(new MyListItem(detailDTO, imageData, quantity, DateTime.Now));
                    }
                }
            }
            else
            {
                listItems = new List<MyListItem>();
            }

            return listItems;
        }
    }
}
