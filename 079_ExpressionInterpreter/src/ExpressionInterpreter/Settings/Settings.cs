/*
 * Declares COMPARATOR_TOLERANCE as 1e-11; because it is a const, its value is compiled into each
 * caller.
 */
namespace ExpressionInterpreter.Settings
{
  public static class Settings
  {
    public const double COMPARATOR_TOLERANCE = 0.00000000001;
  }
}
