namespace LormeNix.BuilderProducts.Common.LoadProperties
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Used to determine how a load is processed in a load collection
    /// with hangers.
    /// </summary>
    public enum LoadValueType : byte
    {
        /// <summary>
        /// At value 0, an unset field reads as Supporting; it and Supported display as Header and
        /// Joist.
        /// </summary>
        [Display(Name = "Header")]
        Supporting = 0,
        [Display(Name = "Joist")]
        Supported = 1,
        [Display(Name = nameof(Test))]
        Test = 2,
        [Display(Name = "Supporting Fasteners")]
        SupportingFasteners = 3,
        [Display(Name = "Supported Fasteners")]
        SupportedFasteners = 4,
    }
}
