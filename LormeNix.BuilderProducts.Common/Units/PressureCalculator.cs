/*
 * Converts pressures between units by scaling through pascals, and holds and displays values in
 * lb/in2 by default.
 */
namespace LormeNix.BuilderProducts.Common.Units {
    public sealed class PressureCalculator : UnitCalculator {
        public override int DefaultInputUnitIndex {
            get {
                return (int)PressureUnit.lb_in2;
            }
        }

        public override int DefaultDisplayUnitIndex {
            get {
                return (int)PressureUnit.lb_in2;
            }
        }

        public override string[] UnitDisplayNames {
            get {
                return Pressure_Unit_Display_Names;
            }
        }

        /// <summary>
        /// Each factor is how many of that unit make one pascal, so the value is divided into
        /// pascals and then multiplied out. For example, 1 lb/in2 to kPa is 1 / 0.0001450377 *
        /// 0.001, about 6.895.
        /// </summary>
        public override decimal ConvertUnit(decimal val, int indexFrom, int indexTo) {
            // Convert from unit to a float value
            return (val / Pressure_Conversions[indexFrom]) * Pressure_Conversions[indexTo];
        }

        /// <summary>
        /// Entries follow the PressureUnit order and must stay aligned with
        /// Pressure_Unit_Display_Names, because the base class display code pairs the same index
        /// with a name.
        /// </summary>
        private static decimal[] Pressure_Conversions = new[]
              {
                  1.0m,                 // Pa
                  1.0m,                 // N/m2
                  0.0010m,              // kPa
                  0.0010m,              // kN/m2
                  0.000100m,            // N/cm2
                  0.00001019716m,       // kg/cm2
                  0.1019716m,           // kg/m2
                  0.0001450377m,        // lb/in2
                  0.02088543m,          // lb/ft2
                  0.0000000010m,        // kN/mm2
              };

        /// <summary>
        /// Label matching lower-cases these names before comparing, so they must stay distinct
        /// regardless of case.
        /// </summary>
        private static readonly string[] Pressure_Unit_Display_Names = new[]
                                        {
                                            "Pa",
                                            "N/m2",
                                            "kPa",
                                            "kN/m2",
                                            "N/cm2",
                                            "kg/cm2",
                                            "kg/m2",
                                            "lb/in2",
                                            "lb/ft2",
                                            "kN/mm2"
                                        };
    }
}
