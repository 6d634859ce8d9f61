// Stand-in for the analyzer's resource strings (Interpreter/Properties/Messages.resx), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    internal static class Messages
    {
        internal static string DirectionError
        {
            get { throw new NotSupportedException("Resource DirectionError is not available."); }
        }
    }
}
