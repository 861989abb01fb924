/*
 * Collapses the load comparisons of one schedule into a single row. The row holds the product
 * load, competitor load and percent difference for the 100, 115 and 160 load duration factors,
 * along with the species and load direction the entries share.
 */
namespace LormeNix.BuilderProducts.Reporting.ProductComparison
{
	using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
	using LormeNix.BuilderProducts.Common.LoadProperties;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public sealed class ProductComparisonLoadItem
	{
		public ProductComparisonLoadItem(IEnumerable<ScheduleLoadCompareDTO> loadCompareDTOs)
		{
			if (loadCompareDTOs == null)
			{
				throw new System.ArgumentNullException(nameof(loadCompareDTOs));
			}

			// Load DTOs
			ScheduleLoadCompareDTO primaryLoad100 = loadCompareDTOs.SingleOrDefault(x => x.LoadDurationFactor == LoadDurationFactor._100);
			ScheduleLoadCompareDTO primaryLoad115 = loadCompareDTOs.SingleOrDefault(x => x.LoadDurationFactor == LoadDurationFactor._115);
			ScheduleLoadCompareDTO primaryLoad160 = loadCompareDTOs.SingleOrDefault(x => x.LoadDurationFactor == LoadDurationFactor._160);

			// Load properties
			Species = loadCompareDTOs.Select(x => x.WoodSpecies).Distinct(StringComparer.CurrentCultureIgnoreCase).SingleOrDefault();
			LoadDirection = loadCompareDTOs.Select(x => x.LoadDirection).Distinct(StringComparer.CurrentCultureIgnoreCase).SingleOrDefault();

			// 100% load load properties
			Load100 = primaryLoad100?.LoadValue;
			ReferenceLoad100 = primaryLoad100?.CompetitorLoadValue;
			Difference100 = primaryLoad100?.LoadPercentDifference;

			// 115% load properties
			Load115 = primaryLoad115?.LoadValue;
			ReferenceLoad115 = primaryLoad115?.CompetitorLoadValue;
			Difference115 = primaryLoad115?.LoadPercentDifference;

			//160% load properties
			Load160 = primaryLoad160?.LoadValue;
			ReferenceLoad160 = primaryLoad160?.CompetitorLoadValue;
			Difference160 = primaryLoad160?.LoadPercentDifference;

			// Has load values
			HasLoadValues = primaryLoad100 != null || primaryLoad115 != null || primaryLoad160 != null;
		}

		public string Species { get; }

		public string LoadDirection { get; }

		public float? Load100 { get; }
		public float? ReferenceLoad100 { get; }
		public string Difference100 { get; }

		public float? Load115 { get; }
		public float? ReferenceLoad115 { get; }
		public string Difference115 { get; }

		public float? Load160 { get; }
		public float? ReferenceLoad160 { get; }
		public string Difference160 { get; }

		public bool HasLoadValues { get; }
	}
}
