/*
 * Names the materials a load bears on, one byte each with a Display name; no member uses 5, 6 or
 * 11, so values can't serve as a dense index.
 */
namespace LormeNix.BuilderProducts.Common.LoadProperties
{
    using System.ComponentModel.DataAnnotations;

    public enum LoadMaterial : byte
    {
        [Display(Name = nameof(None))]
        None = 0,
        [Display(Name = nameof(CFS))]
        CFS = 1,
        [Display(Name = nameof(CMU))]
        CMU = 2,
        /// <summary>
        /// Concrete displays as "Uncracked Concrete", the counterpart of Cracked_Concrete at 17.
        /// </summary>
        [Display(Name = "Uncracked Concrete")]
        Concrete = 3,
        [Display(Name = nameof(DF))]
        DF = 4,
        /// <summary>
        /// Paired materials join with an underscore in the member name and a slash in the display
        /// text.
        /// </summary>
        [Display(Name = "DF/SP")]
        DF_SP = 7,
        [Display(Name = nameof(HF))]
        HF = 8,
        [Display(Name = nameof(LVL))]
        LVL = 9,
        [Display(Name = nameof(PSL))]
        PSL = 10,
        [Display(Name = nameof(SP))]
        SP = 12,
        [Display(Name = nameof(SPF))]
        SPF = 13,
        [Display(Name = "SPF/HF")]
        SPF_HF = 14,
        [Display(Name = nameof(SPt))]
        SPt = 15,
        [Display(Name = nameof(Masonry))]
        Masonry = 16,
        [Display(Name = "Cracked Concrete")]
        Cracked_Concrete = 17,
    }
}
