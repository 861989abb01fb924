/*
 * Flattens a competitor connector into view values without requiring the connector to be present.
 */
namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;

    /// <summary>View item for competitor connector.</summary>
    public sealed class CompetitorConnectorItem
    {
        public CompetitorConnectorItem(CompetitorConnectorDTO connector)
        {
            // A null connector leaves these nullable values null instead of throwing.
            ConnectorId = connector?.Id;
            Name = connector?.Name;
            IsObsolete = connector?.IsObsolete;
            // When connector is null the whole chain yields null, so Certifications falls back to
            // an empty sequence; otherwise each code report is wrapped lazily on every
            // enumeration.
            Certifications = connector?.CodeReports.Select(c => new CertificationItem(c)) ?? Enumerable.Empty<CertificationItem>();
        }

        public Guid? ConnectorId { get; }
        public string Name { get; }
        public bool? IsObsolete { get; }
        public IEnumerable<CertificationItem> Certifications { get; }
    }
}
