using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>
        /// Access for the macros' forwarding holders (Joined/Macros/Singletons.Macros.cs) to the protected
        /// members of the macro; each member forwards unchanged to the member of the same name.
        /// </summary>
        internal static class MacroAccess
        {
            internal static void GetResults(MacroFunctionBase _Function, IList<InterpreterResult> _Results) { _Function.GetResults(_Results); }

            internal static void InterpreteFunction(MacroFunctionBase _Function) { _Function.InterpreteFunction(); }

            internal static bool GetPostProcessor(MacroFunctionBase _Function) { return _Function.PostProcessor; }

            internal static void SetPostProcessor(MacroFunctionBase _Function, bool _Value) { _Function.PostProcessor = _Value; }

            internal static void ActivateEnergyOptimization(MacroFunctionBase _Function) { _Function.ActivateEnergyOptimization(); }

            internal static void G95(MacroFunctionBase _Function) { _Function.G95(); }

            internal static void Dwell(MacroFunctionBase _Function, double? _Time) { _Function.Dwell(_Time); }

            internal static void CloseCollet(MacroFunctionBase _Function) { _Function.CloseCollet(); }
        }

        /// <summary>
        /// The snapshot whose channel the predicate (MacroFunctionBase.Matchers.cs) matches against.
        /// </summary>
        private sealed partial class GeneralChannelMatcher
        {
            public InterpretationDataGeneral generalData;
        }
    }
}
