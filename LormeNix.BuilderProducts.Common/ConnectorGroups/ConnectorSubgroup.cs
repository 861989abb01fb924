// Generated Class

namespace LormeNix.BuilderProducts.Common.ConnectorGroups
{
    using System.ComponentModel.DataAnnotations;
    /// <summary>
    /// Specifies the subgroup within the specified group.
    /// </summary>
    public enum ConnectorSubgroup : byte
    {
        /// <summary>
        /// Default value.
        /// </summary>
        None = 0,

        /// <summary>
        /// Angles
        /// </summary>
        [Display(Name = "Angles")]
        AnglesAndStrapsAngles = 1,

        /// <summary>
        /// Clips
        /// </summary>
        [Display(Name = "Clips")]
        AnglesAndStrapsClips = 2,

        /// <summary>
        /// Header Hangers
        /// </summary>
        [Display(Name = "Header Hangers")]
        AnglesAndStrapsHeaderHangers = 3,

        /// <summary>
        /// Knee Braces
        /// </summary>
        [Display(Name = "Knee Braces")]
        AnglesAndStrapsKneeBraces = 4,

        /// <summary>
        /// Lateral Joist Connectors
        /// </summary>
        [Display(Name = "Lateral Joist Connectors")]
        AnglesAndStrapsLateralJoistConnectors = 5,

        /// <summary>
        /// Ornamental Connectors
        /// </summary>
        [Display(Name = "Ornamental Connectors")]
        AnglesAndStrapsOrnamentalConnectors = 6,

        /// <summary>
        /// Straps
        /// </summary>
        [Display(Name = "Straps")]
        AnglesAndStrapsStraps = 7,

        /// <summary>
        /// Stud Plate Ties
        /// </summary>
        [Display(Name = "Stud Plate Ties")]
        AnglesAndStrapsStudPlateTies = 8,

        /// <summary>
        /// Column Bases
        /// </summary>
        [Display(Name = "Column Bases")]
        CapsAndBasesColumnBases = 14,

        /// <summary>
        /// Column Caps
        /// </summary>
        [Display(Name = "Column Caps")]
        CapsAndBasesColumnCaps = 15,

        /// <summary>
        /// Post Anchors
        /// </summary>
        [Display(Name = "Post Anchors")]
        CapsAndBasesPostAnchors = 16,

        /// <summary>
        /// Post Bases
        /// </summary>
        [Display(Name = "Post Bases")]
        CapsAndBasesPostBases = 17,

        /// <summary>
        /// Post Caps
        /// </summary>
        [Display(Name = "Post Caps")]
        CapsAndBasesPostCaps = 18,

        /// <summary>
        /// Angles
        /// </summary>
        [Display(Name = "Angles")]
        ColdFormedSteelAngles = 24,

        /// <summary>
        /// Concrete Screw Anchors
        /// </summary>
        [Display(Name = "Concrete Screw Anchors")]
        ColdFormedSteelConcreteScrewAnchors = 25,

        /// <summary>
        /// Girder Tiedowns
        /// </summary>
        [Display(Name = "Girder Tiedowns")]
        ColdFormedSteelGirderTiedowns = 26,

        /// <summary>
        /// Hangers
        /// </summary>
        [Display(Name = "Hangers")]
        ColdFormedSteelHangers = 27,

        /// <summary>
        /// Holdowns
        /// </summary>
        [Display(Name = "Holdowns")]
        ColdFormedSteelHoldowns = 28,

        /// <summary>
        /// Hurricane Ties
        /// </summary>
        [Display(Name = "Hurricane Ties")]
        ColdFormedSteelHurricaneTies = 29,

        /// <summary>
        /// Straps
        /// </summary>
        [Display(Name = "Straps")]
        ColdFormedSteelStraps = 30,

        /// <summary>
        /// Stud Plate Ties
        /// </summary>
        [Display(Name = "Stud Plate Ties")]
        ColdFormedSteelStudPlateTies = 31,

        /// <summary>
        /// Anchor Bolts
        /// </summary>
        [Display(Name = "Anchor Bolts")]
        ConcreteAndMasonryAnchorBolts = 37,

        /// <summary>
        /// Anchor Rod Chairs
        /// </summary>
        [Display(Name = "Anchor Rod Chairs")]
        ConcreteAndMasonryAnchorRodChairs = 38,

        /// <summary>
        /// Anchoring Epoxy
        /// </summary>
        [Display(Name = "Anchoring Epoxy")]
        ConcreteAndMasonryAnchoringEpoxy = 39,

        /// <summary>
        /// Beam Seats
        /// </summary>
        [Display(Name = "Beam Seats")]
        ConcreteAndMasonryBeamSeats = 40,

        /// <summary>
        /// Bearing Plates
        /// </summary>
        [Display(Name = "Bearing Plates")]
        ConcreteAndMasonryBearingPlates = 41,

        /// <summary>
        /// Concrete Form Ties & Wedge
        /// </summary>
        [Display(Name = "Concrete Form Ties & Wedge")]
        ConcreteAndMasonryConcreteFormTiesAndWedge = 42,

        /// <summary>
        /// Coupler Nuts
        /// </summary>
        [Display(Name = "Coupler Nuts")]
        ConcreteAndMasonryCouplerNuts = 43,

        /// <summary>
        /// Foundation Anchors
        /// </summary>
        [Display(Name = "Foundation Anchors")]
        ConcreteAndMasonryFoundationAnchors = 44,

        /// <summary>
        /// Hangers
        /// </summary>
        [Display(Name = "Hangers")]
        ConcreteAndMasonryHangers = 45,

        /// <summary>
        /// Hex Nuts
        /// </summary>
        [Display(Name = "Hex Nuts")]
        ConcreteAndMasonryHexNuts = 46,

        /// <summary>
        /// Mechanical Anchors
        /// </summary>
        [Display(Name = "Mechanical Anchors")]
        ConcreteAndMasonryMechanicalAnchors = 47,

        /// <summary>
        /// Retro Plates
        /// </summary>
        [Display(Name = "Retro Plates")]
        ConcreteAndMasonryRetroPlates = 48,

        /// <summary>
        /// Threaded Rods
        /// </summary>
        [Display(Name = "Threaded Rods")]
        ConcreteAndMasonryThreadedRods = 49,

        /// <summary>
        /// Washers
        /// </summary>
        [Display(Name = "Washers")]
        ConcreteAndMasonryWashers = 50,

        /// <summary>
        /// Angles
        /// </summary>
        [Display(Name = "Angles")]
        DeckAndFencesAngles = 56,

        /// <summary>
        /// Deck Connectors
        /// </summary>
        [Display(Name = "Deck Connectors")]
        DeckAndFencesDeckConnectors = 57,

        /// <summary>
        /// Fence Hardware
        /// </summary>
        [Display(Name = "Fence Hardware")]
        DeckAndFencesFenceHardware = 58,

        /// <summary>
        /// Stair Angles
        /// </summary>
        [Display(Name = "Stair Angles")]
        DeckAndFencesStairAngles = 59,

        /// <summary>
        /// Adjustable Connectors
        /// </summary>
        [Display(Name = "Adjustable Connectors")]
        EwpHangerAdjustableConnectors = 65,

        /// <summary>
        /// Face Mount Hangers
        /// </summary>
        [Display(Name = "Face Mount Hangers")]
        EwpHangerFaceMountHangers = 66,

        /// <summary>
        /// Top Mount Hangers
        /// </summary>
        [Display(Name = "Top Mount Hangers")]
        EwpHangerTopMountHangers = 67,

        /// <summary>
        /// Slope/Skew Hangers
        /// </summary>
        [Display(Name = "Slope/Skew Hangers")]
        EwpHangerSlopeSkewHangers = 68,

        /// <summary>
        /// Bolts
        /// </summary>
        [Display(Name = "Bolts")]
        FastenerBolts = 74,

        /// <summary>
        /// Nails
        /// </summary>
        [Display(Name = "Nails")]
        FastenerNails = 75,

        /// <summary>
        /// Screws
        /// </summary>
        [Display(Name = "Screws")]
        FastenerScrews = 76,

        /// <summary>
        /// Top Mount Fire Wall Hangers
        /// </summary>
        [Display(Name = "Top Mount Fire Wall Hangers")]
        FireWallHangerTopMountHangers = 82,

        /// <summary>
        /// Face Mount Fire Wall Hangers
        /// </summary>
        [Display(Name = "Face Mount Fire Wall Hangers")]
        FireWallHangerFaceMountHangers = 83,

        /// <summary>
        /// Bridging
        /// </summary>
        [Display(Name = "Bridging")]
        GeneralHardwareBridging = 89,

        /// <summary>
        /// Corner Tie
        /// </summary>
        [Display(Name = "Corner Tie")]
        GeneralHardwareCornerTie = 90,

        /// <summary>
        /// D.I.Y. Products
        /// </summary>
        [Display(Name = "D.I.Y. Products")]
        GeneralHardwareDiyProducts = 91,

        /// <summary>
        /// Drywall Clip
        /// </summary>
        [Display(Name = "Drywall Clip")]
        GeneralHardwareDrywallClip = 92,

        /// <summary>
        /// Insulation Supports
        /// </summary>
        [Display(Name = "Insulation Supports")]
        GeneralHardwareInsulationSupports = 93,

        /// <summary>
        /// Mending Plates
        /// </summary>
        [Display(Name = "Mending Plates")]
        GeneralHardwareMendingPlates = 94,

        /// <summary>
        /// Nail Plates
        /// </summary>
        [Display(Name = "Nail Plates")]
        GeneralHardwareNailPlates = 95,

        /// <summary>
        /// Plywood Clips
        /// </summary>
        [Display(Name = "Plywood Clips")]
        GeneralHardwarePlywoodClips = 96,

        /// <summary>
        /// Protection Plates
        /// </summary>
        [Display(Name = "Protection Plates")]
        GeneralHardwareProtectionPlates = 97,

        /// <summary>
        /// Shelf Brackets
        /// </summary>
        [Display(Name = "Shelf Brackets")]
        GeneralHardwareShelfBrackets = 98,

        /// <summary>
        /// Straps
        /// </summary>
        [Display(Name = "Straps")]
        GeneralHardwareStraps = 99,

        /// <summary>
        /// Stud Shoes
        /// </summary>
        [Display(Name = "Stud Shoes")]
        GeneralHardwareStudShoes = 100,

        /// <summary>
        /// Wall Bracing
        /// </summary>
        [Display(Name = "Wall Bracing")]
        GeneralHardwareWallBracing = 101,

        /// <summary>
        /// Wall Ties
        /// </summary>
        [Display(Name = "Wall Ties")]
        GeneralHardwareWallTies = 102,

        /// <summary>
        /// Face Mount Hangers
        /// </summary>
        [Display(Name = "Face Mount Hangers")]
        GlulamBeamConnectorFaceMountHangers = 108,

        /// <summary>
        /// Hinge Connectors
        /// </summary>
        [Display(Name = "Hinge Connectors")]
        GlulamBeamConnectorHingeConnectors = 109,

        /// <summary>
        /// Seismic Straps
        /// </summary>
        [Display(Name = "Seismic Straps")]
        GlulamBeamConnectorSeismicStraps = 110,

        /// <summary>
        /// Top Mount Hangers
        /// </summary>
        [Display(Name = "Top Mount Hangers")]
        GlulamBeamConnectorTopMountHangers = 111,

        /// <summary>
        /// Face Mount Hangers
        /// </summary>
        [Display(Name = "Face Mount Hangers")]
        HangerFaceMountHangers = 117,

        /// <summary>
        /// Masonry Hangers
        /// </summary>
        [Display(Name = "Masonry Hangers")]
        HangerMasonryHangers = 118,

        /// <summary>
        /// Panel & Purlin Hangers
        /// </summary>
        [Display(Name = "Panel & Purlin Hangers")]
        HangerPanelAndPurlinHangers = 119,

        /// <summary>
        /// Slope/Skew Hangers
        /// </summary>
        [Display(Name = "Slope/Skew Hangers")]
        HangerSlopeSkewHangers = 120,

        /// <summary>
        /// Strap Hangers
        /// </summary>
        [Display(Name = "Strap Hangers")]
        HangerStrapHangers = 121,

        /// <summary>
        /// Top Mount Hangers
        /// </summary>
        [Display(Name = "Top Mount Hangers")]
        HangerTopMountHangers = 122,

        /// <summary>
        /// Wall Ties
        /// </summary>
        [Display(Name = "Wall Ties")]
        HangerWallTies = 123,

        /// <summary>
        /// Foundation Straps
        /// </summary>
        [Display(Name = "Foundation Straps")]
        HoldownFoundationStraps = 129,

        /// <summary>
        /// Holdowns
        /// </summary>
        [Display(Name = "Holdowns")]
        HoldownHoldowns = 130,

        /// <summary>
        /// Purlin Anchors
        /// </summary>
        [Display(Name = "Purlin Anchors")]
        HoldownPurlinAnchors = 131,

        /// <summary>
        /// Tension Ties
        /// </summary>
        [Display(Name = "Tension Ties")]
        HoldownTensionTies = 132,

        /// <summary>
        /// Hardy Frame CFS Moment Frames
        /// </summary>
        [Display(Name = "Hardy Frame CFS Moment Frames")]
        LateralSystemsHardyFrameCfsMomentFrames = 138,

        /// <summary>
        /// Hardy Frame Moment Frames
        /// </summary>
        [Display(Name = "Hardy Frame Moment Frames")]
        LateralSystemsHardyFrameMomentFrames = 139,

        /// <summary>
        /// Hardy Frame Shear Walls
        /// </summary>
        [Display(Name = "Hardy Frame Shear Walls")]
        LateralSystemsHardyFrameShearWalls = 140,

        /// <summary>
        /// Z4 Tie-Down Systems
        /// </summary>
        [Display(Name = "Z4 Tie-Down Systems")]
        LateralSystemsZ4TieDownSystems = 141,

        /// <summary>
        /// Foundation Anchor
        /// </summary>
        [Display(Name = "Foundation Anchor")]
        ManufacturedHousingFoundationAnchor = 147,

        /// <summary>
        /// Hangers
        /// </summary>
        [Display(Name = "Hangers")]
        ManufacturedHousingHangers = 148,

        /// <summary>
        /// Nails
        /// </summary>
        [Display(Name = "Nails")]
        ManufacturedHousingNails = 149,

        /// <summary>
        /// Nail Plates
        /// </summary>
        [Display(Name = "Nail Plates")]
        ManufacturedHousingNailPlates = 150,

        /// <summary>
        /// Plate Tie
        /// </summary>
        [Display(Name = "Plate Tie")]
        ManufacturedHousingPlateTie = 151,

        /// <summary>
        /// Post Anchors
        /// </summary>
        [Display(Name = "Post Anchors")]
        ManufacturedHousingPostAnchors = 152,

        /// <summary>
        /// Protection Plates
        /// </summary>
        [Display(Name = "Protection Plates")]
        ManufacturedHousingProtectionPlates = 153,

        /// <summary>
        /// Rafter Ties
        /// </summary>
        [Display(Name = "Rafter Ties")]
        ManufacturedHousingRafterTies = 154,

        /// <summary>
        /// Stud Plate Ties
        /// </summary>
        [Display(Name = "Stud Plate Ties")]
        ManufacturedHousingStudPlateTies = 155,

        /// <summary>
        /// Blocking Supports
        /// </summary>
        [Display(Name = "Blocking Supports")]
        PlatedTrussBlockingSupports = 161,

        /// <summary>
        /// Drag Strut Connectors
        /// </summary>
        [Display(Name = "Drag Strut Connectors")]
        PlatedTrussDragStrutConnectors = 162,

        /// <summary>
        /// Face Mount Hangers
        /// </summary>
        [Display(Name = "Face Mount Hangers")]
        PlatedTrussFaceMountHangers = 163,

        /// <summary>
        /// Field Splice Kits
        /// </summary>
        [Display(Name = "Field Splice Kits")]
        PlatedTrussFieldSpliceKits = 164,

        /// <summary>
        /// Girder Hangers
        /// </summary>
        [Display(Name = "Girder Hangers")]
        PlatedTrussGirderHangers = 165,

        /// <summary>
        /// Hip/Jack Connectors
        /// </summary>
        [Display(Name = "Hip/Jack Connectors")]
        PlatedTrussHipJackConnectors = 166,

        /// <summary>
        /// Hoist Plates
        /// </summary>
        [Display(Name = "Hoist Plates")]
        PlatedTrussHoistPlates = 167,

        /// <summary>
        /// Skewed Nail Plate
        /// </summary>
        [Display(Name = "Skewed Nail Plate")]
        PlatedTrussSkewedNailPlate = 168,

        /// <summary>
        /// Spacers/Braces
        /// </summary>
        [Display(Name = "Spacers/Braces")]
        PlatedTrussSpacersBraces = 169,

        /// <summary>
        /// Strap Hangers
        /// </summary>
        [Display(Name = "Strap Hangers")]
        PlatedTrussStrapHangers = 170,

        /// <summary>
        /// Supplementary Bearing Plates
        /// </summary>
        [Display(Name = "Supplementary Bearing Plates")]
        PlatedTrussSupplementaryBearingPlates = 171,

        /// <summary>
        /// Truss Clips
        /// </summary>
        [Display(Name = "Truss Clips")]
        PlatedTrussTrussClips = 172,

        /// <summary>
        /// Face Mount Hanger
        /// </summary>
        [Display(Name = "Face Mount Hanger")]
        SpecialtyOptionsFaceMountHanger = 178,

        /// <summary>
        /// Open Top Flange Hanger
        /// </summary>
        [Display(Name = "Open Top Flange Hanger")]
        SpecialtyOptionsOpenTopFlangeHanger = 179,

        /// <summary>
        /// Solid Top Flange Hanger
        /// </summary>
        [Display(Name = "Solid Top Flange Hanger")]
        SpecialtyOptionsSolidTopFlangeHanger = 180,

        /// <summary>
        /// Welded Top Flange Hanger
        /// </summary>
        [Display(Name = "Welded Top Flange Hanger")]
        SpecialtyOptionsWeldedTopFlangeHanger = 181,

        /// <summary>
        /// Angles
        /// </summary>
        [Display(Name = "Angles")]
        TrussAndRafterAngles = 187,

        /// <summary>
        /// Girder Tiedowns
        /// </summary>
        [Display(Name = "Girder Tiedowns")]
        TrussAndRafterGirderTiedowns = 188,

        /// <summary>
        /// Hurricane Ties
        /// </summary>
        [Display(Name = "Hurricane Ties")]
        TrussAndRafterHurricaneTies = 189,

        /// <summary>
        /// Moisture Barrier Plates
        /// </summary>
        [Display(Name = "Moisture Barrier Plates")]
        TrussAndRafterMoistureBarrierPlates = 190,

        /// <summary>
        /// Strap Connector
        /// </summary>
        [Display(Name = "Strap Connector")]
        TrussAndRafterStrapConnector = 191,

        /// <summary>
        /// Truss Anchors
        /// </summary>
        [Display(Name = "Truss Anchors")]
        TrussAndRafterTrussAnchors = 192,

        /// <summary>
        /// Truss Structural Wood Screw
        /// </summary>
        [Display(Name = "Truss Structural Wood Screw")]
        TrussAndRafterTrussStructuralWoodScrew = 193,
    }
}
