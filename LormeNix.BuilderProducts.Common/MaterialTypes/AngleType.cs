using LormeNix.BuilderProducts.Common.Attributes;

namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Enumerates angle types.
    /// </summary>
    public enum AngleType : byte
    {
        /// <summary>
        /// No type is set
        /// </summary>
        [FieldGuid("E76ADEF6-F05C-4207-8B32-F8E84DFE2AC0")]
        None = 0,
        /// <summary>
        /// Framing angle
        /// </summary>
        [FieldGuid("D50A3075-0EE2-4589-B301-A238CB721D2B")]
        FramingAngle = 1,
        /// <summary>
        /// Angle
        /// </summary>
        [FieldGuid("3608C592-DCD9-476A-8524-B3B04D1EC987")]
        Angle = 2,
        /// <summary>
        /// Architectural
        /// </summary>
        [FieldGuid("83D1F23B-9E55-4AD4-A92B-4D5558E3A93D")]
        Architectural = 3,
        /// <summary>
        /// Roof boundary clip
        /// </summary>
        [FieldGuid("2D0310ED-6048-4A5D-B35B-3FCB217C394F")]
        RoofBoundaryClip = 4,
    }
}
