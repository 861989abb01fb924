namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// General hardware types
    /// </summary>
    public enum GeneralHardwareType : byte
    {
        /// <summary>
        /// No type selected
        /// </summary>
        None = 0,           //!< no type selected
        /// <summary>
        /// Bolt down
        /// </summary>
        BoltDown = 1,       //!< Bolt down
        /// <summary>
        /// Bracket
        /// </summary>
        Bracket = 2,        //!< Bracket
        /// <summary>
        /// Bridging
        /// </summary>
        Bridging = 3,       //!< Bridging
        /// <summary>
        /// Clip
        /// </summary>
        Clip = 4,           //!< Clip
        /// <summary>
        /// Closet Rod
        /// </summary>
        ClosetRod = 5,      //!< Closet Rod
        /// <summary>
        /// Corner Tie
        /// </summary>
        CornerTie = 6,      //!< Corner Tie
        /// <summary>
        /// Deck Clip
        /// </summary>
        DeckClip = 7,       //!< Deck Clip
        /// <summary>
        /// Deck Post Tie
        /// </summary>
        DeckPostTie = 8,    //!< Deck Post Tie
        /// <summary>
        /// Deck Joist Tie
        /// </summary>
        DeckJoistTie = 9,   //!< Deck Joist Tie
        /// <summary>
        /// DryWall Clip
        /// </summary>
        DryWallClip = 10,    //!< DryWall Clip
        /// <summary>
        /// Fence Bracket
        /// </summary>
        FenceBracket = 11,    //!< Fence Bracket
        /// <summary>
        /// Framing Clip
        /// </summary>
        FramingClip = 12,    //!< Framing Clip
        /// <summary>
        /// Hoist Plate
        /// </summary>
        HoistPlate = 13,    //!< Hoist Plate
        /// <summary>
        /// Insulation Support
        /// </summary>
        InsulationSupport = 14,    //!< Insulation Support
        /// <summary>
        /// Mending Plate
        /// </summary>
        MendingPlate = 15,  //!< Mending Plate
        /// <summary>
        /// Nail Plate
        /// </summary>
        NailPlate = 16,     //!< Nail Plate
        /// <summary>
        /// Pipe Rail Tie
        /// </summary>
        PipeRailTie = 17,   //!< Pipe Rail Tie
        /// <summary>
        /// Plastic Post Cap
        /// </summary>
        PlasticPostCap = 18,    //!< Plastic Post Cap
        /// <summary>
        /// Plywood Clip
        /// </summary>
        PlywoodClip = 19,   //!< Plywood Clip
        /// <summary>
        /// Protection Plate
        /// </summary>
        ProtectionPlate = 20,  //!< Protection Plate
        /// <summary>
        /// Shelf Bracket
        /// </summary>
        ShelfBracket = 21,      //!< Shelf Bracket
        /// <summary>
        /// Speed Mender
        /// </summary>
        SpeedMender = 22,      //!< Speed Mender
        /// <summary>
        /// Speed Post
        /// </summary>
        SpeedPost = 23,         //!< Speed Post
        /// <summary>
        /// Stair Angle
        /// </summary>
        StairAngle = 24,        //!< Stair Angle
        /// <summary>
        /// Step Flashing
        /// </summary>
        StepFlashing = 25,      //!< Step Flashing
        /// <summary>
        /// StudShoe
        /// </summary>
        StudShoe = 26,          //!< StudShoe
        /// <summary>
        /// TopPlate
        /// </summary>
        TopPlate = 27,          //!< TopPlate
        /// <summary>
        /// U Clip
        /// </summary>
        UClip = 28,             //!< U Clip
        /// <summary>
        /// Deck TieBack
        /// </summary>
        DeckTieBack = 29,       //!< Deck TieBack
        /// <summary>
        /// Driver Bits
        /// </summary>
        DriverBits = 30,       //!< Driver Bits
    }
}
