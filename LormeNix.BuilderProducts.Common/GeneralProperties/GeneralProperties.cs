// Generated Class

namespace LormeNix.BuilderProducts.Common.GeneralProperties
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// An enumeration of the report certification groups (previously certificate group).
    /// </summary>
    public enum CertificationGroup : byte
    {
        /// <summary>
        /// IAPMO.
        /// </summary>
        [Display(Order = 1)]
        IAPMO = 0,

        /// <summary>
        /// ICC.
        /// </summary>
        [Display(Order = 0)]
        ICC = 1,

        /// <summary>
        /// FL.
        /// </summary>
        [Display(Order = 2)]
        FL = 2,

        /// <summary>
        /// DADE.
        /// </summary>
        [Display(Order = 4)]
        DADE = 3,

        /// <summary>
        /// LA.
        /// </summary>
        [Display(Order = 3)]
        LA = 4,

        /// <summary>
        /// System.
        /// </summary>
        [Display(Order = 5)]
        System = 5,
    }

    /// <summary>
    /// An enumeration of the applications for consider lists of connectors / hardware to hide.
    /// </summary>
    public enum ConsiderListApplication : short
    {
        /// <summary>
        /// Wall post
        /// </summary>
        WallPost = 0,
    }

    /// <summary>
    /// An enumeration of design regions.
    /// </summary>
    public enum DesignRegion : int
    {
        /// <summary>
        /// US
        /// </summary>
        [Display(Name = "US")]
        US = 0,

        /// <summary>
        /// CA
        /// </summary>
        [Display(Name = "CA")]
        Canada = 1,
    }
}
