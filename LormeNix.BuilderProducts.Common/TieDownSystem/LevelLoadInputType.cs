namespace LormeNix.BuilderProducts.Common.TieDownSystem
{
    /// <summary>
    /// Represents how loads are entered for the levels of a tie down system.
    /// </summary>
    public enum LevelLoadInputType : int
    {
        /// <summary>
        /// Loads are entered as cumulative loads
        /// </summary>
        CumulativeLoads = 0,
        /// <summary>
        /// Loads are entered per level
        /// </summary>
        LevelLoads = 1
    }
}
