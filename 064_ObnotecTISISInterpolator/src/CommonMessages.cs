// Stand-in for the table of the interpolator's messages. The texts are not part of the source,
// so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.Interpolator
{
  internal static class CommonMessages
  {
    internal const string SEQUENCE_ERROR = "SEQUENCE_ERROR";

    internal static string Get(string _Key)
    {
      throw new NotSupportedException("Message " + _Key + " is not available.");
    }
  }
}
