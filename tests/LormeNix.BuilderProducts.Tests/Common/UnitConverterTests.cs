/*
 * Checks the unit converter and its calculators. It covers reading display strings into internal
 * values and formatting internal values in each category's default unit and reading them back. It
 * also covers how calculators strip and name units, how lengths are formatted in feet and inches,
 * and how typed input is cleaned up. Internal values here are inches, pounds and pounds per square
 * inch, so 5' 6 1/2 inches reads as 66.5 and 1 kN as 224.81.
 */
using LormeNix.BuilderProducts.Common.Units;
using Xunit;

namespace LormeNix.BuilderProducts.Tests.Common
{
    public class UnitConverterTests
    {
        private readonly UnitConverter _converter = new UnitConverter();

        /// <summary>
        /// Both 1(fif) and 1(fid) read as 12, so a bare number with either label counts as feet.
        /// </summary>
        [Theory]
        [InlineData(UnitCategory.Distance, "5' 6 1/2\"", 66.5)]
        [InlineData(UnitCategory.Distance, "1(fif)", 12)]
        [InlineData(UnitCategory.Distance, "1(fid)", 12)]
        [InlineData(UnitCategory.Force, "1 kN", 224.81)]
        [InlineData(UnitCategory.Pressure, "12kN/m2", 1.7404524)]
        [InlineData(UnitCategory.Density, "1728 lb/ft3", 1.0000113)]
        public void DisplayStringIsReadInTheInternalUnit(UnitCategory category, string input, double expected)
        {
            decimal value = _converter.DisplayStringToInternal(category, input, out bool success);

            Assert.True(success);
            // Values are compared to five decimal places, so the pressure and density cases need
            // not be exact.
            Assert.Equal(expected, (double)value, 5);
        }

        [Theory]
        [InlineData(UnitCategory.Distance, 66.5, "5' 6 1/2\"")]
        [InlineData(UnitCategory.Force, 100, "100.000 lb")]
        [InlineData(UnitCategory.ForcePerUnitLength, 2, "2.000 lb/in")]
        [InlineData(UnitCategory.Pressure, 1.5, "1.500 lb/in2")]
        [InlineData(UnitCategory.Density, 0.25, "0.250 lb/in3")]
        public void InternalValueIsDisplayedInTheDefaultUnitAndReadsBack(UnitCategory category, double value, string display)
        {
            // Default units print with three decimals, except distance, which prints as feet and
            // fractional inches.
            Assert.Equal(display, _converter.InternalToDisplayString((decimal)value, category));
            // Reading the display string back must give the exact original decimal.
            Assert.Equal((decimal)value, _converter.DisplayStringToInternal(category, display));
        }

        [Fact]
        public void CalculatorsKeepTheDigitsAndNameTheUnitOfWhatTheyRead()
        {
            string label = "lb/in2";
            // A bare number comes back as the same digits.
            Assert.Equal("12", new PressureCalculator().ParseUnitDisplayString("12", ref label));

            label = string.Empty;
            // 12 inches come back as 1 with the label set to the foot mark, so the result is in
            // feet.
            Assert.Equal(1m, decimal.Parse(new LengthCalculator().ParseUnitDisplayString("12\"", ref label)));
            Assert.Equal("'", label);
        }

        [Theory]
        [InlineData(LengthUnit.Inches, 30, LengthUnit.FID, "2' 6.000")]
        [InlineData(LengthUnit.Feet, 2.5, LengthUnit.FID, "2' 6.000")]
        [InlineData(LengthUnit.Inches, 30, LengthUnit.FIF, "2' 6\"")]
        [InlineData(LengthUnit.Feet, 2.5, LengthUnit.FIF, "2' 6\"")]
        public void LengthIsConvertedToTheInchesThatItsDisplayFormatShows(LengthUnit from, double value, LengthUnit format, string display)
        {
            var calculator = new LengthCalculator();

            // ConvertUnit takes the units as ints, and 30 inches and 2.5 feet both become the
            // value displayed as 2' 6.
            decimal converted = calculator.ConvertUnit((decimal)value, (int)from, (int)format);

            // FID shows the inches as a decimal with three places and no inch mark, while FIF
            // shows them with the inch mark.
            Assert.Equal(display, calculator.InternalToDisplayString(decimal.Round(converted, 20), (int)format));
        }

        [Theory]
        [InlineData("12'", "12' 0\"")]
        [InlineData("1.5/2'", "1.5/2'")]
        public void UserInputIsCleanedUpOrKeptWhenItCannotBeRead(string input, string expected)
        {
            // 12' gains a zero-inch part, while 1.5/2', which cannot be read, comes back
            // unchanged.
            Assert.Equal(expected, _converter.UserStringToDisplayString(UnitCategory.Distance, input));
        }
    }
}
