/*
 * Kinds of search term, with zero labeled All and the other members numbered in declaration order.
 */
using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductSearch
{
	public enum SearchTermType
	{
		#region Enumeration Members
		[Display(Name = "All")]
		ProductNameOrReferenceName = 0,

		[Display(Name = "Product Name")]
		ProductName,

		Description,

		[Display(Name = "Reference")]
		ReferenceName,
		#endregion
    }
}
