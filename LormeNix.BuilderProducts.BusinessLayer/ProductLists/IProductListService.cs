/*
 * Contract for fetching the combined details of a product list and generating content for sharing
 * a list.
 */
namespace LormeNix.BuilderProducts.BusinessLayer.ProductLists
{
    public interface IProductListService
    {
        ProductListDTO GetProductListDetails(ProductListRequestDTO productListRequest);

        ShareListContentDTO GetShareListContent(ShareListContentRequestDTO shareListContentRequest);
    }
}
