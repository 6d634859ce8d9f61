using System;

namespace Obnotec.TISIS.Interpolator.CustomExceptions
{
  /// <summary>
  /// Error of the interpolation; the second argument names the file that raised it.
  /// </summary>
  public class VIWException : Exception
  {
    public VIWException(string _Message, string _Source) : base(_Message)
    {
      this.Source = _Source;
    }
  }
}
