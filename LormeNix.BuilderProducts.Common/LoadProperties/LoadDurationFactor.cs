namespace LormeNix.BuilderProducts.Common.LoadProperties
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// The shortest load duration of the combination determines the value of
    /// the repetitive member factor.
    /// Load DF	Short Term	Permanent - Dead
    ///      0	      1.00	1.90
    ///      2	      1.15	1.59
    ///      4	      1.25	1.52
    ///      7	      1.33	1.47
    ///      8	      1.60	0.90
    /// </summary>
    public enum LoadDurationFactor : byte
    {
        /// <summary>
        /// Gets or sets the 0% load duration factor
        /// Duration Factor      (DF) 0
        /// Short Term Load      (1)
        /// Permanent Dead Load  (1.9)
        /// This value is used as a result of the repetitive
        /// member factor being used in the load combination.
        /// </summary>
        [Display(Name = "0")]
        None = 0,

        /// <summary>
        /// Gets or sets the 200% load duration factor.
        /// Duration Factor      (DF) 2
        /// Short Term Load      (1.15)
        /// Permanent Dead Load  (1.59)
        /// </summary>
        [Display(Name = "2500 psi")]
        Fc_2500 = 2,

        /// <summary>
        /// Gets or sets the 400% load duration factor.
        /// Duration Factor      (DF) 4
        /// Short Term Load      (1.25)
        /// Permanent Dead Load  (1.52)
        /// </summary>
        [Display(Name = "4000 psi")]
        Fc_4000 = 4,

        /// <summary>
        /// Gets or sets the 666% load duration factor.
        /// Duration Factor      (DF) 7
        /// Short Term Load      (1.33)
        /// Permanent Dead Load  (1.47)
        /// </summary>
        [Display(Name = "8000 psi")]
        Fc_8000 = 7,

        /// <summary>
        /// Gets or sets the 800% load duration factor.
        /// Duration Factor      (DF) 8
        /// Short Term Load      (1.60)
        /// Permanent Dead Load  (0.9)
        /// </summary>
        [Display(Name = "6000 psi")]
        Fc_6000 = 8,

        /// <summary>
        /// Gets or sets the 90% load duration factor.
        /// Duration Factor      (DF) 90
        /// Short Term Load      (1.33)
        /// </summary>
        [Display(Name = "90%")]
        _090 = 90,

        /// <summary>
        /// Gets or sets the 100% load duration factor.
        /// Duration Factor      (DF) 100
        /// Short Term Load      (1.33)
        /// </summary>
        [Display(Name = "100%")]
        _100 = 100,

        /// <summary>
        /// Gets or sets the 115% load duration factor.
        /// Duration Factor      (DF) 115
        /// Short Term Load      (1.33)
        /// </summary>
        [Display(Name = "115%")]
        _115 = 115,

        /// <summary>
        /// Gets or sets the 125% load duration factor.
        /// Duration Factor      (DF) 172
        /// Short Term Load      (1.72)
        /// </summary>
        [Display(Name = "125%")]
        _125 = 125,

        /// <summary>
        /// Gets or sets the 1600% load duration tormally referred to as the forte load duration factor.
        /// Duration Factor      (DF) 160
        /// Short Term Load      (2.6)
        /// </summary>
        [Display(Name = "160%")]
        _160 = 160,
    }
}
