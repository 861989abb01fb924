/*
 * Surface finishes as byte values. None is 0, and the rest are numbered 1 through 27 in
 * declaration order, so inserting a member renumbers every later one.
 */
using System;

namespace LormeNix.BuilderProducts.Common.GeneralProperties
{
  public enum Finish : byte
  {
    None = 0,
    BlackPhosphate,
    Bright,
    BrightZinc,
    ClearZinc,
    CompositePlastic,
    DoubleBarrierCoating,
    ECoat,
    ElectroGalvanized,
    EpoxyCoating,
    EXT,
    G185,
    G60,
    G90,
    GC,
    GrayPhosphate,
    HDG,
    MechanicalGalv,
    Paint,
    PermaSeal,
    PowderCoating,
    Primer,
    QuickGuard,
    SS,
    YellowZinc,
    YellowZincDichromate,
    Zinc,
    ZincPlated
  }
}
