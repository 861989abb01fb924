/*
 * Converts force per length between eight units by array index. Each factor is the amount per one
 * N/m, so every conversion passes through N/m.
 */
namespace LormeNix.BuilderProducts.Common.Units
{
    public sealed class ForcePerUnitLengthCalculator : UnitCalculator
    {
        public override int DefaultInputUnitIndex => (int)ForcePerUnitLengthUnit.lb_in;

        public override int DefaultDisplayUnitIndex => (int)ForcePerUnitLengthUnit.lb_in;

        public override string[] UnitDisplayNames => Force_Per_Unit_Length_Display_Names;

        private static decimal[] Force_Per_Unit_Length_Conversions = { 1.0m, 0.0010m, 0.010m, 0.001019716m, 0.1019716m, 0.005710146m, 0.06852175m, 0.0000010m };

        private static readonly string[] Force_Per_Unit_Length_Display_Names = { "N/m", "kN/m", "N/cm", "kg/cm", "kg/m", "lb/in", "lb/ft", "kN/mm" };

        /// <summary>
        /// 1 lb/in to lb/ft is 1 / 0.005710146 * 0.06852175 ≈ 12, the number of inches in a foot.
        /// Indexes must follow the order of the display names array.
        /// </summary>
        public override decimal ConvertUnit(decimal val, int indexFrom, int indexTo)
        {
            return val / Force_Per_Unit_Length_Conversions[indexFrom] * Force_Per_Unit_Length_Conversions[indexTo];
        }
    }
}
