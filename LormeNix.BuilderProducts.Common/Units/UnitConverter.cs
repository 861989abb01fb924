using System;
using System.ComponentModel;
using System.Linq;

namespace LormeNix.BuilderProducts.Common.Units {
    /// <summary>
    /// Converter for all internal values and their display english unit from/to different units of measure.
    /// </summary>
    public sealed class UnitConverter : IUnitConverter {
        public decimal DisplayStringToInternal(UnitCategory category, string val) {
            return DisplayStringToInternal(category, val, out var _);
        }

        /// <summary>
        /// Null, empty or whitespace input returns zero with success false. If no unit label is
        /// recognised, the number is taken to be in the calculator's default input unit.
        /// </summary>
        public decimal DisplayStringToInternal(UnitCategory category, string displayString, out bool success) {
            success = false;
            if (string.IsNullOrWhiteSpace(displayString)) {
                return decimal.Zero;
            }

            string label;
            IUnitCalculator calculator = NewInstance(category);

            // Extract the label from the display string and get the
            // float equivalent value. Pass on to the calculator for anything
            // further.
            decimal valueIn = ParseFormattedString(calculator, displayString, true, out label, out success);

            // for instance, calc 'feet' if 'feet' is the unit found
            // in display string 2'
            int unitFrom = CalcUnitFromLabel(calculator, label, displayString);
            // This converts to the default input unit, which is the unit InternalToDisplayString
            // later converts from.
            decimal convVariableValue = ConvertValueToInternal(calculator, valueIn, unitFrom);

            // EXC-21717: Rounding to 25 digits, the max to decimal digits possible for shear key distance.
            // Then dividing by 1.0000000000000000000000000000 to drop the trailing zeros.
            return decimal.Round(convVariableValue, 25) / 1.0000000000000000000000000000m;
        }

        /// <summary>
        /// decimal.MinValue is treated as "no value" and is shown as "Null" instead of being
        /// converted.
        /// </summary>
        public string InternalToDisplayString(decimal val, UnitCategory type) {
            // might get one if someone has never saved the setting, so we will just use the base unit so as to not crash
            if (val == decimal.MinValue) {
                return "Null";
            }

            IUnitCalculator newInst = NewInstance(type);
            return newInst.InternalToDisplayString(val, newInst.DefaultDisplayUnitIndex);
        }

        /// <summary>
        /// Takes a user string value, converts it to the internal value and back to the display string.
        /// This cleans up the user input.
        /// Example: Giben UnitCategory.Distance and user input of 12', the display string returned is 12'0".
        /// </summary>
        /// <param name="category">The category of the measurement unit</param>
        /// <param name="userInput">The display string to be converted</param>
        /// <returns>The cleaned up display string if succeeds, the user input value if it fails.
        /// </returns>
        public string UserStringToDisplayString(UnitCategory category, string userInput) {
            // On failure the user's text is returned unchanged, so it can be shown again for
            // correction.
            decimal intValue = DisplayStringToInternal(category, userInput, out var success);
            return success ? InternalToDisplayString(intValue, category) : userInput;
        }

        /// <summary>
        /// Converts to internal value depending on the unit.
        /// </summary>
        /// <param name="calculator">Instance of the measurement unit calculator.</param>
        /// <param name="val">Unformatted variable value, value sent in from TextBox.</param>
        /// <param name="indexFrom">Index of item in enum to convert from.</param>
        /// <returns>float value in internal representation</returns>
        private decimal ConvertValueToInternal(IUnitCalculator calculator, decimal val, int indexFrom) {
            // Leaves the decimal.MinValue "no value" marker untouched so it is not scaled into an
            // ordinary number.
            if (val == decimal.MinValue) {
                return val;
            }

            int indexTo = calculator.DefaultInputUnitIndex;
            return calculator.ConvertUnit(val, indexFrom, indexTo);
        }

        /// <summary>
        /// Given a unit of measure dialog box item, this function counts the unit w/units
        /// to earmark where the unit separator that joins the unit to it's numeric
        /// value begins.
        /// </summary>
        /// <param name="calculator">Instance of the unit calculator.</param>
        /// <param name="label">Separator that would join unit to value.</param>
        /// <param name="displayString">Text typed into box on dialog or message box.</param>
        /// <returns>The index found from the unit calculation. </returns>
        private int CalcUnitFromLabel(IUnitCalculator calculator, string label, string displayString) {
            // An unknown or empty label falls back to the default input unit, so a bare number is
            // read in that unit.
            if (!FindIndexForUnitLabel(label, calculator, out var index))
                index = calculator.DefaultInputUnitIndex;
            return index;
        }

        /// <summary>
        /// Support for either direction display string to internal or vice-versa.
        /// </summary>
        /// <param name="label">The label</param>
        /// <param name="calculator">the unit calculator</param>
        /// <param name="index">Index</param>
        /// <returns>true or not.</returns>
        private bool FindIndexForUnitLabel(string label, IUnitCalculator calculator, out int index) {
            // The out index is the position in UnitDisplayNames. When nothing matches, it ends
            // equal to the number of names.
            index = 0;
            label = label.Trim();

            foreach (string unitString in calculator.UnitDisplayNames) {
                // The label arrives already lowercased from ExtractLabelFromDisplayString, so only
                // the names need lowering here.
                string searchString = unitString.ToLower();
                if (label == searchString)
                    return true;
                // The "lbs" spelling is also accepted, so "lbs/in2" matches "lb/in2".
                if (searchString.Contains("lb")) {
                    searchString = searchString.Replace("lb", "lbs");

                    if (label == searchString)
                        return true;
                }

                index++;
            }

            return false;
        }

        /// <summary>
        /// Extracts values from formatted display string, and converts the value into decimal format.
        /// </summary>
        /// <param name="calculator">Variant of the unit calculator, based on the desired unit category.</param>
        /// <param name="displayString">displayString to parse, like 3.4"</param>
        /// <param name="allowFisHyphens">flag that indicates whether hyphens are allowed.</param>
        /// <param name="label">out - the label in string form associated with the measurement unit.</param>
        /// <param name="success">Out - true/false, depending on whether the string could be parsed.</param>
        /// <returns>decimal value of entered value, decimal zero if unsucessful and sets success to false.
        /// </returns>
        private decimal ParseFormattedString(IUnitCalculator calculator, string displayString, bool allowFisHyphens, out string label, out bool success) {
            // Sanity check
            displayString = displayString.Trim().ToLower();
            // The first character is kept so a leading minus sign survives; "12-12" becomes "12
            // 12". Strings shorter than three characters are left as they are.
            if (displayString.Length >= 3)
                // remove the hypens for the string, avoids 12-12", only allowed for FIS strings
                displayString = displayString[0] + displayString.Substring(1).Replace('-', ' ');
            label = ExtractLabelFromDisplayString(calculator, displayString);

            // for instance, label = feet for a display string like "2'"
            string sOut = calculator.ParseUnitDisplayString(displayString, ref label);
            // An empty result after stripping the unit counts as a failed parse, not as zero.
            if (sOut == string.Empty) {
                success = false;
                return decimal.Zero;
            }

            return ConvertStringToFloat(sOut, out success);
        }

        /// <summary>
        /// Returns the lowercased unit label at the end of the string, or whatever remains once
        /// digits, the decimal separator and the negative sign are trimmed from both ends.
        /// </summary>
        private string ExtractLabelFromDisplayString(IUnitCalculator calculator, string displayString) {
            string unitLabel = string.Empty;

            //order by string lenght to match more specific unit labels also
            foreach (string t in calculator.UnitDisplayNames.OrderByDescending(n => n.Length).ToArray()) {
                // Empty names are skipped because every string ends with an empty string.
                if (t != string.Empty) {
                    if (displayString.EndsWith(t.ToLower())) {
                        unitLabel = t;
                        break;
                    }
                }
            }

            if (unitLabel.Equals("")) {
                string delChars = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator +
                    System.Globalization.NumberFormatInfo.CurrentInfo.NegativeSign + "0123456789";
                unitLabel = displayString.Trim(delChars.ToCharArray());
            }

            return unitLabel.Trim().ToLower();
        }

        /// <summary>
        /// Converts a string to decimal and returns it.  If it can't be done, returns decimal zero.
        /// </summary>
        /// <param name="number">Value that is to be converted to decimal from string.</param>
        /// <param name="success">Out - true/false if operation was completed successfully.</param>
        /// <returns>decimal value if success.</returns>
        private decimal ConvertStringToFloat(string number, out bool success) {
            // Blank input reports success with zero. Only format and overflow errors are caught,
            // and parsing uses the current culture.
            success = true;
            decimal valreturn = 0.0m;
            try {
                if (number.Trim().Length > 0)
                    valreturn = decimal.Parse(number);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException) {
                success = false;
                valreturn = 0.0m;
            }

            return valreturn;
        }

        /// <summary>
        /// A new calculator is made on every call. Categories not listed here throw
        /// InvalidEnumArgumentException.
        /// </summary>
        private IUnitCalculator NewInstance(UnitCategory unitCategory) {
            switch (unitCategory) {
                case UnitCategory.Distance:
                    return new LengthCalculator();

                case UnitCategory.Force:
                    return new ForceCalculator();

                case UnitCategory.Pressure:
                    return new PressureCalculator();

                case UnitCategory.ForcePerUnitLength:
                    return new ForcePerUnitLengthCalculator();

                case UnitCategory.Density:
                    return new DensityCalculator();
            }

            throw new InvalidEnumArgumentException(unitCategory.ToString());
        }
    }
}
