// Stand-in for the analyzer's resource strings (Interpreter/Properties/SynchronizationStack_Resources.resx), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Properties
{
    internal static class SynchronizationStack_Resources
    {
        internal static string InvalidSynchronization
        {
            get { throw new NotSupportedException("Resource InvalidSynchronization is not available."); }
        }
    }
}
