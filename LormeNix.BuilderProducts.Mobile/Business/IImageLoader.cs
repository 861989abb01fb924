/*
 * Declares retrieval of embedded image bytes for a given connector group.
 */
using LormeNix.BuilderProducts.Common.ConnectorGroups;

namespace LormeNix.BuilderProducts.Mobile.Business
{
    public interface IImageLoader
    {
        byte[] GetEmbeddedImage(ConnectorGroup connectorGroup);
    }
}
