using System;
using System.Linq;

namespace LormeNix.BuilderProducts.Common.Units {
    /// <summary>
    /// Base for per-category calculators. Unit indexes passed to its members index UnitDisplayNames
    /// and the subclass's own conversion table in the same order.
    /// </summary>
    public abstract class UnitCalculator : IUnitCalculator {
        /// <summary>
        /// Subclasses must define the default display unit
        /// </summary>
        public abstract int DefaultDisplayUnitIndex {
            get;
        }

        /// <summary>
        /// Subclasses must define the default unit in which input values are held.
        /// </summary>
        public abstract int DefaultInputUnitIndex {
            get;
        }

        /// <summary>
        /// Subclasses must define the unit display names.
        /// </summary>
        public abstract string[] UnitDisplayNames {
            get;
        }

        /// <summary>
        /// Convert function given the index for the FROM value and the TO value.  Subclasses use
        /// this to convert a value to the result based on the value from data in the UnitDisplayNames.
        /// </summary>
        /// <param name="val">the value to be converted</param>
        /// <param name="indexFrom">the unit to be translated from</param>
        /// <param name="indexTo">the unit to be translated to</param>
        /// <returns>The calculated value.</returns>
        public abstract decimal ConvertUnit(decimal val, int indexFrom, int indexTo);

        // Converts from a base measurement unit to a display unit.
        public virtual string InternalToDisplayString(decimal val, int unitEnumValue) {
            // Convert the value to the display unit.  First convert to internal units and then convert from
            // from internal units to what we want to display
            decimal newVariableValue = ConvertUnit(val, DefaultInputUnitIndex, unitEnumValue);
            // The value is rounded to three decimal places and uses the current culture's decimal
            // separator. For example, 1.450377 becomes "1.450".
            string valueOutput = FormatMagnitudeForOutput(newVariableValue);

            // Now format the display string and return it to the caller
            return string.Format("{0} {1}", valueOutput, UnitDisplayNames[unitEnumValue]);
        }

        protected string FormatMagnitudeForOutput(decimal val) {
            return string.Format("{0:F3}", val);
        }

        /// <summary>
        /// Strips the unit from the end of the text and leaves the number. "lbs" is rewritten to
        /// "lb" first so plural input matches singular names. An exact suffix match removes the
        /// label as written. Otherwise, every trailing character that is a non-digit character of
        /// the label is trimmed.
        /// </summary>
        public virtual string ParseUnitDisplayString(string numberIn, ref string label) {
            if (numberIn.Contains("lbs"))
                numberIn = numberIn.Replace("lbs", "lb");
            // For example, "14.5 lb/in2" with the label "lb/in2" becomes "14.5 ", and the TrimEnd
            // below turns that into "14.5".
            numberIn = numberIn.EndsWith(label) ? numberIn.Remove(numberIn.Length - label.Length) : numberIn.TrimEnd(label.Where(c => !char.IsDigit(c)).ToArray());
            return numberIn.TrimEnd();
        }
    }
}
