/*
 * Contract returning product details for a single product details request.
 */
namespace LormeNix.BuilderProducts.BusinessLayer.ProductDetails
{
    public interface IProductDetailsService
    {
        ProductDetailsDTO GetProductDetails(ProductDetailsRequestDTO productDetailsRequest);
    }
}
