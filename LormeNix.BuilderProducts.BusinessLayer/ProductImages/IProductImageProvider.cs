/*
 * Contract mapping image or file names to Uris, with product images returned as small, medium and
 * big variants.
 */
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductImages
{
	public interface IProductImageProvider
	{
		(Uri small, Uri medium, Uri big) GetProductImageUris(string imageName);

        Uri GetProductDrawingUri(string filename);

        Uri GetGroupImageUri(string imageName);

        Uri GetDesignerHelperImageUri(string imageName);

	}
}
