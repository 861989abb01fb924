namespace LormeNix.BuilderProducts.Common.Units
{
    /// <summary>
    /// Provides access to the various unit conversion utilities for the set of internal
    /// formats.
    /// </summary>
    public interface IUnitConverter
    {
        /// <summary>
        /// Converts a string into a decimal value for the category specified using
        /// the currently selected display unit. This assumes display units are in use.
        /// </summary>
        decimal DisplayStringToInternal(UnitCategory type, string displayString);
        /// <summary>
        /// Converts a value to a display value using the currently selected unit for the category
        /// </summary>
        string InternalToDisplayString(decimal internalValue, UnitCategory category);
        /// <summary>
        /// Converts a value in a user string to the standard unit value in a display string
        /// </summary>
        string UserStringToDisplayString(UnitCategory category, string userInput);
    }
}
