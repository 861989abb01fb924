namespace LormeNix.BuilderProducts.Common.Units
{
    /// <summary>
    /// Displayable IDs for length units.
    /// </summary>
    public enum LengthUnit
    {
        /// <summary>
        /// inch
        /// </summary>
        Inches,

        /// <summary>
        /// foot
        /// </summary>
        Feet,   

        /// <summary>
        /// Sixteenth of an inch
        /// </summary>
        SxthInch,

        /// <summary>
        /// mile
        /// </summary>
        Mile,

        /// <summary>
        /// milliMeter
        /// </summary>
        MM,

        /// <summary>
        /// centiMeter
        /// </summary>
        CM,

        /// <summary>
        /// meter
        /// </summary>
        Meters, 

        /// <summary>
        /// kiloMeter
        /// </summary>
        KM,    

        /// <summary>
        /// Fraction of an inch
        /// </summary>
        FIF, 

        /// <summary>
        /// Fraction of a decimal
        /// </summary>
        FID, 
    }
}
