/*
 * Holds fastener grade, material grade and nut series codes as get-only string properties, each
 * set by its initializer and never reassigned.
 */
namespace LormeNix.BuilderProducts.Common.ConnectorProperties
{
    public static class FastenerGrades
    {
        public static string Grade_A36 { get; } = "A36";

        public static string Grade_35 { get; } = "#35";

        public static string Grade_A193_B7 { get; } = "A193-B7";

        public static string Grade_A354_BD { get; } = "A354-BD";

        public static string MaterialGrade_GR2 { get; } = "GR2";

        public static string MaterialGrade_GR8 { get; } = "GR8";

        public static string MaterialGrade_GR5 { get; } = "GR5";

        public static string NutSeries_HZNT { get; } = "HZNT";
    }
}
