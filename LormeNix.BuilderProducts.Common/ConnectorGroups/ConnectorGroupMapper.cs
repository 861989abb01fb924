/*
 * Relates each connector group to the subgroups it offers and turns group and subgroup values into
 * display names. The subgroup table is a literal static initializer. The static constructor fills
 * the two name tables once, by enumerating every defined value of each enum and asking a
 * DisplayStringResolver for its name. All three tables are static, so every instance reads the
 * same data, and the public methods are plain dictionary lookups. A value missing from a table,
 * such as a number cast to the enum that names no member, makes the lookup throw
 * KeyNotFoundException.
 */
using System;
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.Common.ConnectorGroups
{
    /// <summary>
    /// Holds no instance state. An instance is only a handle onto the static tables, so creating
    /// several costs nothing extra.
    /// </summary>
    public sealed class ConnectorGroupMapper
    {
        /// <summary>
        /// Both name tables start empty and are filled only by the static constructor, with one key
        /// per value returned by Enum.GetValues.
        /// </summary>
        private static readonly Dictionary<ConnectorGroup, string> _connectorGroupToDisplayNameMap = new Dictionary<ConnectorGroup, string>();
        private static readonly Dictionary<ConnectorSubgroup, string> _connectorSubgroupToDisplayNameMap = new Dictionary<ConnectorSubgroup, string>();

        /// <summary>
        /// Has an entry for every ConnectorGroup member, and every list starts with
        /// ConnectorSubgroup.None; None, Unknown and InspectionClips offer only None. A group added
        /// to the enum without an entry here still gets a display name but makes
        /// GetConnectorSubgroups throw. Static field initializers run before the static constructor
        /// body, so this table is ready before any name is resolved.
        /// </summary>
        private static readonly Dictionary<ConnectorGroup, List<ConnectorSubgroup>> _connectorGroupToConnectorSubgroupMap = new Dictionary<ConnectorGroup, List<ConnectorSubgroup>>
        {
            { ConnectorGroup.None, new List<ConnectorSubgroup> { ConnectorSubgroup.None } },
            { ConnectorGroup.Fastener, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.FastenerBolts, ConnectorSubgroup.FastenerNails, ConnectorSubgroup.FastenerScrews } },
            { ConnectorGroup.ConcreteAndMasonry, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.ConcreteAndMasonryAnchorBolts, ConnectorSubgroup.ConcreteAndMasonryAnchorRodChairs, ConnectorSubgroup.ConcreteAndMasonryAnchoringEpoxy, ConnectorSubgroup.ConcreteAndMasonryBeamSeats, ConnectorSubgroup.ConcreteAndMasonryBearingPlates, ConnectorSubgroup.ConcreteAndMasonryConcreteFormTiesAndWedge, ConnectorSubgroup.ConcreteAndMasonryCouplerNuts, ConnectorSubgroup.ConcreteAndMasonryFoundationAnchors, ConnectorSubgroup.ConcreteAndMasonryHangers, ConnectorSubgroup.ConcreteAndMasonryHexNuts, ConnectorSubgroup.ConcreteAndMasonryMechanicalAnchors, ConnectorSubgroup.ConcreteAndMasonryRetroPlates, ConnectorSubgroup.ConcreteAndMasonryThreadedRods, ConnectorSubgroup.ConcreteAndMasonryWashers } },
            { ConnectorGroup.Holdowns, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.HoldownFoundationStraps, ConnectorSubgroup.HoldownHoldowns, ConnectorSubgroup.HoldownPurlinAnchors, ConnectorSubgroup.HoldownTensionTies } },
            { ConnectorGroup.CapsAndBases, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.CapsAndBasesColumnBases, ConnectorSubgroup.CapsAndBasesColumnCaps, ConnectorSubgroup.CapsAndBasesPostAnchors, ConnectorSubgroup.CapsAndBasesPostBases, ConnectorSubgroup.CapsAndBasesPostCaps } },
            { ConnectorGroup.AnglesAndStraps, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.AnglesAndStrapsAngles, ConnectorSubgroup.AnglesAndStrapsClips, ConnectorSubgroup.AnglesAndStrapsHeaderHangers, ConnectorSubgroup.AnglesAndStrapsKneeBraces, ConnectorSubgroup.AnglesAndStrapsLateralJoistConnectors, ConnectorSubgroup.AnglesAndStrapsOrnamentalConnectors, ConnectorSubgroup.AnglesAndStrapsStraps, ConnectorSubgroup.AnglesAndStrapsStudPlateTies } },
            { ConnectorGroup.Hangers, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.HangerFaceMountHangers, ConnectorSubgroup.HangerMasonryHangers, ConnectorSubgroup.HangerPanelAndPurlinHangers, ConnectorSubgroup.HangerSlopeSkewHangers, ConnectorSubgroup.HangerStrapHangers, ConnectorSubgroup.HangerTopMountHangers, ConnectorSubgroup.HangerWallTies } },
            { ConnectorGroup.FireWallHangers, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.FireWallHangerTopMountHangers, ConnectorSubgroup.FireWallHangerFaceMountHangers } },
            { ConnectorGroup.EwpHangers, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.EwpHangerAdjustableConnectors, ConnectorSubgroup.EwpHangerFaceMountHangers, ConnectorSubgroup.EwpHangerTopMountHangers, ConnectorSubgroup.EwpHangerSlopeSkewHangers } },
            { ConnectorGroup.GlulamBeamConnectors, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.GlulamBeamConnectorFaceMountHangers, ConnectorSubgroup.GlulamBeamConnectorHingeConnectors, ConnectorSubgroup.GlulamBeamConnectorSeismicStraps, ConnectorSubgroup.GlulamBeamConnectorTopMountHangers } },
            { ConnectorGroup.TrussAndRafter, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.TrussAndRafterAngles, ConnectorSubgroup.TrussAndRafterGirderTiedowns, ConnectorSubgroup.TrussAndRafterHurricaneTies, ConnectorSubgroup.TrussAndRafterMoistureBarrierPlates, ConnectorSubgroup.TrussAndRafterStrapConnector, ConnectorSubgroup.TrussAndRafterTrussAnchors, ConnectorSubgroup.TrussAndRafterTrussStructuralWoodScrew } },
            { ConnectorGroup.PlatedTruss, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.PlatedTrussBlockingSupports, ConnectorSubgroup.PlatedTrussDragStrutConnectors, ConnectorSubgroup.PlatedTrussFaceMountHangers, ConnectorSubgroup.PlatedTrussFieldSpliceKits, ConnectorSubgroup.PlatedTrussGirderHangers, ConnectorSubgroup.PlatedTrussHipJackConnectors, ConnectorSubgroup.PlatedTrussHoistPlates, ConnectorSubgroup.PlatedTrussSkewedNailPlate, ConnectorSubgroup.PlatedTrussSpacersBraces, ConnectorSubgroup.PlatedTrussStrapHangers, ConnectorSubgroup.PlatedTrussSupplementaryBearingPlates, ConnectorSubgroup.PlatedTrussTrussClips } },
            { ConnectorGroup.DeckAndFences, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.DeckAndFencesAngles, ConnectorSubgroup.DeckAndFencesDeckConnectors, ConnectorSubgroup.DeckAndFencesFenceHardware, ConnectorSubgroup.DeckAndFencesStairAngles } },
            { ConnectorGroup.GeneralHardware, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.GeneralHardwareBridging, ConnectorSubgroup.GeneralHardwareCornerTie, ConnectorSubgroup.GeneralHardwareDiyProducts, ConnectorSubgroup.GeneralHardwareDrywallClip, ConnectorSubgroup.GeneralHardwareInsulationSupports, ConnectorSubgroup.GeneralHardwareMendingPlates, ConnectorSubgroup.GeneralHardwareNailPlates, ConnectorSubgroup.GeneralHardwarePlywoodClips, ConnectorSubgroup.GeneralHardwareProtectionPlates, ConnectorSubgroup.GeneralHardwareShelfBrackets, ConnectorSubgroup.GeneralHardwareStraps, ConnectorSubgroup.GeneralHardwareStudShoes, ConnectorSubgroup.GeneralHardwareWallBracing, ConnectorSubgroup.GeneralHardwareWallTies } },
            { ConnectorGroup.SpecialtyOptions, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.SpecialtyOptionsFaceMountHanger, ConnectorSubgroup.SpecialtyOptionsOpenTopFlangeHanger, ConnectorSubgroup.SpecialtyOptionsSolidTopFlangeHanger, ConnectorSubgroup.SpecialtyOptionsWeldedTopFlangeHanger } },
            { ConnectorGroup.ColdFormedSteel, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.ColdFormedSteelAngles, ConnectorSubgroup.ColdFormedSteelConcreteScrewAnchors, ConnectorSubgroup.ColdFormedSteelGirderTiedowns, ConnectorSubgroup.ColdFormedSteelHangers, ConnectorSubgroup.ColdFormedSteelHoldowns, ConnectorSubgroup.ColdFormedSteelHurricaneTies, ConnectorSubgroup.ColdFormedSteelStraps, ConnectorSubgroup.ColdFormedSteelStudPlateTies } },
            { ConnectorGroup.ManufacturedHousing, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.ManufacturedHousingFoundationAnchor, ConnectorSubgroup.ManufacturedHousingHangers, ConnectorSubgroup.ManufacturedHousingNails, ConnectorSubgroup.ManufacturedHousingNailPlates, ConnectorSubgroup.ManufacturedHousingPlateTie, ConnectorSubgroup.ManufacturedHousingPostAnchors, ConnectorSubgroup.ManufacturedHousingProtectionPlates, ConnectorSubgroup.ManufacturedHousingRafterTies, ConnectorSubgroup.ManufacturedHousingStudPlateTies } },
            { ConnectorGroup.LateralSystems, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.LateralSystemsHardyFrameCfsMomentFrames, ConnectorSubgroup.LateralSystemsHardyFrameMomentFrames, ConnectorSubgroup.LateralSystemsHardyFrameShearWalls, ConnectorSubgroup.LateralSystemsZ4TieDownSystems } },
            { ConnectorGroup.Unknown, new List<ConnectorSubgroup> { ConnectorSubgroup.None } },
            { ConnectorGroup.InspectionClips, new List<ConnectorSubgroup> { ConnectorSubgroup.None } }
        };

        /// <summary>
        /// The runtime runs this once, before the first instance is created or any static member is
        /// used. If it throws, for instance because the resolver fails on some value, the type
        /// raises TypeInitializationException on that use and every later one.
        /// </summary>
        static ConnectorGroupMapper()
        {
            // One resolver serves both loops. Its results are cached in the tables, so no lookup
            // method calls it again.
            DisplayStringResolver displayStringResolver = new DisplayStringResolver();

            // Enum.GetValues yields one entry per member name. Two names sharing a numeric value
            // would make Add throw ArgumentException on the duplicate key and fail type
            // initialization.
            foreach (ConnectorGroup connectorGroup in Enum.GetValues(typeof(ConnectorGroup)))
            {
                _connectorGroupToDisplayNameMap.Add(connectorGroup, displayStringResolver.GetEnumDisplayName(connectorGroup));
            }

            foreach (ConnectorSubgroup connectorSubgroup in Enum.GetValues(typeof(ConnectorSubgroup)))
            {
                _connectorSubgroupToDisplayNameMap.Add(connectorSubgroup, displayStringResolver.GetEnumDisplayName(connectorSubgroup));
            }
        }

        /// <summary>
        /// Hands back the stored list itself, not a copy, in the order written above; for Holdowns
        /// that is None, HoldownFoundationStraps, HoldownHoldowns, HoldownPurlinAnchors,
        /// HoldownTensionTies. Every caller shares that instance, so it should be treated as
        /// read-only.
        /// </summary>
        public IEnumerable<ConnectorSubgroup> GetConnectorSubgroups(ConnectorGroup connectorGroup)
        {
            // The dictionary indexer throws rather than returning null when a group has no entry.
            return _connectorGroupToConnectorSubgroupMap[connectorGroup];
        }

        /// <summary>
        /// Returns the name resolved at type initialization. A value outside the enum's defined
        /// members, such as (ConnectorGroup)200, has no key and throws KeyNotFoundException.
        /// </summary>
        public string GetConnectorGroupDisplayName(ConnectorGroup connectorGroup)
        {
            return _connectorGroupToDisplayNameMap[connectorGroup];
        }

        /// <summary>
        /// Same lookup as for groups, against the subgroup name table built from every defined
        /// ConnectorSubgroup value.
        /// </summary>
        public string GetConnectorSubgroupDisplayName(ConnectorSubgroup connectorSubgroup)
        {
            return _connectorSubgroupToDisplayNameMap[connectorSubgroup];
        }
    }
}
