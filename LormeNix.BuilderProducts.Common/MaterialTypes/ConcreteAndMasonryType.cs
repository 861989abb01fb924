using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    /// <summary>
    /// Concrete/Masonry types
    /// </summary>
    public enum ConcreteAndMasonryType : byte
    {
        /// <summary>
        /// No type is set
        /// </summary>
        None = 0,                   //!< No is set.
        /// <summary>
        /// Mechanical anchor
        /// </summary>
        [Display(Name = "Mechanical Anchors")]
        MechanicalAnchor = 1,       //!< Mechanical anchor.
        /// <summary>
        /// Anchor bolts
        /// </summary>
        [Display(Name = "Anchor Bolts")]
        AnchorBolts = 2,            //!< Anchor bolts.
        /// <summary>
        /// Foundation anchor
        /// </summary>
        [Display(Name = "Foundation Anchor")]
        FoundationAnchor = 6,         //!< Foundation anchor
        /// <summary>
        /// Concrete Form Tie
        /// </summary>
        [Display(Name = "Concrete Form Tie")]
        ConcreteFormTie = 7,          //!< Concrete Form Tie
        /// <summary>
        /// Laminated Beam Seats
        /// </summary>
        [Display(Name = "Laminated Beam Seats")]
        LaminatedBeamSeats = 9,       //!< Laminated Beam Seats
        /// <summary>
        /// Retro Plate
        /// </summary>
        [Display(Name = "Retro Plate")]
        RetroPlate = 10,              //!< Retro Plate
        /// <summary>
        /// Wedge
        /// </summary>
        [Display(Name = "Wedge")]
        Wedge = 11,                   //!< Wedge
        /// <summary>
        /// Threaded Rod
        /// </summary>
        [Display(Name = "Threaded Rod")]
        ThreadRod = 12,               //!< Threaded Rod
        /// <summary>
        /// Bearing Plate
        /// </summary>
        [Display(Name = "Bearing Plate")]
        BearingPlate = 15,              //!< Bearing Plate
        /// <summary>
        /// Concrete Reinforcing Rod
        /// </summary>
        [Display(Name = "Concrete Reinforcing Rod")]
        ConcreteReinforcingRod = 16,    //!< Concrete Reinforcing Rod
        /// <summary>
        /// Rod Chair
        /// </summary>
        [Display(Name = "Rod Chair")]
        RodChair = 18,                  //!< Rod Chair
        /// <summary>
        /// Round Nail Stake
        /// </summary>
        [Display(Name = "Round Nail Stake")]
        RoundNailStake = 19,            //!< Round Nail Stake
        /// <summary>
        /// Safety Cap
        /// </summary>
        [Display(Name = "Safety Cap")]
        SafetyCap= 20,                  //!< Safety Cap
        /// <summary>
        /// Steel Angle Lintel
        /// </summary>
        [Display(Name = "Steel Angle Lintel")]
        SteelAngleLintel = 21,          //!< Steel Angle Lintel
        /// <summary>
        /// Tie Wire
        /// </summary>
        [Display(Name = "Tie Wire")]
        TieWire = 22,                   //!< Tie Wire
        /// <summary>
        /// Wire Mesh
        /// </summary>
        [Display(Name = "Wire Mesh")]
        WireMesh = 24,                  //!< Wire Mesh
    }
}
