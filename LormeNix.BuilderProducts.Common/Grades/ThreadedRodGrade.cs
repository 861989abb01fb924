/*
 * Rod grades, with None at 0 and the other members at 1 to 4 in declaration order.
 */
namespace LormeNix.BuilderProducts.Common.Grades
{
  public enum ThreadedRodGrade : byte
  {
    None = 0,
    _35,
    A193_B7,
    A354_BD,
    A36
  }
}
