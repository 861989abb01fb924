/*
 * Keeps an in-memory list of MyListItem view items in step with the user's saved list held by
 * UserDataManager, and lets the UI remove, requantify, clear, reload and print that list. Removals
 * and quantity changes made here go to UserDataManager and are also applied to the local list.
 * Changes that UserDataManager reports through its events are mirrored into the same list.
 * RetrieveMyList rebuilds the items on a worker thread from product details and small images for
 * the saved IDs. Each outcome is announced through a parameterless event, so callers read
 * MyListItems after an event fires.
 */
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;

namespace LormeNix.BuilderProducts.Mobile.ViewModels
{
    public sealed class MyListViewModel
    {
        /// <summary>
        /// Every dependency is required, and a null one throws ArgumentNullException. The four
        /// subscriptions make this instance react to changes made to the saved list elsewhere.
        /// </summary>
        public MyListViewModel(UserDataManager userDataManager, IProductListService productListService, IProductImageService productImageService, IConnectorReportingService reportingService, IFileWrapper reportPrinter, ImageCache imageCache)
        {
            _userDataManager = userDataManager ?? throw new ArgumentNullException(nameof(userDataManager));
            _productListService = productListService ?? throw new ArgumentNullException(nameof(productListService));
            _productImageService = productImageService ?? throw new ArgumentNullException(nameof(productImageService));
            _reportingService = reportingService ?? throw new ArgumentNullException(nameof(reportingService));
            _fileWrapper = reportPrinter ?? throw new ArgumentNullException(nameof(reportPrinter));
            _imageCache = imageCache ?? throw new ArgumentNullException(nameof(imageCache));

            _userDataManager.DesignRegionChanged += _userDataManager_DesignRegionChanged;
            _userDataManager.MaterialAddedToMyList += _userDataManager_MaterialAddedToMyList;
            _userDataManager.MaterialQuantityUpdated += _userDataManager_MaterialQuantityUpdated;
            _userDataManager.MaterialRemovedFromMyList += _userDataManager_MaterialRemovedFromMyList;
        }

        public event EventHandler MyListItemAdded;
        public event EventHandler MyListItemRemoved;
        public event EventHandler MyListCleared;
        public event EventHandler MyListRetrieved;
        public event EventHandler MyListRetrievalFailed;
        public event EventHandler PrintReportSucceeded;
        public event EventHandler PrintReportFailed;
        /// <summary>
        /// Returns the live backing list, not a copy, so callers see the same instance that the
        /// handlers and RetrieveMyList update in place.
        /// </summary>
        public List<MyListItem> MyListItems => _myListItems;

        /// <summary>
        /// The index is a position in MyListItems, and any out-of-range value, including a negative
        /// one, is ignored with no event. The saved entry is removed before the local item.
        /// </summary>
        public void RemoveFromMyList(int index)
        {
            if (index > -1 && index < _myListItems.Count)
            {
                var listItem = _myListItems[index];
                _userDataManager.RemoveMaterialFromMyList(listItem.MaterialID);
                _myListItems.Remove(listItem);
                MyListItemRemoved?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes the first local item with a matching MaterialID. An unknown ID changes nothing
        /// and raises no event.
        /// </summary>
        public void RemoveFromMyList(Guid id)
        {
            var myListItem = _myListItems.FirstOrDefault(x => x.MaterialID == id);
            if (myListItem != null)
            {
                _userDataManager.RemoveMaterialFromMyList(myListItem.MaterialID);
                _myListItems.Remove(myListItem);
                MyListItemRemoved?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The saved quantity is updated even when no local item has this ID. Quantity is not
        /// range-checked here.
        /// </summary>
        public void UpdateQuantity(Guid id, int quantity)
        {
            _userDataManager.UpdateMaterialQuantity(id, quantity);

            var myListItem = _myListItems.FirstOrDefault(x => x.MaterialID == id);
            if (myListItem != null)
            {
                myListItem.Quantity = quantity;
            }
        }

        /// <summary>
        /// Because this is async void, callers cannot await it and learn the outcome only through
        /// MyListRetrieved or MyListRetrievalFailed.
        /// </summary>
        public async void RetrieveMyList()
        {
            // ContinueWith turns a faulted fetch into null, so an exception inside GetList and a
            // null service result both lead to the failure event. In that case the current items
            // are left as they were.
            var myListItems = await Task.Run(() => GetList()).ContinueWith(x => x.Exception == null ? x.Result : default);
            if (myListItems != null)
            {
                // Clear then AddRange replaces the contents in place, so a list reference obtained
                // earlier from MyListItems still shows the new items.
                _myListItems.Clear();
                _myListItems.AddRange(myListItems);
                MyListRetrieved?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                MyListRetrievalFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// MyListCleared is raised even if the list was already empty.
        /// </summary>
        public void ClearMyList()
        {
            _myListItems.Clear();
            _userDataManager.ClearMyListEntries();
            MyListCleared?.Invoke(this, EventArgs.Empty);
        }

        public async void PrintListReport()
        {
            // The report is built from the local items and their quantities, not from
            // UserDataManager's saved list, with the region read at call time.
            var request = new ProductListReportRequestDTO
            {
                ProductListEntries = _myListItems.Select(x => new ProductListReportEntryRequestDTO { ProductId = x.MaterialID, Quantity = x.Quantity }).ToList(),
                Region = _userDataManager.DesignRegion
            };

            // An exception from the reporting service becomes a null report here and ends in
            // PrintReportFailed.
            var report = await Task.Run(() => _reportingService.GetProductListReport(request)).ContinueWith(x => x.Exception == null ? x.Result : default);
            // Printing needs a report with at least one Report element and a non-empty ReportName.
            // For example, a report whose Report sequence is empty raises PrintReportFailed.
            if (report != null && (report.Report?.Any() ?? false) && !string.IsNullOrEmpty(report.ReportName))
            {
                _fileWrapper.PrintReport(report);
                PrintReportSucceeded?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                PrintReportFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        private void _userDataManager_DesignRegionChanged(object sender, EventArgs e)
        {
            // A region change discards the whole list, both locally and in saved data, and raises
            // MyListCleared.
            ClearMyList();
        }

        private void _userDataManager_MaterialAddedToMyList(object sender, MyListEntryEventArgs e)
        {
            // The added material is not put into MyListItems here, so it shows up only after a
            // later RetrieveMyList.
            MyListItemAdded?.Invoke(this, EventArgs.Empty);
        }

        private void _userDataManager_MaterialQuantityUpdated(object sender, MyListEntryEventArgs e)
        {
            // Copies the new quantity into the matching local item without raising any event.
            var myListItem = _myListItems.FirstOrDefault(x => x.MaterialID == e.MaterialID);
            if (myListItem != null)
            {
                myListItem.Quantity = e.Quantity;
            }
        }

        private void _userDataManager_MaterialRemovedFromMyList(object sender, MyListEntryEventArgs e)
        {
            // RemoveAll drops every matching item, and MyListItemRemoved fires even when nothing
            // matched.
            _myListItems.RemoveAll(x => x.MaterialID == e.MaterialID);
            MyListItemRemoved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs on the worker thread started by RetrieveMyList. It returns null when the product
        /// list service returns null, which RetrieveMyList reports as a failure.
        /// </summary>
        private List<MyListItem> GetList()
        {
            var request = new ProductListRequestDTO
            {
                ProductIds = _userDataManager.MyList.Select(x => x.MaterialID),
                DesignRegion = _userDataManager.DesignRegion
            };

            var productListDetails = _productListService.GetProductListDetails(request);
            List<MyListItem> result = null;
            if (productListDetails != null)
            {
                // Images for all returned products are fetched in one request rather than one per
                // product.
                var productIds = productListDetails.ProductDetails.Select(x => x.Id);
                var productImages = _productImageService.GetProductImages(new ProductImageRequestDTO
                {
                    IncludeAllProductImages = false,
                    ProductIds = new List<Guid>(productIds)
                });
                
                result = new List<MyListItem>();
                foreach (var detailDTO in productListDetails.ProductDetails)
                {
                    byte[] imageData = null;
                    // A product with no image entry keeps null image data.
                    var productImageDTO = productImages.FirstOrDefault(x => x.ProductId == detailDTO.Id);
                    if (productImageDTO != null)
                    {
                        imageData = _imageCache.GetImageData(productImageDTO.SmallUri.AbsoluteUri, true);    
                    }

                    // First throws if a returned product ID is not in the saved list. That
                    // exception faults the task, and RetrieveMyList then raises
                    // MyListRetrievalFailed.
                    var quantity = _userDataManager.MyList.First(x => x.MaterialID == detailDTO.Id).Quantity;

                    result.Add(new MyListItem(detailDTO, imageData, quantity, DateTime.Now));
                }
            }
            
            return result;
        }

        private readonly UserDataManager _userDataManager;
        private readonly IProductListService _productListService;
        private readonly IProductImageService _productImageService;
        private readonly IConnectorReportingService _reportingService;
        private readonly IFileWrapper _fileWrapper;
        private readonly ImageCache _imageCache;
        private readonly List<MyListItem> _myListItems = new List<MyListItem>();
    }
}
