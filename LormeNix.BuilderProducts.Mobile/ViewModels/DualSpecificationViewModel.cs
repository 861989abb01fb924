/*
 * Loads and presents a side-by-side comparison of one product's connector and its competitor
 * equivalent, plus fastener schedule comparisons and a small product image. A caller first sets
 * the product with SetMaterial, then calls RetrieveDualSpecification, which runs the conversion
 * and image lookups on a background task and reports the outcome only through the
 * DualSpecRetrieved or RetrievalFailed event. The selected material species lives on the shared
 * UserDataManager and is pushed into each schedule comparison item so their load comparisons stay
 * filtered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;

namespace LormeNix.BuilderProducts.Mobile.ViewModels
{
    public sealed class DualSpecificationViewModel
    {
        private readonly IProductConversionService _productConversionService;

        private readonly IProductImageService _productImageService;

        private readonly IImageCache _imageCache;

        private readonly UserDataManager _userDataManager;

        private Guid _id;

        private ConnectorItem _connectorItem;

        private CompetitorConnectorItem _competitorConnectorItem;

        private byte[] _imageData;

        /// <summary>
        /// Starts empty so the species setter and FastenerScheduleComparisons work before
        /// retrieval; a successful retrieval replaces this list instead of adding to it.
        /// </summary>
        private List<FastenerScheduleCompareItem> _fastenerScheduleCompareItems = new List<FastenerScheduleCompareItem>();

        public event EventHandler DualSpecRetrieved;

        public event EventHandler RetrievalFailed;

        public DualSpecificationViewModel(IProductConversionService productConversionService, IProductImageService productImageService, IImageCache imageCache, UserDataManager userDataManager)
        {
            if (productConversionService == null)
            {
                throw new ArgumentNullException("productConversionService");
            }

            if (productImageService == null)
            {
                throw new ArgumentNullException("productImageService");
            }

            if (imageCache == null)
            {
                throw new ArgumentNullException("imageCache");
            }

            if (userDataManager == null)
            {
                throw new ArgumentNullException("userDataManager");
            }

            _productConversionService = productConversionService;
            _productImageService = productImageService;
            _imageCache = imageCache;
            _userDataManager = userDataManager;
        }

        public IEnumerable<string> AvailableMaterialSpecies
        {
            get
            {
                return _userDataManager.AvailableMaterialSpecies;
            }
        }

        public string SelectedMaterialSpecies
        {
            get
            {
                return _userDataManager.SelectedMaterialSpecies;
            }
            set
            {
                _userDataManager.SelectedMaterialSpecies = value;
                // Re-filters the items already built; items created later get the current species
                // through their constructor instead.
                _fastenerScheduleCompareItems.ForEach(x => x.FilterLoadComparisonsBySpecies(value));
            }
        }

        public ConnectorItem Connector
        {
            get
            {
                return _connectorItem;
            }
        }

        public CompetitorConnectorItem CompetitorConnector
        {
            get
            {
                return _competitorConnectorItem;
            }
        }

        public byte[] ProductImage
        {
            get
            {
                return _imageData;
            }
        }

        public List<FastenerScheduleCompareItem> FastenerScheduleComparisons
        {
            get
            {
                return _fastenerScheduleCompareItems;
            }
        }

        /// <summary>
        /// Must run before RetrieveDualSpecification or AddToMyList, since both read _id, which is
        /// Guid.Empty until set; the id is also recorded as recently viewed.
        /// </summary>
        public void SetMaterial(Guid id)
        {
            _id = id;

            _userDataManager.AddRecentlyViewedProduct(id);
        }

        /// <summary>
        /// Being async void, callers cannot await this or catch its errors, so they must subscribe
        /// to the two events before calling it.
        /// </summary>
        public async void RetrieveDualSpecification()
        {
            // The continuation turns any exception from GetDualSpecification into the default
            // tuple of two nulls, so a fault surfaces as RetrievalFailed rather than being thrown.
            var (detailsDTO, imageData) = await Task.Run(GetDualSpecification).ContinueWith(x => x.Exception == null ? x.Result : default);

            // Both parts are required: a null image fails the whole retrieval even when the
            // specification arrived.
            if (detailsDTO != null && imageData != null)
            {
                _connectorItem = new ConnectorItem(detailsDTO.Connector);

                _competitorConnectorItem = new CompetitorConnectorItem(detailsDTO.CompetitorConnector);

                _imageData = imageData;

                // Builds one item per schedule comparison, each filtered by the species selected
                // at this moment.
                _fastenerScheduleCompareItems = detailsDTO.ScheduleComparisons.Select(x =>
                {
                    return new FastenerScheduleCompareItem(x, SelectedMaterialSpecies);
                }).ToList();

                DualSpecRetrieved?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                RetrievalFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void AddToMyList()
        {
            _userDataManager.AddMaterialToMyList(_id);
        }

        private (DualSpecificationDTO dto, byte[] imageData) GetDualSpecification()
        {
            var dualSpecificationRequestDTO = new DualSpecificationRequestDTO()
            {
                ProductId = _id,
                CurrentRegion = _userDataManager.DesignRegion
            };

            // Runs on the background thread started by Task.Run, using the design region held in
            // the shared user data.
            var specResult = _productConversionService.GetDualSpecification(dualSpecificationRequestDTO);

            var imageRequestDTO = new ProductImageRequestDTO()
            {
                ProductIds = new List<Guid>() { _id }
            };

            var imageResults = _productImageService.GetProductImages(imageRequestDTO);
            // Only the first result's small image is used; the null-conditional chain yields null
            // when there is no result list, no first result or no small URI, and that null is
            // still passed to the cache.
            var smallUri = imageResults?.FirstOrDefault()?.SmallUri?.AbsoluteUri;

            var imageData = _imageCache.GetImageData(url: smallUri);

            return (specResult, imageData);
        }
    }
}
