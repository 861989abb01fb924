using System;
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.Common.ConnectorGroups
{
    public sealed class ConnectorGroupMapper
    {
        private static readonly Dictionary<ConnectorGroup, string> _connectorGroupToDisplayNameMap = new Dictionary<ConnectorGroup, string>();
        private static readonly Dictionary<ConnectorSubgroup, string> _connectorSubgroupToDisplayNameMap = new Dictionary<ConnectorSubgroup, string>();

        private static readonly Dictionary<ConnectorGroup, List<ConnectorSubgroup>> _connectorGroupToConnectorSubgroupMap = new Dictionary<ConnectorGroup, List<ConnectorSubgroup>>
        {
            { ConnectorGroup.None, new List<ConnectorSubgroup> { ConnectorSubgroup.None } },
            { ConnectorGroup.Fastener, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.DecksAndFencesLedgers, ConnectorSubgroup.DecksAndFencesNails, ConnectorSubgroup.DecksAndFencesScrews } },
            { ConnectorGroup.ConcreteAndMasonry, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.APAAACArchitecturalPrecastAssociationAssociationOfAutoclavedConcrete, ConnectorSubgroup.APAAnchorBolt, ConnectorSubgroup.APABarcoStandardBondedStuds, ConnectorSubgroup.APABarcoHammerHeadPower, ConnectorSubgroup.APACeticaConnectorOptionA, ConnectorSubgroup.APACeticaConnectorOptionB, ConnectorSubgroup.APACeticaConnectorOptionC, ConnectorSubgroup.APACeticaConnectorOptionD, ConnectorSubgroup.APACeticaConnectorOptionE, ConnectorSubgroup.APACeticaConnectorOptionF, ConnectorSubgroup.APACeticaConnectorOptionG, ConnectorSubgroup.APACeticaConnectorOptionH, ConnectorSubgroup.APACeticaConnectorOptionI, ConnectorSubgroup.APACeticaConnectorOptionJ } },
            { ConnectorGroup.Holdowns, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.HoldownTitanHDQ, ConnectorSubgroup.HoldownTitanMTA, ConnectorSubgroup.HoldownTitanSTHD, ConnectorSubgroup.HoldownTitanHDU } },
            { ConnectorGroup.CapsAndBases, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.CapsAndBasesSloped, ConnectorSubgroup.CapsAndBasesSloped45, ConnectorSubgroup.CapsAndBasesSloped60, ConnectorSubgroup.CapsAndBasesSlopedPair, ConnectorSubgroup.CapsAndBasesFlat } },
            { ConnectorGroup.AnglesAndStraps, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.Angle, ConnectorSubgroup.AngleStiffener, ConnectorSubgroup.Angle45, ConnectorSubgroup.Angle39, ConnectorSubgroup.StrapA, ConnectorSubgroup.StrapAS, ConnectorSubgroup.StrapMST, ConnectorSubgroup.StrapMSTA } },
            { ConnectorGroup.Hangers, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.HangerLUS, ConnectorSubgroup.HangerBLUS, ConnectorSubgroup.HangerLUS28, ConnectorSubgroup.HangerLU, ConnectorSubgroup.HangerHUS, ConnectorSubgroup.HangerIUS, ConnectorSubgroup.HangerTU } },
            { ConnectorGroup.FireWallHangers, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.HangerFirewallHangerHUS26SelectRafter, ConnectorSubgroup.HangerFirewallHangerHUS28SelectRafter } },
            { ConnectorGroup.EwpHangers, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.HangerEWPHangerLSSU, ConnectorSubgroup.HangerEWPHangerHSU, ConnectorSubgroup.HangerEWPHangerIEHUR, ConnectorSubgroup.HangerEWPHangerIUS } },
            { ConnectorGroup.GlulamBeamConnectors, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.HangerRSTIBeamCradle, ConnectorSubgroup.HangerRSTVBeamCradle, ConnectorSubgroup.HangerRSTZBeamCradle, ConnectorSubgroup.HangerRSTSideBeamCradle } },
            { ConnectorGroup.TrussAndRafter, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.HangerLedger, ConnectorSubgroup.HangerLedger90, ConnectorSubgroup.HangerJsh, ConnectorSubgroup.HangerJsh90, ConnectorSubgroup.Highwall, ConnectorSubgroup.HighwallLT, ConnectorSubgroup.HighwallHT } },
            { ConnectorGroup.PlatedTruss, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.Shroud, ConnectorSubgroup.ShroudVert, ConnectorSubgroup.ShroudHoriz, ConnectorSubgroup.PlatedTrussConnectorOptionA, ConnectorSubgroup.PlatedTrussConnectorOptionB, ConnectorSubgroup.PlatedTrussConnectorOptionC, ConnectorSubgroup.PlatedTrussConnectorOptionD, ConnectorSubgroup.PlatedTrussConnectorOptionE, ConnectorSubgroup.PlatedTrussConnectorOptionF, ConnectorSubgroup.PlatedTrussConnectorOptionG, ConnectorSubgroup.PlatedTrussConnectorOptionH, ConnectorSubgroup.PlatedTrussConnectorOptionI } },
            { ConnectorGroup.DeckAndFences, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.DeckFenceCarriageBolt, ConnectorSubgroup.DeckFenceHexBolts, ConnectorSubgroup.DeckFenceTimberX, ConnectorSubgroup.DeckFenceTimberXT } },
            { ConnectorGroup.GeneralHardware, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.ThreadedRods, ConnectorSubgroup.GeneralHardwareA35, ConnectorSubgroup.GeneralHardwareA34, ConnectorSubgroup.GeneralHardwareA23, ConnectorSubgroup.GeneralHardwareC10, ConnectorSubgroup.GeneralHardwareMA34, ConnectorSubgroup.GeneralHardwareMA23, ConnectorSubgroup.GeneralHardwareMA33, ConnectorSubgroup.GeneralHardwareS2F, ConnectorSubgroup.GeneralHardwareOptionA, ConnectorSubgroup.GeneralHardwareOptionB, ConnectorSubgroup.GeneralHardwareOptionC, ConnectorSubgroup.GeneralHardwareOptionD, ConnectorSubgroup.GeneralHardwareOptionE } },
            { ConnectorGroup.SpecialtyOptions, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.ExpandingFoam, ConnectorSubgroup.CommonCutBackMulti2, ConnectorSubgroup.CommonCutBackMulti3, ConnectorSubgroup.CommonCutBackSingle } },
            { ConnectorGroup.ColdFormedSteel, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.ColdFormedSteelConnectorOptionAA, ConnectorSubgroup.ColdFormedSteelConnectorOptionAB, ConnectorSubgroup.ColdFormedSteelConnectorOptionAD, ConnectorSubgroup.ColdFormedSteelConnectorOptionAE, ConnectorSubgroup.ColdFormedSteelConnectorOptionAL, ConnectorSubgroup.ColdFormedSteelConnectorOptionAM, ConnectorSubgroup.ColdFormedSteelConnectorOptionAO, ConnectorSubgroup.ColdFormedSteelConnectorOptionAT } },
            { ConnectorGroup.ManufacturedHousing, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.AnchAnchorOption, ConnectorSubgroup.AnchAnchorOption2, ConnectorSubgroup.AnchAnchorOption3, ConnectorSubgroup.AnchAnchorOption4, ConnectorSubgroup.AnchAnchorOption5, ConnectorSubgroup.AnchAnchorOption6, ConnectorSubgroup.AnchAnchorOption7, ConnectorSubgroup.AnchAnchorOption8, ConnectorSubgroup.AnchAnchorOption9 } },
            { ConnectorGroup.LateralSystems, new List<ConnectorSubgroup> { ConnectorSubgroup.None, ConnectorSubgroup.LatLClipOption, ConnectorSubgroup.LatLCutOption, ConnectorSubgroup.LatLGirderTOption, ConnectorSubgroup.LatLTie } }
        };

        static ConnectorGroupMapper()
        {
            DisplayStringResolver displayStringResolver = new DisplayStringResolver();

            foreach (ConnectorGroup connectorGroup in Enum.GetValues(typeof(ConnectorGroup)))
            {
                _connectorGroupToDisplayNameMap.Add(connectorGroup, displayStringResolver.GetEnumDisplayName(connectorGroup));
            }

            foreach (ConnectorSubgroup connectorSubgroup in Enum.GetValues(typeof(ConnectorSubgroup)))
            {
                _connectorSubgroupToDisplayNameMap.Add(connectorSubgroup, displayStringResolver.GetEnumDisplayName(connectorSubgroup));
            }
        }

        public IEnumerable<ConnectorSubgroup> GetConnectorSubgroups(ConnectorGroup connectorGroup)
        {
            return _connectorGroupToConnectorSubgroupMap[connectorGroup];
        }

        public string GetConnectorGroupDisplayName(ConnectorGroup connectorGroup)
        {
            return _connectorGroupToDisplayNameMap[connectorGroup];
        }

        public string GetConnectorSubgroupDisplayName(ConnectorSubgroup connectorSubgroup)
        {
            return _connectorSubgroupToDisplayNameMap[connectorSubgroup];
        }
    }
}
