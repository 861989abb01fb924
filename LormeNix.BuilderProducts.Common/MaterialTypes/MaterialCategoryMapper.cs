/*
 * Translates material categories to and from ids, display names and material classes using static
 * tables built once. One loop over every MaterialCategoryType value fills the id, reverse-id and
 * name tables together, while the class table is written by hand. The id-based class lookup chains
 * two of these tables.
 */
using System;
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.Common.MaterialTypes
{
    public sealed class MaterialCategoryMapper
    {
        /// <summary>
        /// Each category's GetEnumGuid result must be distinct, because Add throws on a repeat and
        /// type initialization would fail.
        /// </summary>
        private static readonly Dictionary<Guid, MaterialCategoryType> _guidToMatCatMap;
        private static readonly Dictionary<MaterialCategoryType, Guid> _matCatToGuidMap;
        private static readonly Dictionary<MaterialCategoryType, string> _materialCategoryToName;
        /// <summary>
        /// Nullable so that None maps to null rather than to a class. Because this table is written
        /// by hand, a new category has no class until it is added here, and looking it up throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<MaterialCategoryType, MaterialClassType?> _materialCategoryToMaterialClassMap;

        static MaterialCategoryMapper()
        {
            _guidToMatCatMap = new Dictionary<Guid, MaterialCategoryType>();
            _matCatToGuidMap = new Dictionary<MaterialCategoryType, Guid>();
            _materialCategoryToName = new Dictionary<MaterialCategoryType, string>();

            _materialCategoryToMaterialClassMap = new Dictionary<MaterialCategoryType, MaterialClassType?>
            {
                { MaterialCategoryType.None, null },
                { MaterialCategoryType.Hangers, MaterialClassType.Hanger },
                { MaterialCategoryType.Fasteners, MaterialClassType.Fastener },
                { MaterialCategoryType.Angles, MaterialClassType.Angle },
                { MaterialCategoryType.Straps, MaterialClassType.Strap },
                { MaterialCategoryType.CapsAndBases, MaterialClassType.CapAndBase },
                { MaterialCategoryType.ConcreteAndMasonry, MaterialClassType.ConcreteAndMasonry },
                { MaterialCategoryType.Holdowns, MaterialClassType.Holdown },
                { MaterialCategoryType.TrussAndRafterTiedowns, MaterialClassType.TrussAndRafterTiedown },
                { MaterialCategoryType.GeneralHardware, MaterialClassType.GeneralHardware },
                { MaterialCategoryType.WallBracing, MaterialClassType.WallBracing },
                { MaterialCategoryType.WallTies, MaterialClassType.WallTie },
                { MaterialCategoryType.PlateWashers, MaterialClassType.PlateWasher },
                { MaterialCategoryType.CinchNuts, MaterialClassType.CinchNut },
                { MaterialCategoryType.Lumber, MaterialClassType.DimensionalLumber },
                { MaterialCategoryType.IShapeEWP, MaterialClassType.IShapeEwp },
                { MaterialCategoryType.RectangularEWP, MaterialClassType.RectangularEwp },
                { MaterialCategoryType.CapAndPost, MaterialClassType.CapAndPost },
                { MaterialCategoryType.MomentFrames, MaterialClassType.MomentFrame },
                { MaterialCategoryType.ShearPanels, MaterialClassType.ShearPanel },
                { MaterialCategoryType.ThreadedRods, MaterialClassType.ThreadedRod },
                { MaterialCategoryType.Nuts, MaterialClassType.Nut },
                { MaterialCategoryType.RodCouplers, MaterialClassType.RodCoupler },
                { MaterialCategoryType.Washers, MaterialClassType.Washer }
            };

            DisplayStringResolver displayStringResolver = new DisplayStringResolver();
            var values = (MaterialCategoryType[])Enum.GetValues(typeof(MaterialCategoryType));
            // A single pass fills all three derived tables, so they always hold the same set of
            // categories.
            foreach (var category in values)
            {
                Guid categoryId = category.GetEnumGuid();
                _guidToMatCatMap.Add(categoryId, category);
                _matCatToGuidMap.Add(category, categoryId);
                _materialCategoryToName.Add(category, displayStringResolver.GetEnumDisplayName(category));
            }
        }

        public MaterialCategoryType GetMaterialCategoryType(Guid categoryId)
        {
            MaterialCategoryType categoryType = MaterialCategoryType.None;
            // TryGetValue assigns default to its out argument on a miss, so an unknown id returns
            // the enum value zero and never throws.
            _ = _guidToMatCatMap.TryGetValue(categoryId, out categoryType);

            return categoryType;
        }

        public Guid GetMaterialCategoryId(MaterialCategoryType materialCategoryType)
        {
            // Every defined category has an entry, so this throws only for an undefined value cast
            // to the enum.
            return _matCatToGuidMap[materialCategoryType];
        }

        public string GetDisplayName(MaterialCategoryType materialCategoryType)
        {
            return _materialCategoryToName[materialCategoryType];
        }

        public MaterialClassType? GetMaterialClassType(MaterialCategoryType categoryType)
        {
            return _materialCategoryToMaterialClassMap[categoryType];
        }

        public MaterialClassType? GetMaterialClassType(Guid categoryId)
        {
            // Maps the id to its category, then the category to its class. For example, the Lumber
            // id gives DimensionalLumber, and an unknown id goes through the zero-value fallback
            // above.
            return this.GetMaterialClassType(this.GetMaterialCategoryType(categoryId));
        }
    }
}
