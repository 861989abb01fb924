using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.Common.TieDownSystem
{
    /// <summary>
    /// Represents different Start Conditions for a tie down system
    /// </summary>
    public enum StartCondition:int
    {
        /// <summary>
        /// Tie down system continues from Rod Level 1 to the Foundation
        /// </summary>
        [Display(Name = "Concrete")]
        ContinueToFoundation = 0,
        /// <summary>
        /// Tie down system Ties to a Wood Beam on the First Level
        /// </summary>
        [Display(Name = "Wood Beam")]
        TiesToWoodBeam = 1,
        /// <summary>
        /// Tie down system Ties to a Steel Beam on the First Level
        /// </summary>
        [Display(Name = "Steel Beam")]
        TiesToSteelBeam = 2
    }
}
