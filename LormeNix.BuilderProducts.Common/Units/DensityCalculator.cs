/*
 * Converts density values between five units by index, where each index pairs a factor in
 * Density_Conversions with a name in Desnsity_Unit_Display_Names. The kn/m3 unit has factor 1.
 */
namespace LormeNix.BuilderProducts.Common.Units
{
    public sealed class DensityCalculator : UnitCalculator
    {
        public override int DefaultInputUnitIndex => (int)DensityUnit.lb_in3;

        public override int DefaultDisplayUnitIndex => (int)DensityUnit.lb_in3;

        public override string[] UnitDisplayNames => Desnsity_Unit_Display_Names;

        private static decimal[] Density_Conversions = { 0.0000010m, 1.0m, 101.9716m, 0.003684m, 6.365880m };

        private static readonly string[] Desnsity_Unit_Display_Names = { "n/mm3", "kn/m3", "kg/m3", "lb/in3", "lb/ft3" };

        /// <summary>
        /// Divides by the source factor and multiplies by the target factor, so 1 lb/in3 to kg/m3
        /// is 1 / 0.003684 * 101.9716 ≈ 27679.6.
        /// </summary>
        public override decimal ConvertUnit(decimal val, int indexFrom, int indexTo)
        {
            return val / Density_Conversions[indexFrom] * Density_Conversions[indexTo];
        }
    }
}
