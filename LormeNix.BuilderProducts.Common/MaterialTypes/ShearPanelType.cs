namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Enumerates shear panel types.
    /// </summary>
    public enum ShearPanelType : byte
    {
        /// <summary>
        /// None
        /// </summary>
        None,                           //!< none
        /// <summary>
        /// Brace frame
        /// </summary>
        BraceFrame,                     //!< brace frame
        /// <summary>
        /// Panel
        /// </summary>
        Panel,                          //!< panel
        /// <summary>
        /// Panel portal
        /// </summary>
        PanelPortal,                    //!< panel portal
        /// <summary>
        /// Balloon frame
        /// </summary>
        BallonPanel,                    //!< baloon frame
        /// <summary>
        /// Cold framed steel panel 
        /// </summary>
        ColdFormedSteelPanel,           //!< cold framed steel panel
        /// <summary>
        /// Cold framed steel balloon frame
        /// </summary>
        ColdFormedSteelBallonPanel      //!< cold framed steel balloon frame     
    }
}
