/*
 * Links load-case types to the load cases that belong to them, in both directions. The static
 * constructor writes the type-to-cases table by hand and then derives the reverse table from it,
 * so each case listed under a type resolves back to that type. One method returns the case list
 * for a type, and the other returns the type owning a case. Both tables are static and built once,
 * so every instance gives the same answers.
 */
using System.Collections.Generic;

namespace LormeNix.BuilderProducts.Common.LoadProperties
{
    public sealed class LoadCaseTypeMapper
    {
        /// <summary>
        /// The order inside each list is the order that GetLoadCasesFromType returns. A LoadCase
        /// may appear in only one list, because the reverse table is filled with Add.
        /// </summary>
        private static readonly Dictionary<LoadCaseType, List<LoadCase>> _loadCaseTypeToLoadCasesMap;
        /// <summary>
        /// Assigned only by the static constructor and derived entirely from the forward table. It
        /// holds exactly the LoadCase members listed there, so a member left out of every list has
        /// no type.
        /// </summary>
        private static Dictionary<LoadCase, LoadCaseType> _loadCaseToLoadCaseTypeMap;

        /// <summary>
        /// The forward table must be complete before the reverse loop reads it. An exception thrown
        /// here, such as one from a duplicate key, shows up as TypeInitializationException on every
        /// later use of the class.
        /// </summary>
        static LoadCaseTypeMapper()
        {
            // Each type may appear only once in this initializer, since its entries are added with
            // Add. A type with no entry here makes GetLoadCasesFromType throw.
            _loadCaseTypeToLoadCasesMap = new Dictionary<LoadCaseType, List<LoadCase>>
            {
                {
                    LoadCaseType.Standard,
                    new List<LoadCase>
                    {
                        LoadCase.Dead_Type1
                    }
                },
                {
                    LoadCaseType.ShearWall,
                    new List<LoadCase>
                    {
                        LoadCase.Wind_R_Pos0_Forward,
                        LoadCase.Wind_R_Pos90_Left,
                        LoadCase.Wind_R_Pos180_Backward,
                        LoadCase.Wind_R_Pos270_Right,
                        LoadCase.Wind_R_Pos0_Forward_Epoxy,
                        LoadCase.SeismicDesign_Pos0_Forward,
                        LoadCase.SeismicDesign_Pos0_Forward_Epoxy,
                        LoadCase.Wind_GlulamRafter_Forward,
                        LoadCase.Wind_GlulamRafter_Backward,
                        LoadCase.SeismicDesign_GlulamRafter_Forward,
                        LoadCase.IBC2009_Wind_Upward_w_TopAxis_Center_Of_Roof,
                        LoadCase.IBC2009_Wind_Downward_w_TopAxis_Center_Of_Roof,
                        LoadCase.IBC2009_Wind_Upward_w_TopAxis_Left_Eave,
                        LoadCase.IBC2009_Wind_Upward_w_TopAxis_Right_Eave,
                        LoadCase.Wind_SideWall_Forward,
                        LoadCase.Wind_K_Uplift,
                        LoadCase.Wind_ASCE716_Ultimate_Uplift_Duration_Factor,
                        LoadCase.Wind_R_Pos90_Left_Epoxy,
                        LoadCase.Wind_R_Pos270_Right_Epoxy,
                        LoadCase.Wind_R_Pos180_Backward_Epoxy,
                        LoadCase.Wind_ASCE716_Bending,
                        LoadCase.Wind_ASCE716_Uplift,
                        LoadCase.Wind_R_Pos90_Left_Uplift,
                        LoadCase.Wind_R_Pos270_Right_Uplift,
                        LoadCase.SeismicDesign_Pos45_Forward,
                        LoadCase.Wind_GlulamRafter_Upward_w_TopAxis,
                        LoadCase.WindSeismic_ASCE716_Bending_125_Factored,
                        LoadCase.Long_Term_Human_Occupancy,
                        LoadCase.Clearwood_F1,
                        LoadCase.Clearwood_F1_NegX,
                        LoadCase.Clearwood_F2,
                        LoadCase.Clearwood_F2_NegY,
                        LoadCase.Clearwood_Uplift,
                        LoadCase.Clearwood_Uplift_NegZ,
                        LoadCase.Clearwood_BuiltUp_F1,
                        LoadCase.Clearwood_BuiltUp_F1_NegX,
                        LoadCase.Clearwood_BuiltUp_Uplift,
                        LoadCase.Clearwood_BuiltUp_F2,
                        LoadCase.Clearwood_BuiltUp_F2_NegY
                    }
                },
                {
                    LoadCaseType.RoofConnectors,
                    new List<LoadCase>
                    {
                        LoadCase.Calculate_Gravity,
                        LoadCase.Calculate_Gravity_Snow,
                        LoadCase.Calculate_Uplift,
                        LoadCase.Calculate_Lateral,
                        LoadCase.Dead_Live_Snow_Wind_Seismic,
                        LoadCase.User_Specified
                    }
                },
                {
                    LoadCaseType.FloorConnectors,
                    new List<LoadCase>
                    {
                        LoadCase.Calculate_Gravity_Type3_Type1,
                        LoadCase.Calculate_Gravity_Type3_Type3,
                        LoadCase.Trib_Based_Load_Type3
                    }
                },
                {
                    LoadCaseType.MomentFrameConnectors,
                    new List<LoadCase>
                    {
                        LoadCase.Calculate_Building_Code_Load_Type4,
                        LoadCase.Dead_Live_Type4,
                        LoadCase.Dead_Live_Live_Type4,
                        LoadCase.Dead_Live_Snow_Type4,
                        LoadCase.Dead_Live_Applicable_Wind_Type4,
                        LoadCase.User_Specified_Type4
                    }
                },
                {
                    LoadCaseType.TrussTieDownConnectors,
                    new List<LoadCase>
                    {
                        LoadCase.Wind_Uplift,
                        LoadCase.Wind_Lateral_Down,
                        LoadCase.Wind_Lateral_Up,
                        LoadCase.Wind_Uplift_Lateral_Up,
                        LoadCase.Wind_Uplift_Lateral_Down,
                        LoadCase.Wind_Uplift_Neg_Pos_FT,
                        LoadCase.Dead_Live_Plus_Uplift_Type5,
                        LoadCase.Dead_Live_Snow_Plus_Uplift_Type5,
                        LoadCase.Dead_Live_Snow_Plus_Temp_Plus_Uplift_Type5,
                        LoadCase.Wind_Dead_Plus_Uplift_Type5
                    }
                },
                {
                    LoadCaseType.HoldDowns,
                    new List<LoadCase>
                    {
                        LoadCase.Calc_Seismic_Gravity_True,
                        LoadCase.Calc_Seismic_Gravity_False,
                        LoadCase.Calc_Wind_PP_True_MP_False,
                        LoadCase.Calc_Wind_PP_True_MP_True,
                        LoadCase.Calc_Wind_PP_False_MP_ALL,
                        LoadCase.Calc_Seismic_Gravity_True_Custom_Wall_Avg,
                        LoadCase.Calc_Seismic_Gravity_False_Custom_Wall_Avg,
                        LoadCase.Calc_Wind_PP_True_MP_False_Custom_Wall_Avg,
                        LoadCase.Calc_Wind_PP_True_MP_True_Custom_Wall_Avg,
                        LoadCase.Calc_Wind_PP_False_MP_ALL_Custom_Wall_Avg,
                        LoadCase.Calc_Seismic_Gravity_True_Custom_Neg_Pos_Ratio,
                        LoadCase.Calc_Seismic_Gravity_False_Custom_Neg_Pos_Ratio,
                        LoadCase.Calc_Wind_PP_True_MP_False_Custom_Neg_Pos_Ratio,
                        LoadCase.Calc_Wind_PP_True_MP_True_Custom_Neg_Pos_Ratio,
                        LoadCase.Calc_Wind_PP_False_MP_ALL_Custom_Neg_Pos_Ratio,
                        LoadCase.Calc_Seismic_Gravity_True_Custom_Wall_Avg_Neg_Pos_Ratio,
                        LoadCase.Calc_Seismic_Gravity_False_Custom_Wall_Avg_Neg_Pos_Ratio,
                        LoadCase.Calc_Wind_PP_True_MP_False_Custom_Wall_Avg_Neg_Pos_Ratio,
                        LoadCase.Calc_Wind_PP_True_MP_True_Custom_Wall_Avg_Neg_Pos_Ratio,
                        LoadCase.Calc_Wind_PP_False_MP_ALL_Custom_Wall_Avg_Neg_Pos_Ratio,
                        LoadCase.User_Specified_Type6,
                        LoadCase.Calc_Wind_PP_False_MP_True_Custom_Neg_Pos_Ratio,
                        LoadCase.Calc_Wind_PP_False_MP_True_Custom_Wall_Avg_Neg_Pos_Ratio,
                        LoadCase.Calc_Wind_PP_False_MP_False_Custom_Neg_Pos_Ratio,
                        LoadCase.Calc_Wind_PP_False_MP_False_Custom_Wall_Avg_Neg_Pos_Ratio,
                        LoadCase.Calc_Wind_PP_False_MP_True,
                        LoadCase.Calc_Wind_PP_False_MP_False,
                        LoadCase.Calc_Wind_PP_False_MP_True_Custom_Wall_Avg,
                        LoadCase.Calc_Wind_PP_False_MP_False_Custom_Wall_Avg,
                        LoadCase.Calc_Seismic_Gravity_True_Custom_Uplift,
                        LoadCase.Calc_Seismic_Gravity_False_Custom_Uplift,
                        LoadCase.Calc_Wind_PP_True_MP_False_Custom_Uplift,
                        LoadCase.Calc_Wind_PP_True_MP_True_Custom_Uplift,
                        LoadCase.Calc_Wind_PP_False_MP_ALL_Custom_Uplift,
                        LoadCase.Calc_Wind_PP_False_MP_True_Custom_Uplift,
                        LoadCase.Calc_Wind_PP_False_MP_False_Custom_Uplift
                    }
                },
                {
                    LoadCaseType.WallConnectors,
                    new List<LoadCase>
                    {
                        LoadCase.Standard1_Type7,
                        LoadCase.Standard2_Type7
                    }
                },
                {
                    LoadCaseType.MomentFrames,
                    new List<LoadCase>
                    {
                        LoadCase.User_Specified_Type8
                    }
                },
                {
                    LoadCaseType.ShearPanels,
                    new List<LoadCase>
                    {
                        LoadCase.ShearPanel_Wind,
                        LoadCase.ShearPanel_Seismic
                    }
                },
                {
                    LoadCaseType.SplicingConnectors,
                    new List<LoadCase>
                    {
                        LoadCase.TensionMuComparison,
                        LoadCase.TensionPosMomentMuComparison,
                        LoadCase.TensionNegMomentMuComparison,
                        LoadCase.MomentLowerL8T,
                        LoadCase.MomentUpperL8T,
                        LoadCase.SumOfMomentERSP
                    }
                }
            };

            // Inverse LUT
            _loadCaseToLoadCaseTypeMap = new Dictionary<LoadCase, LoadCaseType>();
            // Walks every type and each of its cases. For example, the WallConnectors entry maps
            // both Standard1_Type7 and Standard2_Type7 to WallConnectors.
            foreach (var loadCaseTypeMap in _loadCaseTypeToLoadCasesMap)
            {
                foreach (var loadCase in loadCaseTypeMap.Value)
                {
                    // Add is used rather than the indexer, so listing one case under two types
                    // fails at startup instead of silently keeping the later type.
                    _loadCaseToLoadCaseTypeMap.Add(loadCase, loadCaseTypeMap.Key);
                }
            }

        }

        public IEnumerable<LoadCase> GetLoadCasesFromType(LoadCaseType loadCaseType)
        {
            // Returns the stored list itself, which is shared by all callers. A type with no entry
            // throws KeyNotFoundException rather than returning an empty sequence. For example,
            // MomentFrames gives the single case User_Specified_Type8.
            return _loadCaseTypeToLoadCasesMap[loadCaseType];
        }

        public LoadCaseType GetTypeFromLoadCase(LoadCase loadCase)
        {
            // Throws KeyNotFoundException for a LoadCase that appears in no list. For example,
            // Clearwood_F2_NegY resolves to ShearWall, one of that type's 39 cases.
            return _loadCaseToLoadCaseTypeMap[loadCase];
        }
    }
}
