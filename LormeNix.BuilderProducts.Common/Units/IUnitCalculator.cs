namespace LormeNix.BuilderProducts.Common.Units
{
    /// <summary>
    /// Handles operations for a particular category of units, distances, forces, etc.
    /// </summary>
    public interface IUnitCalculator
    {
        /// <summary>
        /// The default input unit for this category of unit of measurement
        /// </summary>
        int DefaultInputUnitIndex { get; }
        /// <summary>
        /// The default display unit for this category of unit of measurement
        /// </summary>
        int DefaultDisplayUnitIndex { get; }
        /// <summary>
        /// Return an array of the valid units names and abbreviations for a combobox.
        /// </summary>
        string[] UnitDisplayNames { get; }
        /// <summary>
        /// Converts value in indexFrom to value in indexTo for this category of unit
        /// </summary>
        decimal ConvertUnit(decimal val, int indexFrom, int indexTo);
        /// <summary>
        /// Unit parsing from a GUI entry
        /// </summary>
        string ParseUnitDisplayString(string numberIn, ref string label);
        /// <summary>
        /// Converts a value from internal format to display values as a string
        /// </summary>
        string InternalToDisplayString(decimal val, int unitEnumValue);
    }
}
