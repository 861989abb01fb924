/*
 * Settable request naming a product by Guid and a design region, with a flag for including series
 * pages; excluded from coverage measurement.
 */
using LormeNix.BuilderProducts.Common.GeneralProperties;
using System;
using System.Diagnostics.CodeAnalysis;

namespace LormeNix.BuilderProducts.BusinessLayer.Catalog
{
	[ExcludeFromCodeCoverage]
	public sealed class CatalogPageRequestDTO
	{
		public Guid ProductId { get; set; }
		 
		public DesignRegion DesignRegion { get; set; }
 
		public bool IncludeSeriesPages { get; set; }
	}
}
