/*
 * Mirrors NutGrade's numbering, 0 to 3. Only the three graded members carry Display names.
 */
using System.ComponentModel.DataAnnotations;

namespace LormeNix.BuilderProducts.Common.Grades
{
  public enum RodCouplerGrade : byte
  {
    None = 0,
    [Display(Name = "Grade 2")]
    GR2,
    [Display(Name = "Grade 5")]
    GR5,
    [Display(Name = "Grade 8")]
    GR8
  }
}
