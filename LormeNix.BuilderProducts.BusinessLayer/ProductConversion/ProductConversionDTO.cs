/*
 * Immutable match between a product and a reference product. Both ids and the obsolete flag are
 * nullable, so any of them may be absent; all values are stored as given.
 */
using System;

namespace LormeNix.BuilderProducts.BusinessLayer.ProductConversion
{
  public sealed class ProductConversionDTO
  {
    public ProductConversionDTO(string name, string referenceName, Guid? id, Guid? referenceId, bool? isObsolete)
    {
      Name = name;
      ReferenceName = referenceName;
      Id = id;
      ReferenceId = referenceId;
      IsObsolete = isObsolete;
    }
    public string Name { get; }
    public string ReferenceName { get; }
    public Guid? Id { get; }
    public Guid? ReferenceId { get; }
    public bool? IsObsolete { get; }
  }
}
