namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Holdown types
    /// </summary>
    public enum HoldownType : byte
    {
        /// <summary>
        /// No type is set
        /// </summary>
        None,                           //!< No is set.
        /// <summary>
        /// Purling anchor
        /// </summary>
        PurlinAnchor,                   //!< Purling anchore.
        /// <summary>
        /// Foundation Strap
        /// </summary>
        FoundationStrap,                //!< Foundation Strap.
        /// <summary>
        /// ColdFormedSteel Hold down
        /// </summary>
        ColdFormedSteelHoldown,         //!< ColdFormedSteel Holdown.
        /// <summary>
        /// Tension Tie
        /// </summary>
        TensionTie,                     //!< Tension Tie.
        /// <summary>
        /// Predeflected holdown
        /// </summary>
        PredeflectedHoldown,            //!< Predeflected holdown
        /// <summary>
        /// Holdown
        /// </summary>
        Holdown,                        //!< Holdown.
        /// <summary>
        /// Concrete angle
        /// </summary>
        ConcreteAngle                 //!< Concrete angle.

    }
}
