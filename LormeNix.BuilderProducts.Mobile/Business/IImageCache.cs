/*
 * Declares a lookup of image bytes by URL, with a caching flag that defaults to true.
 */
namespace LormeNix.BuilderProducts.Mobile.Business
{
    public interface IImageCache
    {
        byte[] GetImageData(string url, bool cacheData = true);
    }
}
