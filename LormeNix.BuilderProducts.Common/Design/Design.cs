// Generated Class

namespace LormeNix.BuilderProducts.Common.Design
{
    using System.ComponentModel.DataAnnotations;
    /// <summary>
    /// Location designations for connectors / hardware.
    /// </summary>
    public enum ConnectionLocation : byte
    {
        /// <summary>
        /// No location.
        /// </summary>
        None = 0,

        /// <summary>
        /// Beam
        /// </summary>
        Beam = 1,

        /// <summary>
        /// Bottom of the beam.
        /// </summary>
        [Display(Name = "Beam Bottom")]
        BeamBottom = 2,

        /// <summary>
        /// Face of the beam.
        /// </summary>
        [Display(Name = "Beam Face")]
        BeamFace = 3,

        /// <summary>
        /// End of the bend.
        /// </summary>
        [Display(Name = "Bend End")]
        BendEnd = 4,

        /// <summary>
        /// Blocking
        /// </summary>
        Blocking = 5,

        /// <summary>
        /// Channel
        /// </summary>
        Channel = 6,

        /// <summary>
        /// CMU
        /// </summary>
        CMU = 7,

        /// <summary>
        /// Concrete
        /// </summary>
        Concrete = 8,

        /// <summary>
        /// Deck
        /// </summary>
        Deck = 9,

        /// <summary>
        /// Foundation
        /// </summary>
        Foundation = 10,

        /// <summary>
        /// Framing member
        /// </summary>
        Framing = 11,

        /// <summary>
        /// Hidden framing member
        /// </summary>
        [Display(Name = "Framing Member")]
        FramingMember = 12,

        /// <summary>
        /// Header
        /// </summary>
        Header = 13,

        /// <summary>
        /// Bottom of the header.
        /// </summary>
        [Display(Name = "Header Bottom")]
        HeaderBottom = 14,

        /// <summary>
        /// Face of the header.
        /// </summary>
        [Display(Name = "Header Face")]
        HeaderFace = 15,

        /// <summary>
        /// Header or stud
        /// </summary>
        [Display(Name = "Header or Stud")]
        HeaderOrStud = 16,

        /// <summary>
        /// Top of the header.
        /// </summary>
        [Display(Name = "Header Top")]
        HeaderTop = 17,

        /// <summary>
        /// Joist
        /// </summary>
        Joist = 18,

        /// <summary>
        /// Joist or plate
        /// </summary>
        [Display(Name = "Joist or Plate")]
        JoistOrPlate = 19,

        /// <summary>
        /// Ledger
        /// </summary>
        Ledger = 20,

        /// <summary>
        /// None or prongs
        /// </summary>
        [Display(Name = "None or Prongs")]
        NoneOrProngs = 21,

        /// <summary>
        /// Pipe
        /// </summary>
        Pipe = 22,

        /// <summary>
        /// Plate
        /// </summary>
        Plate = 23,

        /// <summary>
        /// Sides of the plate.
        /// </summary>
        [Display(Name = "Plate Sides")]
        PlateSides = 24,

        /// <summary>
        /// Top of the plate.
        /// </summary>
        [Display(Name = "Plate Top")]
        PlateTop = 25,

        /// <summary>
        /// Post
        /// </summary>
        Post = 26,

        /// <summary>
        /// Post or stud
        /// </summary>
        [Display(Name = "Post or Stud")]
        PostOrStud = 27,

        /// <summary>
        /// Rafter
        /// </summary>
        Rafter = 28,

        /// <summary>
        /// Rail
        /// </summary>
        Rail = 29,

        /// <summary>
        /// Rim board
        /// </summary>
        [Display(Name = "Rim Board")]
        RimBoard = 30,

        /// <summary>
        /// Rim joist
        /// </summary>
        [Display(Name = "Rim Joist")]
        RimJoist = 31,

        /// <summary>
        /// Rod
        /// </summary>
        Rod = 32,

        /// <summary>
        /// Seat plate
        /// </summary>
        [Display(Name = "Seat Plate")]
        SeatPlate = 33,

        /// <summary>
        /// Side flanges
        /// </summary>
        [Display(Name = "Side Flanges")]
        SideFlanges = 34,

        /// <summary>
        /// Sill
        /// </summary>
        Sill = 35,

        /// <summary>
        /// Sides of the sill plate.
        /// </summary>
        [Display(Name = "Sill Plate Side")]
        SillPlateSide = 36,

        /// <summary>
        /// Top of the sill plate.
        /// </summary>
        [Display(Name = "Sill Plate Top")]
        SillPlateTop = 37,

        /// <summary>
        /// Straight end
        /// </summary>
        [Display(Name = "Straight End")]
        StraightEnd = 38,

        /// <summary>
        /// Strap
        /// </summary>
        Strap = 39,

        /// <summary>
        /// Edge of the end of the strap.
        /// </summary>
        [Display(Name = "Strap End Edge")]
        StrapEndEdge = 40,

        /// <summary>
        /// Face of the end of the strap.
        /// </summary>
        [Display(Name = "Strap End Face")]
        StrapEndFace = 41,

        /// <summary>
        /// Stringer
        /// </summary>
        Stringer = 42,

        /// <summary>
        /// Narrow edge of the stringer.
        /// </summary>
        [Display(Name = "Stringer Narrow Edge")]
        StringerNarrowEdge = 43,

        /// <summary>
        /// Wide face of the stringer.
        /// </summary>
        [Display(Name = "Stringer Wide Face")]
        StringerWideFace = 44,

        /// <summary>
        /// Stud
        /// </summary>
        Stud = 45,

        /// <summary>
        /// Supported hip
        /// </summary>
        [Display(Name = "Supported Hip")]
        SupportedHip = 46,

        /// <summary>
        /// Supported member
        /// </summary>
        [Display(Name = "Supported Member")]
        SupportedMember = 47,

        /// <summary>
        /// Supported member per hip
        /// </summary>
        [Display(Name = "Supported Member Per Hip")]
        SupportedMemberPerHip = 48,

        /// <summary>
        /// Supported member per jack
        /// </summary>
        [Display(Name = "Supported Member Per Jack")]
        SupportedMemberPerJack = 49,

        /// <summary>
        /// Supported member per mono truss
        /// </summary>
        [Display(Name = "Supported Member Per Mono Truss")]
        SupportedMemberPerMonoTruss = 50,

        /// <summary>
        /// Supporting member
        /// </summary>
        [Display(Name = "Supporting Member")]
        SupportingMember = 51,

        /// <summary>
        /// Front / back of the supporting member.
        /// </summary>
        [Display(Name = "Supporting Member Face/Back")]
        SupportingMemberFaceBack = 52,

        /// <summary>
        /// Top of the supporting member.
        /// </summary>
        [Display(Name = "Supporting Member Top")]
        SupportingMemberTop = 53,

        /// <summary>
        /// Tension tie
        /// </summary>
        [Display(Name = "Tension Tie")]
        TensionTie = 54,

        /// <summary>
        /// Top plate
        /// </summary>
        [Display(Name = "Top Plate")]
        TopPlate = 55,

        /// <summary>
        /// Track
        /// </summary>
        Track = 56,

        /// <summary>
        /// Truss
        /// </summary>
        Truss = 57,

        /// <summary>
        /// Back of the truss.
        /// </summary>
        [Display(Name = "Truss Back")]
        TrussBack = 58,

        /// <summary>
        /// Bottom of the truss.
        /// </summary>
        [Display(Name = "Truss Bottom")]
        TrussBottom = 59,

        /// <summary>
        /// Face of the truss.
        /// </summary>
        [Display(Name = "Truss Face")]
        TrussFace = 60,

        /// <summary>
        /// Truss or rafter
        /// </summary>
        [Display(Name = "Truss/Rafter")]
        TrussRafter = 61,

        /// <summary>
        /// Top of the truss.
        /// </summary>
        [Display(Name = "Truss Top")]
        TrussTop = 62,

        /// <summary>
        /// Wall
        /// </summary>
        Wall = 63,

        /// <summary>
        /// Wall / foundation
        /// </summary>
        [Display(Name = "Wall or Foundation")]
        WallOrFoundation = 64,
        /// <summary>
        /// Values from here on have no Display attribute, yet ConnectionLocationMapper still gives
        /// each a display name. Each number is fixed explicitly, and the byte base caps values at
        /// 255. Renumbering changes what any stored byte means. Listed for Angles, GeneralHardware
        /// and TrussAndRafterTiedowns.
        /// </summary>
        EdgeMountedWithAnchorBoltsInCompression = 65,
        /// <summary>
        /// Listed for Angles, CapsAndBases, ConcreteAndMasonry and Holdowns.
        /// </summary>
        FlushMounted = 66,
        /// <summary>
        /// Listed for Angles, ConcreteAndMasonry, Fasteners, GeneralHardware, Holdowns and Straps.
        /// It is the only location besides None offered for Fasteners.
        /// </summary>
        AngleMounted = 67,
        /// <summary>
        /// Listed for Angles, GeneralHardware, Straps and TrussAndRafterTiedowns.
        /// </summary>
        FlatMountedInCompression = 68,
        /// <summary>
        /// Listed for Angles and GeneralHardware, as are Horizontal and
        /// IdentifiedInWallBracingSection.
        /// </summary>
        FlatMountedInTension = 69,
        /// <summary>
        /// Listed for Angles, GeneralHardware, Hangers, Holdowns and Straps.
        /// </summary>
        Floor = 70,
        Horizontal = 71,
        /// <summary>
        /// Listed for Angles, CapsAndBases and GeneralHardware.
        /// </summary>
        Vertical = 72,
        IdentifiedInWallBracingSection = 73,
        /// <summary>
        /// Listed for CapsAndBases, CapAndPost, ConcreteAndMasonry and Straps.
        /// </summary>
        Base = 74,
        /// <summary>
        /// FootingMounted, PostingMounted and Threshold are used only by ConcreteAndMasonry.
        /// TopOfMasonry is also listed for GeneralHardware.
        /// </summary>
        FootingMounted = 75,
        PostingMounted = 76,
        TopOfMasonry = 77,
        Threshold = 78,
        /// <summary>
        /// Listed for ConcreteAndMasonry, GeneralHardware, Straps, TrussAndRafterTiedowns and
        /// WallBracing.
        /// </summary>
        WindowOrDoorOpening = 79,
        /// <summary>
        /// ConnectorToConnector, Column, GluedFloor, GluedFloorPanels and GluedWallPanels are used
        /// only by GeneralHardware. Center is also listed for Holdowns.
        /// </summary>
        ConnectorToConnector = 80,
        Center = 81,
        Column = 82,
        /// <summary>
        /// Listed for GeneralHardware, Hangers, Straps, TrussAndRafterTiedowns and WallBracing.
        /// </summary>
        Roof = 83,
        GluedFloor = 84,
        /// <summary>
        /// Bottom is listed for GeneralHardware, Hangers and Holdowns.
        /// </summary>
        Bottom = 85,
        /// <summary>
        /// Saddle, LBracket and VTop are shared by GeneralHardware and Straps. Top is shared by
        /// GeneralHardware and Hangers.
        /// </summary>
        Saddle = 86,
        LBracket = 87,
        VTop = 88,
        Top = 89,
        GluedFloorPanels = 90,
        GluedWallPanels = 91,
        /// <summary>
        /// Listed for GeneralHardware, Straps and TrussAndRafterTiedowns.
        /// </summary>
        GluedRoofPanels = 92,
        /// <summary>
        /// Listed for GeneralHardware, Hangers, Holdowns, Straps and TrussAndRafterTiedowns.
        /// </summary>
        Perpendicular = 93,
        /// <summary>
        /// Values 94 to 105 are used only by Hangers. The exceptions are TrussWebHung and
        /// TrussHeel, which TrussAndRafterTiedowns also lists.
        /// </summary>
        SupportWall = 94,
        CarryingBeam = 95,
        Hanging = 96,
        SupportPanel = 97,
        TrussWebHung = 98,
        SupportRough = 99,
        SupportInset = 100,
        JoistCommon = 101,
        TrussHeel = 102,
        JoistHanging = 103,
        RafterCommon = 104,
        RafterHanging = 105,
        /// <summary>
        /// Used only by Holdowns.
        /// </summary>
        End = 106,
        /// <summary>
        /// EdgeMounted through Hip are used only by Straps. The exception is DoubleTopPlate, which
        /// TrussAndRafterTiedowns also lists.
        /// </summary>
        EdgeMounted = 107,
        FlatMounted = 108,
        Link = 109,
        FreeEnd = 110,
        DoubleTopPlate = 111,
        FixedEnd = 112,
        Ridge = 113,
        Hip = 114,
        /// <summary>
        /// Values 115 to 121 are used only by TrussAndRafterTiedowns.
        /// </summary>
        BottomPlateWCapOrPost = 115,
        TrussChord = 116,
        TrussWCircularEndSplit = 117,
        TrussWCircularEndUnsplit = 118,
        TrussWTCSplitToBearingWall = 119,
        PanelWSolidBlockingMiddle = 120,
        ExposedSingleWebTruss = 121,
    }

    /// <summary>
    /// An enumeration of the common connection member material.
    /// </summary>
    public enum ConnectionMember : byte
    {
        /// <summary>
        /// Undefined member.
        /// </summary>
        None = 0,

        /// <summary>
        /// Solid sawn.
        /// </summary>
        [Display(Name = "Solid Sawn")]
        SolidSawn = 1,

        /// <summary>
        /// Glulam.
        /// </summary>
        Glulam = 2,

        /// <summary>
        /// Engineered wood product.
        /// </summary>
        [Display(Name = "EWP")]
        Ewp = 3,

        /// <summary>
        /// IJoist.
        /// </summary>
        [Display(Name = "I-Joist")]
        IJoist = 4,

        /// <summary>
        /// Floor Truss.
        /// </summary>
        [Display(Name = "Floor Truss")]
        FloorTruss = 5,

        /// <summary>
        /// Ledger.
        /// </summary>
        Ledger = 6,

        /// <summary>
        /// Masonry
        /// </summary>
        Masonry = 7,

        /// <summary>
        /// Grouted CMU
        /// </summary>
        [Display(Name = "Grouted CMU")]
        GroutedCmu = 8,

        /// <summary>
        /// Concrete.
        /// </summary>
        Concrete = 9,

        /// <summary>
        /// Nailer.
        /// </summary>
        Nailer = 10,

        /// <summary>
        /// Roof Truss.
        /// </summary>
        [Display(Name = "Roof Truss")]
        RoofTruss = 11,

        /// <summary>
        /// Wall sheathed flush.
        /// </summary>
        [Display(Name = "Wall Sheathed Flush")]
        WallSheathedFlush = 12,

        /// <summary>
        /// Wall sheathed gap.
        /// </summary>
        [Display(Name = "Wall Sheathed Gap")]
        WallSheathedGap = 13,

        /// <summary>
        /// Wall drywall flush.
        /// </summary>
        [Display(Name = "Wall Drywall Flush")]
        WallDrywallFlush = 14,

        /// <summary>
        /// Wall drywall gap.
        /// </summary>
        [Display(Name = "Wall Drywall Gap")]
        WallDrywallGap = 15,

        /// <summary>
        /// Wood post
        /// </summary>
        [Display(Name = "Wood Post")]
        WoodPost = 16,

        /// <summary>
        /// Wood column
        /// </summary>
        [Display(Name = "Wood Column")]
        WoodColumn = 17,
    }

    /// <summary>
    /// An enumeration of the design philosophy.
    /// </summary>
    public enum DesignPhilosophy : byte
    {
        /// <summary>
        /// Undefined design philosophy.
        /// </summary>
        [Display(Name = "None")]
        None = 0,

        /// <summary>
        /// ASD
        /// </summary>
        [Display(Name = "ASD")]
        ASD = 1,

        /// <summary>
        /// LRFD
        /// </summary>
        [Display(Name = "LRFD")]
        LRFD = 2,
    }

    /// <summary>
    /// An enumeration of applicable seismic design categories.
    /// </summary>
    [System.Flags]
    public enum SeismicDesignCategories : short
    {
        /// <summary>
        /// No category.
        /// </summary>
        None = 0,

        /// <summary>
        /// A.
        /// </summary>
        A = 1,

        /// <summary>
        /// B.
        /// </summary>
        B = 2,

        /// <summary>
        /// C.
        /// </summary>
        C = 4,

        /// <summary>
        /// D.
        /// </summary>
        D = 8,

        /// <summary>
        /// E.
        /// </summary>
        E = 16,

        /// <summary>
        /// F.
        /// </summary>
        F = 32,

        /// <summary>
        /// Hazard Index Less Than 35 (IeFaSa(0.2) &lt; 0.35)
        /// </summary>
        [Display(Name = "IeFaSa(0.2) < 0.35")]
        SeismicHazardIndexLessThan35 = 64,

        /// <summary>
        /// Hazard Index Greater Equal 35 (IeFaSa(0.2) >= 0.35)
        /// </summary>
        [Display(Name = "IeFaSa(0.2) >= 0.35")]
        SeismicHazardIndexGreaterEqual35 = 128,

        /// <summary>
        /// Wind
        /// </summary>
        Wind = 256,
    }
}
