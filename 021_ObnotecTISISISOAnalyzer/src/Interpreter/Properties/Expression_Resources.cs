// Stand-in for the analyzer's resource strings (Interpreter/Properties/Expression_Resources.resx), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Properties
{
    internal static class Expression_Resources
    {
        internal static string DivideByZero
        {
            get { throw new NotSupportedException("Resource DivideByZero is not available."); }
        }

        internal static string ExpressionError
        {
            get { throw new NotSupportedException("Resource ExpressionError is not available."); }
        }
    }
}
