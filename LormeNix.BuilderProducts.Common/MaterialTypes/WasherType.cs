namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Enumerates washer types.
    /// </summary>
    public enum WasherType : byte
    {
        /// <summary>
        /// No shape
        /// </summary>
        None = 0,                       //!< No shape
        /// <summary>
        /// Round
        /// </summary>
        Round = 1,                      //!< Round
        /// <summary>
        /// Square
        /// </summary>
        Square = 2,                     //!< Square
    }
}
