// Helper G961_InclinedPinsMilling calls under a name that exists nowhere (its PP copy calls InterpreterRuntime.FunctionBinder at the same step).
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Binds a new function to the code element it was parsed from (<see cref="InterpreterRuntime.FunctionBinder"/>).</summary>
    internal static class FunctionAnalyzer
    {
        internal static void AssembleFunction(MacroFunctionBase _Function, CodeElement _CodeElement)
        {
            InterpreterRuntime.FunctionBinder.Initialize(_Function, _CodeElement);
        }
    }
}
