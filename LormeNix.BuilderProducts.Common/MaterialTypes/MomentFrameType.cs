namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Moment frame types
    /// </summary>
    public enum MomentFrameType : byte
    {
        /// <summary>
        /// No type is set
        /// </summary>
        None,                           //!< None.
        /// <summary>
        /// Standard moment frame
        /// </summary>
        Standard,                       //!< Standard moment frame.
        /// <summary>
        /// Picture frame
        /// </summary>
        Picture,                        //!< Picture frame.      
        /// <summary>
        /// Cold Formed Steel standard moment frame
        /// </summary>
        ColdFormedSteelStandard,        //!< Cold formed steel standard.  
        /// <summary>
        /// Cold Formed Steel picture frame
        /// </summary>
        ColdFormedSteelPicture          //!< Cold formed steel picture.
    }
}
