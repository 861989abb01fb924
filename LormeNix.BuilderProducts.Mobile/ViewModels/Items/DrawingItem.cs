/*
 * Holds a read-only snapshot of one product drawing: its product id, drawing type, description, a
 * thumbnail and separate links to AutoCAD, universal CAD and PDF files. The constructor copies
 * every value from the DTO, and the properties only have getters.
 */
using System;
using LormeNix.BuilderProducts.BusinessLayer.ProductImages;
using LormeNix.BuilderProducts.Common.GeneralProperties;

namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
  public sealed class DrawingItem
  {
    readonly Guid _productId;
    readonly DrawingType _drawingType;

    readonly string _description;
    readonly Uri _autoCadUri;
    readonly Uri _universalCadUri;
    readonly Uri _pdfUri;

    readonly byte[] _thumbnailData;

    public DrawingItem(ProductDrawingDTO drawingDTO, byte[] thumbnailData)
    {
      if (drawingDTO == null)
      {
        throw new ArgumentNullException(nameof(drawingDTO));
      }

      // Unlike ConversionSearchResultItem, a drawing must have a thumbnail, so null is rejected
      // here. The three URIs are copied without any checks.
      if (thumbnailData == null)
      {
        throw new ArgumentNullException(nameof(thumbnailData));
      }

      _productId = drawingDTO.ProductId;
      _drawingType = drawingDTO.DrawingType;
      _description = drawingDTO.Description;
      _autoCadUri = drawingDTO.AutoCadUri;
      _universalCadUri = drawingDTO.UniversalCadUri;
      _pdfUri = drawingDTO.PdfUri;

      _thumbnailData = thumbnailData;
    }

    public Guid ProductId => _productId;

    public DrawingType DrawingType => _drawingType;

    public string Description => _description;

    public Uri AutoCadUri => _autoCadUri;
    public Uri UniversalCadUri => _universalCadUri;
    public Uri PdfUri => _pdfUri;

    public byte[] ThumbnailData => _thumbnailData;
  }
}
