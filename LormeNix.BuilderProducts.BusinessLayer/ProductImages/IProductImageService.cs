/*
 * Contract returning image records: product images and drawings selected by a request, plus group
 * and designer-helper images that take no argument.
 */
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductImages
{
	public interface IProductImageService
	{
        IEnumerable<ProductImageDTO> GetProductImages(ProductImageRequestDTO productImageRequest);

        IEnumerable<ProductDrawingDTO> GetProductDrawings(ProductDrawingRequestDTO productDrawingRequest);

        IEnumerable<GroupImageDTO> GetGroupImages();

		IEnumerable<DesignerHelperImageDTO> GetDesignHelperImages();
	}
}
