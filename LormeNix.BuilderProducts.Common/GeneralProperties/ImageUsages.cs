/*
 * Image slots as byte values. Thumbnail is 0 and is also the default value.
 */
using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.Common.GeneralProperties
{
  public enum ImageUsages : byte
  {
    [Display(Order = 0)]
    Thumbnail = 0,
    /// <summary>
    /// Alt1 to Alt5 are 1 to 5 and App1 to App5 are 6 to 10. Each Display Order equals the member's
    /// numeric value.
    /// </summary>
    [Display(Name = "Alt 1", Order = 1)]
    Alt1,
    [Display(Name = "Alt 2", Order = 2)]
    Alt2,
    [Display(Name = "Alt 3", Order = 3)]
    Alt3,
    [Display(Name = "Alt 4", Order = 4)]
    Alt4,
    [Display(Name = "Alt 5", Order = 5)]
    Alt5,
    [Display(Name = "App 1", Order = 6)]
    App1,
    [Display(Name = "App 2", Order = 7)]
    App2,
    [Display(Name = "App 3", Order = 8)]
    App3,
    [Display(Name = "App 4", Order = 9)]
    App4,
    [Display(Name = "App 5", Order = 10)]
    App5
  }
}
