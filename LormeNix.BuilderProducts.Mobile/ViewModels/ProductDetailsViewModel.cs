/*
 * Loads everything shown for one product: core details with images, fastener schedules, catalog
 * pages and drawings. Each has its own background retrieval, in-progress flag, result list and
 * success event, and they share one RetrievalFailed event. SetMaterial must be called first,
 * because it sets the product id that every request and report uses; the design region is read
 * from user data at each request. Each Retrieve method awaits a private Get method run through
 * Task.Run, turning an exception into a default result. It then replaces its list on the caller's
 * context only when every part it needs came back non-null. Printing a report and downloading a
 * file follow the same await pattern without a guard flag and hand their results to the file
 * wrapper.
 */
using LormeNix.BuilderProducts.BusinessLayer.Catalog;
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;
using LormeNix.BuilderProducts.BusinessLayer.Schedules;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LormeNix.BuilderProducts.Mobile.ViewModels
{
	public sealed class ProductDetailsViewModel
	{
		// fields
		// ==============================
		private readonly IProductDetailsService    _productDetailsService;
		private readonly IProductImageService      _productImageService;
		private readonly UserDataManager           _userDataManager;
		private readonly ImageCache                _imageCache;
		private readonly ICatalogPageService       _catalogService;
		private readonly IFastenerScheduleService  _fastenerScheduleService;
		private readonly IConnectorReportingService _reportingService;
		private readonly IFileWrapper              _fileWrapper;

		private Guid                               _id;
		private string                             _name;
		private string                             _description;
		private string                             _group;
		private string                             _subgroup;
		private string                             _series;
		private string                             _finish;
		private float                              _weight;

		private bool                               _isRetrievingDetails;
		private bool                               _isRetrievingSchedules;
		private bool                               _isRetrievingCatalogPages;
		private bool                               _isRetrievingDrawings;

		/// <summary>
		/// These lists are created once and then cleared and refilled by their retrieval methods.
		/// The properties expose them as IEnumerable, so views see the live contents.
		/// </summary>
		private readonly List<ConnectorPropertyItem> _properties = new List<ConnectorPropertyItem>();
		private readonly List<CertificationItem>     _certifications = new List<CertificationItem>();
		private readonly List<FastenerScheduleItem>    _fastenerSchedules = new List<FastenerScheduleItem>();
		private readonly List<CatalogPageItem>         _catalogPages = new List<CatalogPageItem>();
		private readonly List<DrawingItem>             _drawings = new List<DrawingItem>();
		
		private List<byte[]>                       _images = new List<byte[]>();

		// construction
		// ==============================
		public ProductDetailsViewModel(IProductDetailsService productDetailsService, IProductImageService productImageService, UserDataManager userDataManager, ImageCache imageCache, ICatalogPageService catalogService, IFastenerScheduleService fastenerScheduleService, IConnectorReportingService reportingService, IFileWrapper reportPrinter)
		{
			_productDetailsService    = productDetailsService    ?? throw new ArgumentNullException(nameof(productDetailsService));
			_productImageService      = productImageService      ?? throw new ArgumentNullException(nameof(productImageService));
			_userDataManager          = userDataManager          ?? throw new ArgumentNullException(nameof(userDataManager));
			_imageCache               = imageCache               ?? throw new ArgumentNullException(nameof(imageCache));
			_catalogService           = catalogService           ?? throw new ArgumentNullException(nameof(catalogService));
			_fastenerScheduleService  = fastenerScheduleService  ?? throw new ArgumentNullException(nameof(fastenerScheduleService));
			_reportingService         = reportingService         ?? throw new ArgumentNullException(nameof(reportingService));
			_fileWrapper              = reportPrinter            ?? throw new ArgumentNullException(nameof(reportPrinter));
		}


		// events
		// ==============================
		public event EventHandler                DetailsRetrieved;
		public event EventHandler                CatalogPagesRetrieved;
		public event EventHandler                SchedulesRetrieved;
		public event EventHandler                DrawingsRetrieved;
		public event EventHandler                RetrievalFailed;
		public event EventHandler                PrintReportSucceeded;
		public event EventHandler                PrintReportFailed;
		public event EventHandler                DownloadFileSucceeded;
		public event EventHandler<string>        DownloadFileFailed;


		// properties
		// ==============================
		public Guid                              ID => _id;
		public IEnumerable<byte[]>               ProductImages => _images;

		public string                            Name => _name;
		public string                            Description => _description;
		public string                            Group => _group;
		public string                            Subgroup => _subgroup;
		public string                            Series => _series;
		public string                            Finish => _finish;
		public float                             Weight => _weight;

		public IEnumerable<ConnectorPropertyItem> Properties => _properties;

		public IEnumerable<CertificationItem>    Certifications => _certifications;

		public IEnumerable<FastenerScheduleItem>    FastenerSchedules => _fastenerSchedules;

		public IEnumerable<CatalogPageItem>         CatalogPages => _catalogPages;

		public IEnumerable<DrawingItem>             Drawings => _drawings;

		public IEnumerable<string>               AvailableMaterialSpecies => _userDataManager.AvailableMaterialSpecies;

		public string                            SelectedMaterialSpecies { get => _userDataManager.SelectedMaterialSpecies; set => _userDataManager.SelectedMaterialSpecies = value; }


		// public methods
		// ==============================
		public void SetMaterial(Guid id)
		{
			// Only the id is stored and the product is recorded as recently viewed. Nothing is
			// loaded until a Retrieve method runs, so lists from the previous product remain until
			// then.
			_id = id;
			_userDataManager.AddRecentlyViewedProduct(id);
		}

		public async void RetrieveDetails()
		{
			// As in each Retrieve method, the flag is changed only on the caller's context around
			// the await, so a repeat call while one is pending is simply ignored.
			if (!_isRetrievingDetails)
			{
				_isRetrievingDetails = true;

				// The default of the tuple is (null, null), so an exception in GetDetails falls
				// into the failure branch.
				var (details, images) = await Task.Run(() => GetDetails()).ContinueWith(x => x.Exception == null ? x.Result : default);

				// Details alone are not enough. If the image service returned null, images is null
				// and the whole retrieval fails, leaving the previous values and lists unchanged.
				if (details is not null && images is not null)
				{
					_name = details.Name;
					_description = details.Description;
					_group = details.ConnectorGroupName;
					_subgroup = details.ConnectorSubgroupName;
					_series = details.Series;
					_finish = details.Finish;
					_weight = details.Weight;

					_properties.Clear();
					foreach (var prop in details.ConnectorProperties)
					{
						_properties.Add(new ConnectorPropertyItem(prop));
					}

					_certifications.Clear();
					foreach (var cert in details.Certifications)
					{
						_certifications.Add(new CertificationItem(cert));
					}

					_images.Clear();
					foreach (var image in images ?? Enumerable.Empty<byte[]>())
					{
						_images.Add(image);
					}

					DetailsRetrieved?.Invoke(this, EventArgs.Empty);
				}
				else
				{
					RetrievalFailed?.Invoke(this, EventArgs.Empty);
				}

				_isRetrievingDetails = false;
			}
		}

		public async void RetrieveSchedules()
		{
			if (!_isRetrievingSchedules)
			{
				_isRetrievingSchedules = true;

				// Schedules have no image step, so only a null result or a throwing service call
				// leads to RetrievalFailed.
				var schedules = await Task.Run(() => GetSchedules()).ContinueWith(x => x.Exception == null ? x.Result : default);

				if (schedules is not null)
				{
					_fastenerSchedules.Clear();
					_fastenerSchedules.AddRange(schedules.Select(x => new FastenerScheduleItem(x)));

					SchedulesRetrieved?.Invoke(this, EventArgs.Empty);
				}
				else
				{
					RetrievalFailed?.Invoke(this, EventArgs.Empty);
				}

				_isRetrievingSchedules = false;
			}
		}

		public async void RetrieveCatalogPages()
		{
			if (!_isRetrievingCatalogPages)
			{
				_isRetrievingCatalogPages = true;

				var (pages, imageData) = await Task.Run( () => GetCatalogPages()).ContinueWith(x => x.Exception == null ? x.Result : default);

				if (pages is not null && imageData is not null)
				{
					_catalogPages.Clear();
					// GetCatalogPages builds the image list from the same page-number-ordered
					// list, so index i pairs page i with its image. Any index beyond the image
					// list gets an empty byte array.
					for (int i = 0; i < pages.Count(); i++)
					{
						var pageData = i < imageData.Count ? imageData[i] : new byte[] { };

						_catalogPages.Add(new CatalogPageItem(pages.ElementAt(i), pageData));
					}

					CatalogPagesRetrieved?.Invoke(this, EventArgs.Empty);
				}
				else
				{
					RetrievalFailed?.Invoke(this, EventArgs.Empty);
				}

				_isRetrievingCatalogPages = false;
			}
		}

		public async void RetrieveDrawings()
		{
			if (!_isRetrievingDrawings)
			{
				_isRetrievingDrawings = true;

				var (drawings, imageData) = await Task.Run(() => GetDrawings()).ContinueWith(x => x.Exception == null ? x.Result : default);

				if (drawings is not null && imageData is not null)
				{
					_drawings.Clear();
					// The thumbnails were built in the drawings' enumeration order, so each index
					// pairs a drawing with its thumbnail. An empty array fills any index without
					// one.
					for (int i = 0; i < drawings.Count(); i++)
					{
						var thumbnailData = i < imageData.Count ? imageData[i] : new byte[] { };

						_drawings.Add(new DrawingItem(drawings.ElementAt(i), thumbnailData));
					}

					DrawingsRetrieved?.Invoke(this, EventArgs.Empty);
				}
				else
				{
					RetrievalFailed?.Invoke(this, EventArgs.Empty);
				}

				_isRetrievingDrawings = false;
			}
		}

		public void AddToMyList()
		{
			_userDataManager.AddMaterialToMyList(_id);
		}

		public async void PrintDetailsReport()
		{
			var request = new ProductDetailsReportRequestDTO
			{
				ProductId = _id,
				Region = _userDataManager.DesignRegion
			};

			// The report runs in the background and an exception yields null. For example, a
			// report whose Report is null gives null from ?.Any(); "is true" turns that into
			// false, so PrintReportFailed is raised.
			var report = await Task.Run(() => _reportingService.GetProductDetailsReport(request)).ContinueWith(x => x.Exception == null ? x.Result : default);

			if (report is not null && (report.Report?.Any() is true) && !string.IsNullOrEmpty(report.ReportName))
			{
				// The report is printed on the caller's context after the await, and only a
				// non-empty report with a name gets here.
				_fileWrapper.PrintReport(report);
				PrintReportSucceeded?.Invoke(this, EventArgs.Empty);
			}
			else
			{
				PrintReportFailed?.Invoke(this, EventArgs.Empty);
			}
		}

		public async void DownloadFile(string url)
		{
			// A thrown download yields a null path, which is handled the same way as an empty
			// path. The failure event passes the url back to the handler.
			var path = await Task.Run(() => _fileWrapper.DownloadFile(url)).ContinueWith(x => x.Exception == null ? x.Result : default);

			if (!string.IsNullOrEmpty(path))
			{
				_fileWrapper.OpenFile(path);
				DownloadFileSucceeded?.Invoke(this, EventArgs.Empty);
			}
			else
			{
				DownloadFileFailed?.Invoke(this, url);
			}
		}

		// private methods
		// ==============================
		private (ProductDetailsDTO details, List<byte[]> images) GetDetails()
		{
			// Details and images are fetched one after the other on the background thread. The
			// image request is skipped when the service returns no details.
			var request = new ProductDetailsRequestDTO
			{
				ProductId = _id,
				DesignRegion = _userDataManager.DesignRegion
			};
			var details = _productDetailsService.GetProductDetails(request);

			List<byte[]> images = null;

			if (details != null)
			{
				var imageRequest = new ProductImageRequestDTO
				{
					IncludeAllProductImages = true,
					ProductIds = new List<Guid> { _id }
				};

				var productImages = _productImageService.GetProductImages(imageRequest);

				// IncludeAllProductImages asks for every image of this product, and each one is
				// loaded through the cache from its large URI in the order the service returns. A
				// null service result leaves images null, which makes RetrieveDetails fail.
				images = productImages?.Select(x => _imageCache.GetImageData(x.LargeUri.AbsoluteUri, true)).ToList();
			}

			return (details, images);
		}

		private IEnumerable<FastenerScheduleDTO> GetSchedules()
		{
			var request = new FastenerScheduleRequestDTO
			{
				ProductId = _id,
				DesignRegion = _userDataManager.DesignRegion,
			};

			return _fastenerScheduleService.GetSchedules(request);
		}

		private (IEnumerable<CatalogPageDTO> catalogPages, List<byte[]> imageData) GetCatalogPages()
		{
			var request = new CatalogPageRequestDTO
			{
				ProductId = _id,
				DesignRegion = _userDataManager.DesignRegion,
				IncludeSeriesPages = true
			};

			// Pages are sorted by PageNumber before their images are fetched, so the page list and
			// the image list share that order. A null service result yields (null, null).
			var catalogPages = _catalogService.GetCatalogPages(request)?.OrderBy(x => x.PageNumber).ToList();

			List<byte[]> imageData = null;

			if (catalogPages != null)
			{
				imageData = new List<byte[]>();
				foreach (var page in catalogPages)
				{
					// The cache is called once per page, in sequence, on the background thread.
					imageData.Add(_imageCache.GetImageData(page.PageUri.AbsoluteUri, true));
				}
			}

			return (catalogPages, imageData);
		}

		private (IEnumerable<ProductDrawingDTO> drawings, List<byte[]> imageData) GetDrawings()
		{
			// Unlike the other requests, the drawing request carries only the product id and no
			// design region.
			var request = new ProductDrawingRequestDTO
			{
				ProductId = _id
			};

			List<byte[]> images = null;

			var drawings = _productImageService.GetProductDrawings(request);

			if (drawings != null)
			{
				images = new List<byte[]>();
				// The thumbnail for each drawing is fetched from its large thumbnail URI, and the
				// list is filled here on the background thread. RetrieveDrawings enumerates the
				// returned drawings sequence again when it builds the items.
				images.AddRange(drawings.Select(x => _imageCache.GetImageData(x.LargeThumbnailUri.AbsoluteUri, true)));
			}

			return (drawings, images);
		}
	}
}
