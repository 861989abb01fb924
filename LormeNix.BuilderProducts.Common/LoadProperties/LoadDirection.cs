/*
 * Names load directions in one byte: six signed-axis directions, then force kinds, each with a
 * Display name for presentation.
 */
namespace LormeNix.BuilderProducts.Common.LoadProperties
{
    using System.ComponentModel.DataAnnotations;

    public enum LoadDirection : byte
    {
        [Display(Name = "Uplift")]
        Up_PosZ = 0,
        [Display(Name = "Down")]
        Down_NegZ = 1,
        [Display(Name = "Right")]
        Right_PosX = 2,
        [Display(Name = "Left")]
        Left_NegX = 3,
        [Display(Name = "Toward")]
        Toward_PosY = 4,
        [Display(Name = "Away")]
        Away_NegY = 5,
        [Display(Name = "Compression")]
        Compression = 6,
        [Display(Name = "Tension")]
        Tension = 7,
        [Display(Name = "Shear")]
        Shear = 8,
        [Display(Name = "Withdrawal")]
        Withdrawl = 9,

        /// <summary>
        /// Undefined takes 255, the byte maximum, apart from the 0–9 run of defined directions.
        /// </summary>
        Undefined = 255
    }
}
