using System;

namespace Obnotec.TISIS.Interpolator
{
  /// <summary>
  /// Error of the calculator; the second argument names the class that raised it.
  /// </summary>
  public class CalculatorException : Exception
  {
    public CalculatorException(string _Message, string _Source) : base(_Message)
    {
      this.Source = _Source;
    }
  }
}
