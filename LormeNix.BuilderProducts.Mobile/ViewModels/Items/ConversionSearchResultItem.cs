/*
 * Wraps a product conversion suggestion for display in search results. The name, reference name,
 * id, description, UPC and obsolete flag are copied once at construction, so later changes to the
 * DTO are not seen. The thumbnail is the one mutable part: it may start null and be assigned later
 * through ThumbnailData.
 */
using System;

using LormeNix.BuilderProducts.BusinessLayer.ProductConversion;

namespace LormeNix.BuilderProducts.Mobile.ViewModels.Items
{
  public sealed class ConversionSearchResultItem
  {
    readonly string _name;
    readonly string _referenceName;
    readonly Guid? _productId;

    readonly string _description;
    readonly string _upcEach;
    readonly bool? _isObsolete;

    byte[] _thumbnailData;

    /// <summary>
    /// Throws ArgumentNullException for a null suggestion, but accepts a null thumbnailData.
    /// </summary>
    public ConversionSearchResultItem(ConversionSuggestionDTO conversionSuggestion, byte[] thumbnailData)
    {
      if (conversionSuggestion == null)
      {
        throw new ArgumentNullException(nameof(conversionSuggestion));
      }

      _name = conversionSuggestion.Name;
      _referenceName = conversionSuggestion.ReferenceName;
      _productId = conversionSuggestion.Id;

      _description = conversionSuggestion.Description;
      _upcEach = conversionSuggestion.UpcEach;
      _isObsolete = conversionSuggestion.IsObsolete;
      _thumbnailData = thumbnailData;
    }

    public string Name => _name;
    public string ReferenceName => _referenceName;
    public Guid? ProductId => _productId;

    public string Description => _description;
    public string UpcEach => _upcEach;
    public bool? IsObsolete => _isObsolete;
    public byte[] ThumbnailData
    {
      get => _thumbnailData;
      set => _thumbnailData = value;
    }
  }
}
