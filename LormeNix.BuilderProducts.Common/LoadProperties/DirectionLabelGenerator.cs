/*
 * Builds the text label for a load direction as shown for a given material category. An Undefined
 * direction gives a dash. Any other direction starts from its enum display name, which the
 * category switch may replace with a short force label: F1 to F4, Bearing, Shear or F1 Away From
 * Strap. Only the category and direction pairs written in the switch are renamed, and every other
 * pair keeps the display name.
 */
using LormeNix.BuilderProducts.Common.MaterialTypes;


namespace LormeNix.BuilderProducts.Common.LoadProperties
{
    public sealed class DirectionLabelGenerator
    {
        /// <summary>
        /// Shared by every instance and every call. It supplies the default label for any direction
        /// that the category switch does not rename.
        /// </summary>
        private static readonly DisplayStringResolver _displayStringResolver = new DisplayStringResolver();

        /// <summary>
        /// In the switch below, F1 always replaces Right_PosX, F2 replaces Away_NegY, F3 replaces
        /// Toward_PosY, and Bearing replaces Down_NegZ. F4, Shear and the away-from-strap F1 each
        /// stand for Left_NegX, depending on the category.
        /// </summary>
        private static readonly string _loadDirection_Bearing = "Bearing";
        private static readonly string _loadDirection_F1 = "F1";
        private static readonly string _loadDirection_F1_FROM_STRAP = "F1 Away From Strap";
        private static readonly string _loadDirection_F2 = "F2";
        private static readonly string _loadDirection_F3 = "F3";
        private static readonly string _loadDirection_F4 = "F4";
        private static readonly string _loadDirection_Shear = "Shear";

        public string CreateDirectionLabel(LoadDirection loadDir, MaterialCategoryType category)
        {
            // This check runs before the resolver is called, so Undefined never reaches
            // GetEnumDisplayName and yields a dash for every category.
            if (loadDir == LoadDirection.Undefined)
            {
                return "-";
            }

            // This is the default label. Each branch below either keeps it or overwrites it, so a
            // pair with no rename, such as Down_NegZ for Angles, returns this display name.
            string label = _displayStringResolver.GetEnumDisplayName(loadDir);

            // Categories with no case here, such as WallBracing, behave the same as those with
            // empty cases, and the display name is returned unchanged.
            switch (category)
            {
                // Angles rename all four horizontal directions; vertical directions keep their
                // display names.
                case MaterialCategoryType.Angles:
                    switch (loadDir)
                    {
                        case LoadDirection.Right_PosX:
                            {
                                label = _loadDirection_F1;
                            }
                            break;
                        case LoadDirection.Away_NegY:
                            {
                                label = _loadDirection_F2;
                            }
                            break;
                        case LoadDirection.Toward_PosY:
                            {
                                label = _loadDirection_F3;
                            }
                            break;
                        case LoadDirection.Left_NegX:
                            {
                                label = _loadDirection_F4;
                            }
                            break;
                    }

                    break;
                // Caps and bases rename Right_PosX, Away_NegY and Down_NegZ, so Toward_PosY and
                // Left_NegX keep their display names, unlike with Angles.
                case MaterialCategoryType.CapsAndBases:
                    switch (loadDir)
                    {
                        case LoadDirection.Right_PosX:
                            {
                                label = _loadDirection_F1;
                            }
                            break;
                        case LoadDirection.Away_NegY:
                            {
                                label = _loadDirection_F2;
                            }
                            break;
                        case LoadDirection.Down_NegZ:
                            {
                                label = _loadDirection_Bearing;
                            }
                            break;
                    }

                    break;
                // Same as Angles except that Left_NegX becomes Shear instead of F4.
                case MaterialCategoryType.ConcreteAndMasonry:
                    switch (loadDir)
                    {
                        case LoadDirection.Right_PosX:
                            {
                                label = _loadDirection_F1;
                            }
                            break;
                        case LoadDirection.Away_NegY:
                            {
                                label = _loadDirection_F2;
                            }
                            break;
                        case LoadDirection.Toward_PosY:
                            {
                                label = _loadDirection_F3;
                            }
                            break;
                        case LoadDirection.Left_NegX:
                            {
                                label = _loadDirection_Shear;
                            }
                            break;
                    }

                    break;
                // Hangers rename only Right_PosX and Away_NegY.
                case MaterialCategoryType.Hangers:
                    switch (loadDir)
                    {
                        case LoadDirection.Right_PosX:
                            {
                                label = _loadDirection_F1;
                            }
                            break;
                        case LoadDirection.Away_NegY:
                            {
                                label = _loadDirection_F2;
                            }
                            break;
                    }

                    break;
                case MaterialCategoryType.Holdowns:
                    // Holdowns rename only Down_NegZ, so their horizontal directions keep their
                    // display names; even Right_PosX does not become F1 here.
                    if (loadDir == LoadDirection.Down_NegZ)
                    {
                        label = _loadDirection_Bearing;
                    }
                    break;
                // Same as Angles without the F4 case, so Left_NegX keeps its display name.
                case MaterialCategoryType.GeneralHardware:
                    switch (loadDir)
                    {
                        case LoadDirection.Right_PosX:
                            {
                                label = _loadDirection_F1;
                            }
                            break;
                        case LoadDirection.Away_NegY:
                            {
                                label = _loadDirection_F2;
                            }
                            break;
                        case LoadDirection.Toward_PosY:
                            {
                                label = _loadDirection_F3;
                            }
                            break;
                    }

                    break;
                // Uses the same mapping as Angles.
                case MaterialCategoryType.Straps:
                    switch (loadDir)
                    {
                        case LoadDirection.Right_PosX:
                            {
                                label = _loadDirection_F1;
                            }
                            break;
                        case LoadDirection.Away_NegY:
                            {
                                label = _loadDirection_F2;
                            }
                            break;
                        case LoadDirection.Toward_PosY:
                            {
                                label = _loadDirection_F3;
                            }
                            break;
                        case LoadDirection.Left_NegX:
                            {
                                label = _loadDirection_F4;
                            }
                            break;
                    }

                    break;
                // This is the only category where Left_NegX gets an F1 label. Trace: Left_NegX
                // with TrussAndRafterTiedowns returns F1 Away From Strap, while the same direction
                // with Straps returns F4.
                case MaterialCategoryType.TrussAndRafterTiedowns:
                    switch (loadDir)
                    {
                        case LoadDirection.Right_PosX:
                            {
                                label = _loadDirection_F1;
                            }
                            break;
                        case LoadDirection.Left_NegX:
                            {
                                label = _loadDirection_F1_FROM_STRAP;
                            }
                            break;
                        case LoadDirection.Away_NegY:
                            {
                                label = _loadDirection_F2;
                            }
                            break;
                        case LoadDirection.Toward_PosY:
                            {
                                label = _loadDirection_F3;
                            }
                            break;
                    }

                    break;
                // These cases leave the display name untouched and return the same result as a
                // category with no case at all.
                case MaterialCategoryType.Fasteners:
                    break;
                case MaterialCategoryType.RectangularEWP:
                    break;
                case MaterialCategoryType.IShapeEWP:
                    break;
                case MaterialCategoryType.Lumber:
                    break;
                case MaterialCategoryType.CinchNuts:
                    break;
                case MaterialCategoryType.PlateWashers:
                    break;
            }

            return label;
        }
    }
}
