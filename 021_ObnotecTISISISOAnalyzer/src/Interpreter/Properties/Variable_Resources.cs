// Stand-in for the analyzer's resource strings (Interpreter/Properties/Variable_Resources.resx), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Properties
{
    internal static class Variable_Resources
    {
        internal static string UserMacroVariableNotAvailable
        {
            get { throw new NotSupportedException("Resource UserMacroVariableNotAvailable is not available."); }
        }

        internal static string VariableNameNotAvailable
        {
            get { throw new NotSupportedException("Resource VariableNameNotAvailable is not available."); }
        }
    }
}
