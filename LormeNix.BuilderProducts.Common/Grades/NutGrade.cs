/*
 * Nut grades where GR2, GR5 and GR8 hold 1, 2 and 3, not 2, 5 and 8.
 */
namespace LormeNix.BuilderProducts.Common.Grades
{
  public enum NutGrade : byte
  {
    None = 0,
    GR2,
    GR5,
    GR8
  }
}
