namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Enumerates the cap and post types/>.
    /// </summary>
    public enum CapAndPostType : byte
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,                                    //!< None
        /// <summary>
        /// Adjustable post assembly
        /// </summary>
        AdjustablePostAssembly = 1,                  //!< Adjustable post assembly
        /// <summary>
        /// Top plate
        /// </summary>
        TopPlate = 2,                                //!< Top plate
        /// <summary>
        /// Column cap
        /// </summary>
        ColumnCap = 3,                               //!< Column cap
        /// <summary>
        /// Pin
        /// </summary>
        Pin = 4,                                     //!< Pin
        /// <summary>
        /// Screw and Nut
        /// </summary>
        ScrewAndNut = 5                              //!< Screw and Nut
    }
}
