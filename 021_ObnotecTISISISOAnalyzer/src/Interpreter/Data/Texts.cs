// Stand-in for the analyzer's resource strings (the interpreter's message table), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    internal static partial class Texts
    {
        internal static string msErrorMacroVariableNotSet
        {
            get { throw new NotSupportedException("Resource msErrorMacroVariableNotSet is not available."); }
        }
    }
}
