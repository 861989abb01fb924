/*
 * Runs a product-conversion search off the UI thread and turns each returned suggestion into a
 * result item paired with its small image. Search uses a flag so runs cannot overlap. It clears
 * the shared result list and awaits the background query. It then refills the list and raises
 * SearchSuccessful, or raises SearchFailed if the query returned null or threw. The request object
 * is built once and changed on each run: SearchTerm writes straight into it, and the design region
 * is refreshed from user data before each service call.
 */
using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.Mobile.Business;
using LormeNix.BuilderProducts.Mobile.ViewModels.Items;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LormeNix.BuilderProducts.Mobile.ViewModels
{
	public sealed class ProductConversionViewModel
	{
		// fields
		// ==============================
		private readonly IProductConversionService _productConversionService;
		private readonly IProductImageService       _productImageService;
		private readonly IImageCache                _imageCache;
		private readonly UserDataManager            _userDataManager;

		/// <summary>
		/// One request is reused for every search, so a value set through SearchTerm between
		/// searches is what the next query sends.
		/// </summary>
		private readonly ConversionSuggestionRequestDTO      _conversionSuggestionInput;

		private string                                       _previousSearchTerm;
		private bool                                         _isSearching;

		private readonly List<ConversionSearchResultItem>    _conversionSearchResults = new List<ConversionSearchResultItem>();


		// construction
		// ==============================
		public ProductConversionViewModel(IProductConversionService productConversionService, IProductImageService productImageService, IImageCache imageCache, UserDataManager userDataManager)
		{
			_productConversionService       = productConversionService ?? throw new ArgumentNullException(nameof(productConversionService));
			_productImageService            = productImageService      ?? throw new ArgumentNullException(nameof(productImageService));
			_imageCache                     = imageCache               ?? throw new ArgumentNullException(nameof(imageCache));
			_userDataManager                = userDataManager          ?? throw new ArgumentNullException(nameof(userDataManager));

			// MaxResults comes from the static _maxResults, capping each request at 50
			// suggestions.
			_conversionSuggestionInput = new ConversionSuggestionRequestDTO
			{
				MaxResults = _maxResults,
				DesignRegion = _userDataManager.DesignRegion
			};
		}


		// events
		// ==============================
		public event EventHandler SearchSuccessful;
		public event EventHandler SearchFailed;


		// properties
		// ==============================
		public string                       SearchTerm  { get => _conversionSuggestionInput.SearchTerm; set => _conversionSuggestionInput.SearchTerm = value; }
		public string                       PreviousSearchTerm => _previousSearchTerm;
		public bool                         IsSearching => _isSearching;
		public List<ConversionSearchResultItem> ConversionSearchResults => _conversionSearchResults;


		// methods
		// ==============================
		public async void Search()
		{
			// The flag is set and cleared on the caller's context around the await, so a Search
			// call made while one is pending returns at once and is not queued.
			if (!_isSearching)
			{
				_isSearching = true;

				// Because the list is cleared before the await, it stays empty while the query
				// runs and stays empty if the query fails.
				_conversionSearchResults.Clear();
				// The continuation turns an exception from the background work into null, so a
				// throwing service and a null result both lead to SearchFailed.
				var results = await Task.Run(() => GetConversionResults()).ContinueWith(x => x.Exception == null ? x.Result : default);

				if (results != null)
				{
					_conversionSearchResults.AddRange(results);

					SearchSuccessful?.Invoke(this, EventArgs.Empty);
				}
				else
				{
					SearchFailed?.Invoke(this, EventArgs.Empty);
				}

				_isSearching = false;
			}
		}

		private List<ConversionSearchResultItem> GetConversionResults()
		{
			_previousSearchTerm = SearchTerm;
			_conversionSuggestionInput.DesignRegion = _userDataManager.DesignRegion;

			// Ordering by a bool puts named suggestions (false) before unnamed ones (true). The
			// sort is stable, so the service's order is kept within each group.
			var suggestions = _productConversionService.SuggestProductConversions(_conversionSuggestionInput)
															?.OrderBy(x => string.IsNullOrEmpty(x.Name));

			var results = suggestions != null ? new List<ConversionSearchResultItem>() : null;

			if (suggestions != null)
			{
				// One image request covers all suggestions, and a suggestion without an Id is sent
				// as Guid.Empty.
				var productImageRequest = new ProductImageRequestDTO
				{
					IncludeAllProductImages = false,
					ProductIds = new List<Guid>(suggestions.Select(x => x.Id ?? Guid.Empty))
				};

				var images = _productImageService.GetProductImages(productImageRequest);

				foreach (var suggestion in suggestions)
				{
					// Images are matched on product id. A null image result or a missing match
					// sends a null URI to the cache.
					var imageData = _imageCache.GetImageData(images?.FirstOrDefault(x => x.ProductId == suggestion.Id)?.SmallUri?.AbsoluteUri, true);

					results.Add(new ConversionSearchResultItem(suggestion, imageData));
				}
			}

			return results;
		}

		// static fields
		// ==============================
		private static readonly int _maxResults = 50;
	}
}
