namespace LormeNix.BuilderProducts.Common.Units
{
    /// <summary>
    /// Density units.
    /// </summary>
    public enum DensityUnit
    {
        /// <summary>
        /// Newton per millimeter cubed
        /// </summary>
        n_mm3,

        /// <summary>
        /// Kilonewton per meter cubed
        /// </summary>
        kn_m3,

        /// <summary>
        /// Kilogram per meter cubed
        /// </summary>
        kg_m3,

        /// <summary>
        /// Pound per inch cubed
        /// </summary>
        lb_in3,

        /// <summary>
        /// Pound per foot cubed
        /// </summary>
        lb_ft3,
    }
}
