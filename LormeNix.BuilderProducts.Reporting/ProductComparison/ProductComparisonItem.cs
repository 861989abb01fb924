/*
 * Flattens a dual specification comparison into values a report can show directly: the connector's
 * name and code reports, the competitor's name and code reports when there is a competitor, and
 * one schedule item per schedule comparison. Every schedule item gets the same species filter and
 * region, and the list is never left empty.
 */
namespace LormeNix.BuilderProducts.Reporting.ProductComparison
{
	using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;
	using LormeNix.BuilderProducts.Common.GeneralProperties;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public sealed class ProductComparisonItem
	{
		private readonly string _name;
		private readonly string _referenceName;
		private readonly string _codeReports;
		private readonly string _referenceCodeReports;

		private readonly List<ProductComparisonScheduleItem> _scheduleItems = new List<ProductComparisonScheduleItem>();

		public ProductComparisonItem(DualSpecificationDTO dualSpecDTO, string materialSpeciesFilter, DesignRegion region)
		{
			if (dualSpecDTO == null)
			{
				throw new System.ArgumentNullException(nameof(dualSpecDTO));
			}

			if (dualSpecDTO.Connector == null)
			{
				throw new System.ArgumentNullException(nameof(dualSpecDTO.Connector));
			}

			_name = dualSpecDTO.Connector.Name;
			// Code report names are joined with a comma and a space, so reports named A and B
			// become "A, B", and an empty collection gives an empty string.
			_codeReports = String.Join(", ", dualSpecDTO.Connector.CodeReports.Select(x => x.Name));

			// Without a competitor connector, the reference name and reference code reports stay
			// null.
			if (dualSpecDTO.CompetitorConnector != null)
			{
				_referenceName = dualSpecDTO.CompetitorConnector.Name;
				_referenceCodeReports = String.Join(", ", dualSpecDTO.CompetitorConnector.CodeReports.Select(x => x.Name));
			}

			foreach (FastenerScheduleCompareDTO scheduleComparison in dualSpecDTO.ScheduleComparisons)
			{
				_scheduleItems.Add(new ProductComparisonScheduleItem(scheduleComparison, materialSpeciesFilter, region));
			}

			// When there are no schedule comparisons, a placeholder is added so the report still
			// shows one schedule row. It has null fields, no loads and no species filter.
			if (!_scheduleItems.Any())
			{
				FastenerScheduleCompareDTO fastenerScheduleCompareDTO = new FastenerScheduleCompareDTO(null, null, null, System.Linq.Enumerable.Empty<ScheduleLoadCompareDTO>());
				_scheduleItems.Add(new ProductComparisonScheduleItem(fastenerScheduleCompareDTO, null, region));
			}
		}

		public string Name => _name;
		public string ReferenceName => _referenceName;
		public string CodeReports => _codeReports;
		public string ReferenceCodeReports => _referenceCodeReports;
		
		public IEnumerable<ProductComparisonScheduleItem> ScheduleItems => _scheduleItems;
	}
}
