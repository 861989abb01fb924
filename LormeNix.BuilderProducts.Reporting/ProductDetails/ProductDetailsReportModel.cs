/*
 * Prepares the data behind the product details report. From a request it builds the region and
 * species filter labels, fetches the product's details, image and schedules through the injected
 * services, and combines them into one ProductDetailsItem. PopulateModelFromRequest must run
 * before the properties are read, since they stay null until then. Each call overwrites the
 * results of the previous one.
 */
namespace LormeNix.BuilderProducts.Reporting.ProductDetails
{
	using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
	using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
	using LormeNix.BuilderProducts.BusinessLayer.Reporting;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public sealed class ProductDetailsReportModel
	{
		private readonly IReportLabelBuilder _reportLabelBuilder;
		private readonly IReportItemBuilder _reportItemBuilder;
		private readonly IProductDetailsService _productDetailsService;
		private readonly IProductImageService _productImageService;
		private string _region;
		private string _speciesFilterLabel;
		private ProductDetailsItem _productDetailsItem;

		public ProductDetailsReportModel(IReportItemBuilder reportItemBuilder,
			IReportLabelBuilder reportLabelBuilder,
			IProductDetailsService productDetailsService,
			IProductImageService productImageService)
		{
			_reportItemBuilder = reportItemBuilder ?? throw new ArgumentNullException(nameof(reportItemBuilder));
			_reportLabelBuilder = reportLabelBuilder ?? throw new ArgumentNullException(nameof(reportLabelBuilder));
			_productDetailsService = productDetailsService ?? throw new ArgumentNullException(nameof(productDetailsService));
			_productImageService = productImageService ?? throw new ArgumentNullException(nameof(productImageService));
		}

		public string Region => _region;

		public string SpeciesFilterLabel => _speciesFilterLabel;

		public ProductDetailsItem ProductDetailsItem => _productDetailsItem;

		public bool PopulateModelFromRequest(ProductDetailsReportRequestDTO reportRequest)
		{
			if (reportRequest == null)
			{
				throw new ArgumentNullException(nameof(reportRequest));
			}

			// Cleared first so a request that finds no details or no schedules returns false
			// instead of keeping an earlier request's item. The labels are still set in that case.
			_productDetailsItem = null;
			_region = _reportLabelBuilder.CreateRegionLabel(reportRequest.Region);
			_speciesFilterLabel = _reportLabelBuilder.CreateSpeciesFilterLabel(reportRequest.MaterialSpeciesFilter);

			ProductDetailsRequestDTO serviceRequest = new ProductDetailsRequestDTO
			{
				ProductId = reportRequest.ProductId,
				DesignRegion = reportRequest.Region
			};

			ProductDetailsDTO productDetails = _productDetailsService.GetProductDetails(serviceRequest);
			// Image and schedule lookups happen only when the product's details were found.
			if (productDetails != null)
			{
				ProductImageRequestDTO productImageRequest = new ProductImageRequestDTO
				{
					ProductIds = new List<Guid>
					{
						reportRequest.ProductId
					},
					IncludeAllProductImages = false
				};

				IEnumerable<ProductImageDTO> productImageResults = _productImageService.GetProductImages(productImageRequest);
				// At most one image result is expected, and SingleOrDefault throws if more come
				// back. A null or empty result gives an empty image string.
				string image = productImageResults?.SingleOrDefault()?.MediumUri.AbsoluteUri ?? string.Empty;

				IEnumerable<ProductScheduleItem> productScheduleItems = _reportItemBuilder.GetProductSchedules(reportRequest.ProductId, reportRequest.Region, reportRequest.MaterialSpeciesFilter);
				// A null schedule result leaves the item null, so the method returns false even
				// though details were found.
				if (productScheduleItems != null)
				{
					_productDetailsItem = new ProductDetailsItem(productDetails, image, productScheduleItems, id: null);
				}
			}

			// True only when both details and schedules were returned.
			bool result = (_productDetailsItem != null);
			return result;
		}
	}
}
