/*
 * Lists the connector product groups as byte-backed values numbered implicitly from zero. Display
 * attributes carry readable names for the members whose identifiers differ from their labels.
 */
using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.Common.ConnectorGroups
{
    public enum ConnectorGroup : byte
    {
        /// <summary>
        /// None is 0, the default value of any uninitialized ConnectorGroup.
        /// </summary>
        None,
        Fastener,

        [Display(Name = "Concrete & Masonry")]
        ConcreteAndMasonry,
        Holdowns,

        [Display(Name = "Caps & Bases")]
        CapsAndBases,

        [Display(Name = "Angles & Straps")]
        AnglesAndStraps,
        Hangers,

        [Display(Name = "Fire Wall Hangers")]
        FireWallHangers,

        [Display(Name = "EWP Hangers")]
        EwpHangers,

        [Display(Name = "Glulam Beam Connectors")]
        GlulamBeamConnectors,

        [Display(Name = "Truss & Rafter")]
        TrussAndRafter,

        [Display(Name = "Plated Truss")]
        PlatedTruss,

        [Display(Name = "Deck & Fences")]
        DeckAndFences,

        [Display(Name = "General Hardware")]
        GeneralHardware,

        [Display(Name = "Specialty Options")]
        SpecialtyOptions,

        [Display(Name = "Cold-Formed Steel")]
        ColdFormedSteel,

        [Display(Name = "Manufactured Housing")]
        ManufacturedHousing,

        [Display(Name = "Lateral Systems")]
        LateralSystems,

        /// <summary>
        /// Unknown and InspectionClips come after LateralSystems. Because values are implicit,
        /// inserting a member anywhere above renumbers every later value, so new members are safest
        /// appended.
        /// </summary>
        Unknown,

        InspectionClips
    }
}
