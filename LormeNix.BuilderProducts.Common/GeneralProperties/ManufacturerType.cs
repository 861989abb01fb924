/*
 * Manufacturers as byte values from None = 0 to NonProprietary = 6, each tagged with a FieldGuid
 * attribute holding a fixed GUID string.
 */
using LormeNix.BuilderProducts.Common.Attributes;

namespace LormeNix.BuilderProducts.Common.GeneralProperties
{
  public enum ManufacturerType : byte
  {
    [FieldGuid("00000000-0000-0000-0000-000000000000")]
    None = 0,

    /// <summary>
    /// Numbering follows declaration order, so reordering members changes their byte values but not
    /// their GUID strings.
    /// </summary>
    [FieldGuid("A9213873-109B-4B6D-845B-5B0107CC4BAE")]
    LormeNix,

    [FieldGuid("1247faa6-6b38-422f-82ac-609f572f4e49")]
    Zone4,

    [FieldGuid("C30FBAC8-BA01-47E1-8624-B960824F9765")]
    HardyFrame,

    [FieldGuid("04DCFC50-2976-4AC6-AD01-9CFF8A1B65D9")]
    LormeNixQualiTFab,

    [FieldGuid("231D4B35-D439-46E1-BE8E-D6457BE37B22")]
    SST,

    [FieldGuid("AB13EBE1-59B0-44D6-86CB-680706853DF4")]
    NonProprietary
  }
}
