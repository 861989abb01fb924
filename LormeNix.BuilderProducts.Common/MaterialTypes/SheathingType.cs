namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Enumerates sheathing types.
    /// </summary>
    public enum SheathingType : byte
    {
        /// <summary>
        /// No type
        /// </summary>
        None,                   //!< no type
        /// <summary>
        /// Plywood
        /// </summary>
        Plywood,                //!< plywood
        /// <summary>
        /// Oriented Strand Board
        /// </summary>
        OSB,                    //!< Oriented Strand Board
        /// <summary>
        /// Douglas Fir Plywood
        /// </summary>
        DFP,                    //!< Douglas Fir Plywood
        /// <summary>
        /// Cold Formed Steel Plywood
        /// </summary>
        CSP                     //!< Cold Formed Steel Plywood
    }
}
