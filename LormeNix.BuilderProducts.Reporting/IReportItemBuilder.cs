/*
 * Declares the contract for fetching a product's schedule items for one design region and material
 * species filter.
 */
using System;
using System.Collections.Generic;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.Reporting
{
	public interface IReportItemBuilder
	{
        IEnumerable<ProductScheduleItem> GetProductSchedules(Guid productId, DesignRegion region, string materialSpeciesFilter);
	}
}
