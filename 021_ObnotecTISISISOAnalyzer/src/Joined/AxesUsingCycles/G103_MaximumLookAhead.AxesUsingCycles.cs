// G103 (maximum look-ahead), as G920 reaches it: the spindle axis whose actual value changes position is registered
// with it. No G103 function or caller shows what the registration records or who reads it.
using System;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    internal static partial class G103_MaximumLookAhead
    {
        /// <summary>Registers the spindle axis whose actual value changes position (G920); not determined.</summary>
        internal static void RegisterSpindleAxisActualValuePositionChanging(MacroFunctionBase _Function, VariableValue _SpindleAxis, bool _OnSecondSpindle)
        {
            throw new NotSupportedException("RegisterSpindleAxisActualValuePositionChanging: target not determined");
        }
    }
}
