/*
 * Answers two lookups about connection locations from tables that are built once, when the type is
 * first used: which locations apply to a material category, and the display text for each
 * location. The static constructor first fills a hand-written category-to-locations table. It then
 * fills a location-to-name table that covers every value of the ConnectionLocation enum, taking
 * the names from DisplayStringResolver. Both public methods only read these static tables, so
 * every instance sees the same data. A category missing from the first table gets the full list of
 * locations instead of an error.
 */
using LormeNix.BuilderProducts.Common.MaterialTypes;

using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeNix.BuilderProducts.Common.Design
{
    /// <summary>
    /// Holds no instance state. Creating an instance only triggers the one-time static setup, which
    /// runs before the first instance is made or any static member is touched.
    /// </summary>
    public sealed class ConnectionLocationMapper
    {
        /// <summary>
        /// Holds one entry for each value that Enum.GetValues returns, so a lookup misses only for
        /// an integer cast to ConnectionLocation that names no defined member.
        /// </summary>
        private static readonly Dictionary<ConnectionLocation, string> _connectionLocationToDisplayNameMap;

        /// <summary>
        /// Holds an ordered list of the locations offered for each listed category, and callers
        /// receive them in the order written. Every list written here starts with None. Categories
        /// with no key here, such as Lumber or WallTies, are handled by the fallback in
        /// GetConnectionLocations.
        /// </summary>
        private static readonly Dictionary<MaterialCategoryType, List<ConnectionLocation>> _materialCategoryToConnectionLocationMap;

        /// <summary>
        /// The location table is written literally, while the name table is derived from the enum.
        /// A new ConnectionLocation member therefore gets a display name automatically, but it is
        /// offered under a listed category only once it is added to that category's list here.
        /// </summary>
        static ConnectionLocationMapper()
        {
            _connectionLocationToDisplayNameMap = new Dictionary<ConnectionLocation, string>();

            // A collection initializer calls Add for each pair, so listing a category twice would
            // throw here. That fails type initialization, and every later use of the class then
            // throws TypeInitializationException.
            _materialCategoryToConnectionLocationMap = new Dictionary<MaterialCategoryType, List<ConnectionLocation>>
            {
                {
                    MaterialCategoryType.None,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None
                    }
                },
                {
                    MaterialCategoryType.Angles,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None,
                        ConnectionLocation.EdgeMountedWithAnchorBoltsInCompression,
                        ConnectionLocation.FlushMounted,
                        ConnectionLocation.AngleMounted,
                        ConnectionLocation.FlatMountedInCompression,
                        ConnectionLocation.FlatMountedInTension,
                        ConnectionLocation.Floor,
                        ConnectionLocation.Horizontal,
                        ConnectionLocation.Vertical,
                        ConnectionLocation.IdentifiedInWallBracingSection
                    }
                },
                {
                    MaterialCategoryType.CapsAndBases,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None,
                        ConnectionLocation.Base,
                        ConnectionLocation.FlushMounted,
                        ConnectionLocation.Vertical
                    }
                },
                {
                    MaterialCategoryType.CapAndPost,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None,
                        ConnectionLocation.Base
                    }
                },
                {
                    MaterialCategoryType.ConcreteAndMasonry,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None,
                        ConnectionLocation.Base,
                        ConnectionLocation.Sill,
                        ConnectionLocation.FlushMounted,
                        ConnectionLocation.FootingMounted,
                        ConnectionLocation.AngleMounted,
                        ConnectionLocation.PostingMounted,
                        ConnectionLocation.TopOfMasonry,
                        ConnectionLocation.Threshold,
                        ConnectionLocation.Joist,
                        ConnectionLocation.WindowOrDoorOpening,
                        ConnectionLocation.Post
                    }
                },
                {
                    MaterialCategoryType.Fasteners,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None,
                        ConnectionLocation.AngleMounted
                    }
                },
                {
                    MaterialCategoryType.GeneralHardware,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None,
                        ConnectionLocation.EdgeMountedWithAnchorBoltsInCompression,
                        ConnectionLocation.ConnectorToConnector,
                        ConnectionLocation.Header,
                        ConnectionLocation.Sill,
                        ConnectionLocation.Center,
                        ConnectionLocation.AngleMounted,
                        ConnectionLocation.FlatMountedInCompression,
                        ConnectionLocation.FlatMountedInTension,
                        ConnectionLocation.Floor,
                        ConnectionLocation.Horizontal,
                        ConnectionLocation.Beam,
                        ConnectionLocation.Column,
                        ConnectionLocation.Stud,
                        ConnectionLocation.Roof,
                        ConnectionLocation.Vertical,
                        ConnectionLocation.GluedFloor,
                        ConnectionLocation.Bottom,
                        ConnectionLocation.TopOfMasonry,
                        ConnectionLocation.Saddle,
                        ConnectionLocation.LBracket,
                        ConnectionLocation.VTop,
                        ConnectionLocation.Top,
                        ConnectionLocation.GluedFloorPanels,
                        ConnectionLocation.GluedWallPanels,
                        ConnectionLocation.WindowOrDoorOpening,
                        ConnectionLocation.IdentifiedInWallBracingSection,
                        ConnectionLocation.GluedRoofPanels,
                        ConnectionLocation.Perpendicular
                    }
                },
                {
                    MaterialCategoryType.Hangers,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None,
                        ConnectionLocation.SupportWall,
                        ConnectionLocation.CarryingBeam,
                        ConnectionLocation.Hanging,
                        ConnectionLocation.Floor,
                        ConnectionLocation.Roof,
                        ConnectionLocation.TopPlate,
                        ConnectionLocation.Bottom,
                        ConnectionLocation.Top,
                        ConnectionLocation.SupportPanel,
                        ConnectionLocation.TrussWebHung,
                        ConnectionLocation.SupportRough,
                        ConnectionLocation.SupportInset,
                        ConnectionLocation.JoistCommon,
                        ConnectionLocation.TrussHeel,
                        ConnectionLocation.JoistHanging,
                        ConnectionLocation.RafterCommon,
                        ConnectionLocation.RafterHanging,
                        ConnectionLocation.Perpendicular
                    }
                },
                {
                    MaterialCategoryType.Holdowns,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None,
                        ConnectionLocation.Center,
                        ConnectionLocation.FlushMounted,
                        ConnectionLocation.AngleMounted,
                        ConnectionLocation.Floor,
                        ConnectionLocation.End,
                        ConnectionLocation.Bottom,
                        ConnectionLocation.Perpendicular,
                        ConnectionLocation.Post
                    }
                },
                {
                    MaterialCategoryType.Straps,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None,
                        ConnectionLocation.Base,
                        ConnectionLocation.EdgeMounted,
                        ConnectionLocation.FlatMounted,
                        ConnectionLocation.Header,
                        ConnectionLocation.Sill,
                        ConnectionLocation.AngleMounted,
                        ConnectionLocation.FlatMountedInCompression,
                        ConnectionLocation.Floor,
                        ConnectionLocation.Roof,
                        ConnectionLocation.Saddle,
                        ConnectionLocation.Link,
                        ConnectionLocation.LBracket,
                        ConnectionLocation.VTop,
                        ConnectionLocation.WindowOrDoorOpening,
                        ConnectionLocation.FreeEnd,
                        ConnectionLocation.DoubleTopPlate,
                        ConnectionLocation.FixedEnd,
                        ConnectionLocation.Ridge,
                        ConnectionLocation.GluedRoofPanels,
                        ConnectionLocation.Hip,
                        ConnectionLocation.Perpendicular
                    }
                },
                {
                    MaterialCategoryType.TrussAndRafterTiedowns,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None,
                        ConnectionLocation.BottomPlateWCapOrPost,
                        ConnectionLocation.EdgeMountedWithAnchorBoltsInCompression,
                        ConnectionLocation.FlatMountedInCompression,
                        ConnectionLocation.Roof,
                        ConnectionLocation.TrussChord,
                        ConnectionLocation.TrussWCircularEndSplit,
                        ConnectionLocation.TopPlate,
                        ConnectionLocation.TrussWCircularEndUnsplit,
                        ConnectionLocation.TrussWTCSplitToBearingWall,
                        ConnectionLocation.PanelWSolidBlockingMiddle,
                        ConnectionLocation.WindowOrDoorOpening,
                        ConnectionLocation.TrussWebHung,
                        ConnectionLocation.TrussHeel,
                        ConnectionLocation.DoubleTopPlate,
                        ConnectionLocation.ExposedSingleWebTruss,
                        ConnectionLocation.GluedRoofPanels,
                        ConnectionLocation.Perpendicular
                    }
                },
                {
                    MaterialCategoryType.WallBracing,
                    new List<ConnectionLocation>
                    {
                        ConnectionLocation.None,
                        ConnectionLocation.Roof,
                        ConnectionLocation.WindowOrDoorOpening
                    }
                }
            };

            var descriptors = (ConnectionLocation[])Enum.GetValues(typeof(ConnectionLocation));
            // One resolver serves the whole loop. Each name is computed once here and cached, so
            // later lookups never call the resolver again.
            var displayNameResolver = new DisplayStringResolver();
            foreach(var descriptor in descriptors)
            {
                // Dictionary.Add throws on a repeated key, so this relies on every
                // ConnectionLocation member having its own numeric value. If two names shared a
                // value, type initialization would abort here.
                _connectionLocationToDisplayNameMap.Add(descriptor, displayNameResolver.GetEnumDisplayName(descriptor));
            }
        }

        /// <summary>
        /// Returns the stored list for a listed category and a freshly built list of all locations
        /// for any other. For example, Hangers yields its nineteen listed entries starting with
        /// None, while Lumber, which has no entry, yields every ConnectionLocation value sorted by
        /// numeric value.
        /// </summary>
        public IEnumerable<ConnectionLocation> GetConnectionLocations(MaterialCategoryType materialCategoryType)
        {
            List<ConnectionLocation> locations;

            if (!_materialCategoryToConnectionLocationMap.TryGetValue(materialCategoryType, out locations))
            {
                // The array is already typed, so OfType keeps every element and only serves to
                // produce a List. This fallback list is rebuilt on each call rather than cached.
                locations = ((ConnectionLocation[])Enum.GetValues(typeof(ConnectionLocation))).OfType<ConnectionLocation>().ToList();
            }

            // For a listed category this is the same List instance held in the static table and
            // shared by all callers. Any edit made through a cast back to List would change the
            // answer for every later call.
            return locations;
        }

        public string GetConnectionLocationDisplayName(ConnectionLocation connectionLocation)
        {
            // Every defined member has an entry, so this indexer throws KeyNotFoundException only
            // for a value outside the enum's defined members.
            return _connectionLocationToDisplayNameMap[connectionLocation];
        }
    }
}
