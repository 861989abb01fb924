namespace LormeNix.BuilderProducts.Common.Units
{
    /// <summary>
    /// These are the measurements of pressure the app should support.
    /// </summary>
    public enum PressureUnit
    {
        /// <summary>
        /// Pascal
        /// </summary>
        Pa,

        /// <summary>
        /// Newton per meter squared
        /// </summary>
        N_m2,

        /// <summary>
        /// Kilopascal
        /// </summary>
        kPa,

        /// <summary>
        /// Kilonewton per meter squared
        /// </summary>
        kN_m2,

        /// <summary>
        /// Newton per centimeter squared
        /// </summary>
        N_cm2,

        /// <summary>
        /// Kilogram per centimeter squared
        /// </summary>
        kg_cm2,

        /// <summary>
        /// Kilogram per meter squared
        /// </summary>
        kg_m2,

        /// <summary>
        /// psi
        /// </summary>
        lb_in2,

        /// <summary>
        /// psf
        /// </summary>
        lb_ft2,

        /// <summary>
        /// Newton per millimeter squared
        /// </summary>
        N_mm2,
    }
}
