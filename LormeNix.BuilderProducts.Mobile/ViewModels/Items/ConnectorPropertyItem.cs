/*
 * Holds one connector property as a name and value string pair for display; construction throws on
 * a null source, and the copied values never change afterwards.
 */
namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
    using System;
    using LormeNix.BuilderProducts.BusinessLayer.ProductDetails;

    public sealed class ConnectorPropertyItem
    {
        private readonly string _name;
        private readonly string _value;

        public ConnectorPropertyItem(ConnectorPropertyDTO connectorPropertyDTO)
        {
            if (connectorPropertyDTO == null)
            {
                throw new ArgumentNullException(nameof(connectorPropertyDTO));
            }

            _name = connectorPropertyDTO.Name;
            _value = connectorPropertyDTO.Value;
        }

        public string Name => _name;
        public string Value => _value;
    }
}
