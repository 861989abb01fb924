namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Enumerates classifications of structural materials.
    /// </summary>
    public enum MaterialClassType : byte
    {
        /// <summary>
        /// Dimensional lumber
        /// </summary>
        DimensionalLumber = 0,                  //!< Dimensional lumber
        /// <summary>
        /// General hardware
        /// </summary>  
        GeneralHardware = 2,                    //!< General hardware
        /// <summary>
        /// Wall tie
        /// </summary>
        WallTie = 3,                            //!< Wall tie
        /// <summary>
        /// Hanger
        /// </summary>
        Hanger = 4,                             //!< Hanger
        /// <summary>
        /// Fastener
        /// </summary>
        Fastener = 6,                           //!< Fastener
        /// <summary>
        /// Plate washer
        /// </summary>
        PlateWasher = 7,                        //!< Plate washer
        /// <summary>
        /// Rectangular EWP
        /// </summary>
        RectangularEwp = 9,                     //!< Rectangular EWP
        /// <summary>
        /// I-shaped EWP
        /// </summary>
        IShapeEwp = 10,                         //!< I-shaped EWP
        /// <summary>
        /// Shear panel
        /// </summary>
        ShearPanel = 11,                        //!< Shear panel
        /// <summary>
        /// Wall strip brace
        /// </summary>
        WallBracing = 12,                       //!< Wall strip brace
        /// <summary>
        /// Angle
        /// </summary>
        Angle = 25,                             //!< Angle
        /// <summary>
        /// Strap
        /// </summary>
        Strap = 26,                             //!< Strap
        /// <summary>
        /// Cap and base
        /// </summary>
        CapAndBase = 28,                        //!< Cap and base
        /// <summary>
        /// Concrete and masonry
        /// </summary>
        ConcreteAndMasonry = 29,                //!< Concrete and masonry
        /// <summary>
        /// Holdown
        /// </summary>
        Holdown = 30,                           //!< Holdown
        /// <summary>
        /// Truss and rafter tiedown
        /// </summary>
        TrussAndRafterTiedown = 31,              //!< Truss and rafter tiedown
        /// <summary>
        /// Adjustable steel column products
        /// </summary>
        CapAndPost = 32,                        //!< Adjustable steel column products.
        /// <summary>
        /// Rigid Frames
        /// </summary>
        MomentFrame = 47,                       //!< Rigid Frames.
        /// <summary>
        /// Threaded rods
        /// </summary>
        ThreadedRod = 48,                        //!< Threaded rods
        /// <summary>
        /// Cinch nuts
        /// </summary>
        CinchNut = 49,                          //!< Cinch nuts
        /// <summary>
        /// Nuts
        /// </summary>
        Nut = 50,                                //!< Nuts
        /// <summary>
        /// Rod couplers
        /// </summary>
        RodCoupler = 51,                         //!< Rod couplers
        /// <summary>
        /// Washers
        /// </summary>
        Washer = 52,                             //!< Washers
        /// <summary>
        /// Null material
        /// </summary>
        NullMaterial = 255                       //!< Null material
    }
}
