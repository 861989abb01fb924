/*
 * Immutable result describing one catalog page: its page number, the Uri for that page, and the
 * design region the page belongs to.
 */
using LormeNix.BuilderProducts.Common.GeneralProperties;
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Catalog
{
	public sealed class CatalogPageDTO
	{
		public CatalogPageDTO(int pageNumber, Uri pageUri, DesignRegion catalogRegion)
		{
			PageNumber = pageNumber;
			PageUri = pageUri;
			CatalogRegion = catalogRegion;
		}

		public int PageNumber { get; }

		public Uri PageUri { get; }

		public DesignRegion CatalogRegion { get; }
	}
}
