// Stand-in for the analyzer's resource strings (Interpreter/Properties/Labels.resx), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    internal static class Labels
    {
        internal static string MULTIPLE_PASSES_CHIPREMOVAL_AXIS_NULL
        {
            get { throw new NotSupportedException("Resource MULTIPLE_PASSES_CHIPREMOVAL_AXIS_NULL is not available."); }
        }

        internal static string MULTIPLE_PASSES_CHIPREMOVAL_FIRSTLINEARMOVEMENT_WRONG_POSITION
        {
            get { throw new NotSupportedException("Resource MULTIPLE_PASSES_CHIPREMOVAL_FIRSTLINEARMOVEMENT_WRONG_POSITION is not available."); }
        }
    }
}
