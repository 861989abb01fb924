using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.Common.TieDownSystem
{
    /// <summary>
    /// Represents who specified the TDS components to be used.
    /// </summary>
    public enum ComponentDesigner : int
    {
        /// <summary>
        /// Components are specified by Our_Company.
        /// </summary>
        [Display(Name = "Designed By Zone4")]
        DesignedByZone4 = 0,
        /// <summary>
        /// Components are specified by the engineer.
        /// </summary>
        [Display(Name = "Per Plan")]
        PerPlan = 1
    }
}
