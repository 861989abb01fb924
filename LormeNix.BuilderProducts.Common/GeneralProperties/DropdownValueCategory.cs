/*
 * Flags enum where each member doubles the previous one.
 */
using System;

namespace LormeNix.BuilderProducts.Common.GeneralProperties
{
  [Flags]
  public enum DropdownValueCategory : byte
  {
    None = 0,
    Simpson = 1,
    /// <summary>
    /// The shifts give 1, 2, 4, 8 and 16, so members combine with bitwise OR, e.g. US | Canada =
    /// 12.
    /// </summary>
    LormeNix = Simpson << 1,
    US = LormeNix << 1,
    Canada = US << 1,
    ProductFinishes = Canada << 1
  }
}
