namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Wall strip brace type
    /// </summary>
    public enum WallBracingType : byte
    {
        /// <summary>
        /// No brace
        /// </summary>
        None,               //!< no wall strip brace
        /// <summary>
        /// Roll
        /// </summary>
        Roll                //!< wall strip brace is a roll
    }
}
