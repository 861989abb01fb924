/*
 * Lists drawing kinds as byte values: None is 0, and the rest take 1 through 14 in declaration
 * order. Each member has a Display attribute whose Order equals its numeric value, and every
 * member but None also has a readable Name.
 */
using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.Common.GeneralProperties
{
  public enum DrawingType : byte
  {
    [Display(Order = 0)]
    None = 0,
    [Display(Name = "Application 1", Order = 1)]
    Application1,
    [Display(Name = "Application 2", Order = 2)]
    Application2,
    [Display(Name = "Application 3", Order = 3)]
    Application3,
    [Display(Name = "Application 4", Order = 4)]
    Application4,
    [Display(Name = "Three View", Order = 5)]
    ThreeView,
    /// <summary>
    /// High Wind Seismic 1 to 9 take values 6 to 14. Inserting a member earlier renumbers every
    /// later one, so each Display Order would have to shift to stay equal to its value.
    /// </summary>
    [Display(Name = "High Wind Seismic 1", Order = 6)]
    HighWindSeismic1,
    [Display(Name = "High Wind Seismic 2", Order = 7)]
    HighWindSeismic2,
    [Display(Name = "High Wind Seismic 3", Order = 8)]
    HighWindSeismic3,
    [Display(Name = "High Wind Seismic 4", Order = 9)]
    HighWindSeismic4,
    [Display(Name = "High Wind Seismic 5", Order = 10)]
    HighWindSeismic5,
    [Display(Name = "High Wind Seismic 6", Order = 11)]
    HighWindSeismic6,
    [Display(Name = "High Wind Seismic 7", Order = 12)]
    HighWindSeismic7,
    [Display(Name = "High Wind Seismic 8", Order = 13)]
    HighWindSeismic8,
    [Display(Name = "High Wind Seismic 9", Order = 14)]
    HighWindSeismic9
  }
}
