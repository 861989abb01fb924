/*
 * Copies a connector's identity, text, obsolete flag and code reports into read-only view values,
 * failing fast when the connector is null.
 */
namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;

    public sealed class ConnectorItem
    {
        private readonly Guid _connectorId;
        private readonly string _name;
        private readonly string _description;
        private readonly string _upc;
        private readonly bool _isObsolete;
        private readonly IEnumerable<CertificationItem> _certifications;

        /// <summary>
        /// Unlike CompetitorConnectorItem, a null connector is rejected here rather than mapped to
        /// empty values.
        /// </summary>
        public ConnectorItem(ConnectorDTO connector)
        {
            if (connector == null)
            {
                throw new ArgumentNullException(nameof(connector));
            }

            _connectorId = connector.Id;
            _name = connector.Name;
            _description = connector.Description;
            _upc = connector.Upc;
            _isObsolete = connector.IsObsolete;
            // Select is deferred, so CertificationItem objects are built anew each time
            // Certifications is enumerated and reflect the CodeReports sequence at that moment,
            // not at construction.
            _certifications = connector.CodeReports.Select(c => new CertificationItem(c));
        }

        public Guid ConnectorId => _connectorId;
        public string Name => _name;
        public string Description => _description;
        public string Upc => _upc;
        public bool IsObsolete => _isObsolete;
        public IEnumerable<CertificationItem> Certifications => _certifications;
    }
}
