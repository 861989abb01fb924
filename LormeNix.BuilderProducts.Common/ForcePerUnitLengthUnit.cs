/// <summary>
/// Names force-per-length units, each written as a force unit, an underscore, then a length unit.
/// </summary>
public enum ForcePerUnitLengthUnit
{
    N_m,
    kN_m,
    N_cm,
    kg_cm,
    kg_m,
    lb_in,
    lb_ft,
    kN_mm
}
