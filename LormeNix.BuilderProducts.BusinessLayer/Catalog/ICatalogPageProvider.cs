/*
 * Contract that maps a page number and a design region to a page Uri.
 */
using LormeNix.BuilderProducts.Common.GeneralProperties;
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.Catalog
{
	public interface ICatalogPageProvider
	{
		Uri GetCatalogPageUri(int pageNumber, DesignRegion designRegion);
	}
}
