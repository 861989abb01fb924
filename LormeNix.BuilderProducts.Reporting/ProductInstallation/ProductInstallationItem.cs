/*
 * Copies product details, images and schedule items into one read-only item for a product
 * installation report. The constructor throws on a null for any of its three inputs. It copies
 * name and description, joins the certification names into one string and snapshots the connector
 * properties into a list. Images and schedule items are stored as the same enumerables that were
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;

namespace LormeNix.BuilderProducts.Reporting.ProductInstallation
{
	public sealed class ProductInstallationItem
	{
		public ProductInstallationItem(ProductDetailsDTO detailsDTO, IEnumerable<ProductImageDTO> productImageDTOs, IEnumerable<ProductScheduleItem> scheduleItems)
		{
			if (detailsDTO is null)
			{
				throw new ArgumentNullException(nameof(detailsDTO));
			}

			if (productImageDTOs is null)
			{
				throw new ArgumentNullException(nameof(productImageDTOs));
			}

			if (scheduleItems is null)
			{
				throw new ArgumentNullException(nameof(scheduleItems));
			}

			Name = detailsDTO.Name;
			Description = detailsDTO.Description;
			// Certifications named A and B give "A, B"; no certifications give an empty string.
			CodeReports = string.Join(", ", detailsDTO.Certifications.Select(x => x.Name));
			ConnectorPropertyDTOs = detailsDTO.ConnectorProperties.ToList();
			ProductImageDTOs = productImageDTOs;
			ScheduleItems = scheduleItems;
		}

		public string Name
		{
			get;
		}

		public string Description
		{
			get;
		}

		public string CodeReports
		{
			get;
		}

		public IEnumerable<ConnectorPropertyDTO> ConnectorPropertyDTOs
		{
			get;
		}

		public IEnumerable<ProductImageDTO> ProductImageDTOs
		{
			get;
		}

		public IEnumerable<ProductScheduleItem> ScheduleItems
		{
			get;
		}
	}
}
