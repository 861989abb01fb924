/*
 * Turns a report request into the entry list, region label and MSRP flag that ProductListReport
 * reads. PopulateModelFromRequest must be called before those properties are used. It clears
 * earlier entries and asks the service for details of the distinct requested product ids. It then
 * merges all request entries for each returned product into one item with a summed quantity, a
 * shared price or null, and joined comments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductLists;
using LormeNix.BuilderProducts.BusinessLayer.Reporting;

namespace LormeNix.BuilderProducts.Reporting.ProductList
{
	public sealed class ProductListReportModel
	{
		/// <summary>
		/// A request quantity below this value counts as this value when quantities are summed.
		/// </summary>
		private static readonly int _minimumListEntryQuantity = 1;

		private readonly IReportLabelBuilder _reportLabelBuilder;
		private readonly IProductListService _productListService;
		private string _region;
		private bool _displayMsrp;
		private readonly List<ProductListEntryDetailsItem> _productListEntryDetailsItems = new List<ProductListEntryDetailsItem>();

		public ProductListReportModel(IReportLabelBuilder reportLabelBuilder, IProductListService productListService)
		{
			_reportLabelBuilder = reportLabelBuilder ?? throw new ArgumentNullException(nameof(reportLabelBuilder));
			_productListService = productListService ?? throw new ArgumentNullException(nameof(productListService));
		}

		public bool DisplayMsrp => _displayMsrp;

		public string Region => _region;

		public IEnumerable<ProductListEntryDetailsItem> ProductListEntryDetailsItems => _productListEntryDetailsItems;

		public bool PopulateModelFromRequest(ProductListReportRequestDTO reportRequest)
		{
			if (reportRequest is null)
			{
				throw new ArgumentNullException(nameof(reportRequest));
			}

			_region = _reportLabelBuilder.CreateRegionLabel(reportRequest.Region);
			_productListEntryDetailsItems.Clear();
			if (reportRequest.ProductListEntries?.Any() == true)
			{
				var productDetailRequest = new ProductListRequestDTO
				{
					// the requesting query can get multiple list entries for the same product
					// we only need to send unique product ids to the service
					ProductIds = reportRequest.ProductListEntries.Select(x => x.ProductId).Distinct(),
					DesignRegion = reportRequest.Region
				};
				var productList = _productListService.GetProductListDetails(productDetailRequest);

				if (!(productList is null))
				{
					foreach (var productListEntryDetail in productList.ProductDetails)
					{
						// A product requested twice at price 5 with quantities 2 and 0 becomes
						// quantity 3, because the 0 is clamped to 1, and price 5. At prices 5 and
						// 6 the price becomes null. A returned product that matches no request
						// entry gets quantity 0, a null price and an empty comment.
						var listRequests = reportRequest.ProductListEntries.Where(x => x.ProductId == productListEntryDetail.Id);
						var uniquePrices = listRequests.Select(x => x.Price).Distinct();
						var uniqueComments = listRequests.Select(x => x.Comment).Distinct().Where(x => !string.IsNullOrWhiteSpace(x));

						// Assume combined quantity for the product
						var totalQuantity = listRequests.Sum(x => ClampListEntryRequestDTOQuantity(x));

						// ASSUMPTION!
						// ListBuilder only allows single price assignment to items in the list, so either:
						// 1. There is one price with set quantity!
						// 2. Different price for every item, and quantity of 1.
						// 3. Zero prices - returns null
						decimal? price = uniquePrices.Count() == 1
										? uniquePrices.SingleOrDefault()
										: null;

						string comment = string.Join(", ", uniqueComments);

						_productListEntryDetailsItems.Add(new ProductListEntryDetailsItem(productListEntryDetail, totalQuantity, price, comment));
					}
				}
			}

			// One null or negative price switches the whole report to MSRP. This is also why
			// ProductListReport can read Price.Value whenever the flag is false.
			_displayMsrp = _productListEntryDetailsItems.Any(x => !x.Price.HasValue || x.Price.Value < decimal.Zero);

			// Returns false when the request has no entries, the service returns null or no
			// details come back.
			return _productListEntryDetailsItems.Any();
		}

		/// <summary>
		/// Quantities of 0 or -3 both become 1, and 5 stays 5.
		/// </summary>
		private int ClampListEntryRequestDTOQuantity(ProductListReportEntryRequestDTO requestDTO)
		{
			if (requestDTO.Quantity < _minimumListEntryQuantity)
			{
				return _minimumListEntryQuantity;
			}

			return requestDTO.Quantity;
		}
	}
}
