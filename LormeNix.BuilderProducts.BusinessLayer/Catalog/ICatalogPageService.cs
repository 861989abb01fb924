/*
 * Contract returning a sequence of catalog pages for one catalog page request.
 */
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.BusinessLayer.Catalog
{
	public interface ICatalogPageService
	{
		IEnumerable<CatalogPageDTO> GetCatalogPages(CatalogPageRequestDTO catalogPageRequest);
	}
}
