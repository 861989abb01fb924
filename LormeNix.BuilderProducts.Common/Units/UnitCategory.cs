namespace LormeNix.BuilderProducts.Common.Units
{
    /// <summary>
    /// Catgories of unit measurement
    /// </summary>
    public enum UnitCategory : int
    {
        /// <summary>
        /// Length units. (Typically in/ft/meters/etc).     
        /// </summary>
        Distance,       //!<  Length units. (Typically in/ft/meters/etc).              
        /// <summary>
        /// Force units. (lb, pound, kN)
        /// </summary>
        Force,          //!< Force units. (lb, pound, kN)                      
        /// <summary>
        /// Force per unit length units.
        /// </summary>
        ForcePerUnitLength,  //!< Force per unit length units.                        
        /// <summary>
        /// Pressure units. For example:    psf, N/m2, MPa.
        /// </summary>                                                                                    
        Pressure, //!< Pressure units. For example:    psf, N/m2, MPa.
        /// <summary>
        /// Density units.
        /// </summary>
        Density         //!< Density units.
    }
}
