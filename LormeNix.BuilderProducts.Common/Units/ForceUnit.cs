namespace LormeNix.BuilderProducts.Common.Units
{
    /// <summary>
    /// These are different units of force that we support
    /// </summary>
    public enum ForceUnit
    {
        /// <summary>
        /// Newton
        /// </summary>
        n,

        /// <summary>
        /// Kilonewton
        /// </summary>
        kn,    

        /// <summary>
        /// Kilogram
        /// </summary>
        kg, 

        /// <summary>
        /// Imperial lb
        /// </summary>
        lb
    }
}
