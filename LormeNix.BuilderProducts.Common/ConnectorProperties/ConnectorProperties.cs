// Generated Class

namespace LormeNix.BuilderProducts.Common.ConnectorProperties
{
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// An enumeration of connection member type.  As the positive value is used to check for higher order members, Supporting must have a lower value than Supported.
    /// </summary>
    public enum ConnectionMemberType : byte
    {
        /// <summary>
        /// Supporting member
        /// </summary>
        Supporting = 0,

        /// <summary>
        /// Supported member
        /// </summary>
        Supported = 1,
    }

    /// <summary>
    /// An enumeration of connection type.
    /// </summary>
    public enum ConnectionType : byte
    {
        /// <summary>
        /// Butt connection.
        /// </summary>
        Butt = 0,

        /// <summary>
        /// Cross connection.
        /// </summary>
        Cross = 1,
    }

    /// <summary>
    /// An enumeration of flange configuration. These only apply to top flange I-Joist hangers.
    /// </summary>
    public enum FlangeConfiguration : byte
    {
        /// <summary>
        /// Flush top (no notch required)
        /// </summary>
        None = 0,

        /// <summary>
        /// Inverted (flanges reveresed)
        /// </summary>
        Inverted = 1,

        /// <summary>
        /// Dapped (notched for flange)
        /// </summary>
        Dapped = 2,
    }

    /// <summary>
    /// Top flange hanger types (LUS, HUS, THAS...)
    /// </summary>
    public enum FlangeType : byte
    {
        /// <summary>
        /// Undefined Flange Type
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Face Mounted Hanger
        /// </summary>
        Face = 1,

        /// <summary>
        /// Top Flange Hanger
        /// </summary>
        Top = 2,

        /// <summary>
        /// Saddle Hanger
        /// </summary>
        Saddle = 3,

        /// <summary>
        /// Under Saddle Hanger
        /// </summary>
        UnderSaddle = 4,

        /// <summary>
        /// Hinge Hanger
        /// </summary>
        Hinge = 5,

        /// <summary>
        /// Strap Hanger
        /// </summary>
        Strap = 6,

        /// <summary>
        /// Top Continuous Hanger
        /// </summary>
        TopContinuous = 7,
    }

    /// <summary>
    /// Skew options offered by LormeNix Connectors
    /// </summary>
    public enum SkewOption : byte
    {
        /// <summary>
        /// No skew options.
        /// </summary>
        None = 0,

        /// <summary>
        /// Left skew.
        /// </summary>
        Left = 1,

        /// <summary>
        /// Right skew.
        /// </summary>
        Right = 2,

        /// <summary>
        /// Adjustable skew.
        /// </summary>
        Adjustable = 3,
    }

    /// <summary>
    /// An enumeration of types of supported members.
    /// </summary>
    [Flags]
    public enum SupportedMemberAllowedTypes : short
    {
        /// <summary>
        /// No supported types
        /// </summary>
        [Display(Name = "None")]
        None = 0,

        /// <summary>
        /// Beam / Joist / Rafter
        /// </summary>
        [Display(Name = "Beam/Joist/Rafter")]
        BeamJoistRafter = 1,

        /// <summary>
        /// I-Joist
        /// </summary>
        [Display(Name = "I-Joist")]
        IJoist = 2,

        /// <summary>
        /// Truss (2x)
        /// </summary>
        [Display(Name = "Truss (2x)")]
        Truss = 4,

        /// <summary>
        /// Floor Truss (4x)
        /// </summary>
        [Display(Name = "Floor Truss (4x)")]
        FloorTruss = 8,

        /// <summary>
        /// Glulam
        /// </summary>
        [Display(Name = "Glulam")]
        Glulam = 16,

        /// <summary>
        /// Infill
        /// </summary>
        [Display(Name = "Infill")]
        Infill = 32,

        /// <summary>
        /// Stringer
        /// </summary>
        [Display(Name = "Stringer")]
        Stringer = 64,
    }

    /// <summary>
    /// An enumeration of types of supporting members.
    /// </summary>
    [Flags]
    public enum SupportingMemberAllowedTypes : short
    {
        /// <summary>
        /// No supporting types
        /// </summary>
        [Display(Name = "None")]
        None = 0,

        /// <summary>
        /// Beam / Joist / Rafter
        /// </summary>
        [Display(Name = "Beam/Joist/Rafter")]
        BeamJoistRafter = 1,

        /// <summary>
        /// I-Joist
        /// </summary>
        [Display(Name = "I-Joist")]
        IJoist = 2,

        /// <summary>
        /// Truss (2x)
        /// </summary>
        [Display(Name = "Truss (2x)")]
        Truss = 4,

        /// <summary>
        /// Floor Truss (4x)
        /// </summary>
        [Display(Name = "Floor Truss (4x)")]
        FloorTruss = 8,

        /// <summary>
        /// Nailer
        /// </summary>
        [Display(Name = "Nailer")]
        Nailer = 16,

        /// <summary>
        /// Glulam
        /// </summary>
        [Display(Name = "Glulam")]
        Glulam = 32,

        /// <summary>
        /// Wall
        /// </summary>
        [Display(Name = "Wall")]
        Wall = 64,

        /// <summary>
        /// Post
        /// </summary>
        [Display(Name = "Post")]
        Post = 128,

        /// <summary>
        /// Rim Joist
        /// </summary>
        [Display(Name = "Rim Joist")]
        RimJoist = 256,
    }
}
