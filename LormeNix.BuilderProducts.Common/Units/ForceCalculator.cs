/*
 * Converts forces between n, kn, kg and lb by array index, with factors relative to newtons, whose
 * factor is 1.
 */
namespace LormeNix.BuilderProducts.Common.Units
{
    public sealed class ForceCalculator : UnitCalculator
    {
        public override int DefaultInputUnitIndex => (int)ForceUnit.lb;

        public override int DefaultDisplayUnitIndex => (int)ForceUnit.lb;

        public override string[] UnitDisplayNames => Force_Unit_Display_Names;

        private static decimal[] Force_Conversions = { 1.0m, 0.0010m, 0.101972m, 0.22481m };
        private static readonly string[] Force_Unit_Display_Names = { "n", "kn", "kg", "lb" };

        /// <summary>
        /// 100 lb to n is 100 / 0.22481 * 1.0 ≈ 444.82. An index outside 0 to 3 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override decimal ConvertUnit(decimal val, int indexFrom, int indexTo)
        {
            return val / Force_Conversions[indexFrom] * Force_Conversions[indexTo];
        }
    }
}
