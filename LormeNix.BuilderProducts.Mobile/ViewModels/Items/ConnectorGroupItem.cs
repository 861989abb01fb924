/*
 * Pairs a connector group with its image bytes for display; neither argument is checked, so either
 * value may be null.
 */
namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
    using LormeNix.BuilderProducts.Common.ConnectorGroups;

    public sealed class ConnectorGroupItem
    {
        public ConnectorGroupItem(ConnectorGroup group, byte[] imageData)
        {
            _group = group;
            _imageData = imageData;
        }

        public ConnectorGroup Group => _group;
        public byte[] ImageData => _imageData;

        private readonly ConnectorGroup _group;
        private readonly byte[] _imageData;
    }
}
