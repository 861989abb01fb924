using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.Common.TieDownSystem
{
    /// <summary>
    /// Represents Association Type for a part allocated to a Level 
    /// of the tie down system. This can be to the load, or to the rod just below
    /// the level
    /// </summary>
    public enum PartLevelAssociation:int
    {
        /// <summary>
        /// Part is associated with the rod just below the level
        /// </summary>
        [Display(Name = "Rod Level")]
        RodLevel = 0,
        /// <summary>
        /// Part is associated with the level load 
        /// </summary>
        [Display(Name = "Project Level")]
        ProjectLevel = 1
    }
}
