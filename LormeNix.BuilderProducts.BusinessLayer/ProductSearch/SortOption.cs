/*
 * Sort choices for search results, numbered from zero in declaration order; Display names supply
 * the labels for the name and MSRP orders.
 */
using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductSearch
{
	public enum SortOption
	{
		#region Enumeration Members
		Featured = 0,

		[Display(Name = "Name:  Ascending")]
		NameAscending,

		[Display(Name = "Name:  Descending")]
		NameDescending,

		[Display(Name = "MSRP:  Low to High")]
		MsrpAscending,

		[Display(Name = "MSRP:  High to Low")]
		MsrpDescending,

		Available,

		Unavailable,
		#endregion
    }
}
