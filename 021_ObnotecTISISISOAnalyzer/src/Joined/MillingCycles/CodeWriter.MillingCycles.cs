// Helper G961_InclinedPinsMilling calls under a name that exists nowhere (its PP copy calls the modal-state start and end hooks at the same steps).
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Opens the block of the cycle's moves (saves the modal state, <see cref="InterpreterRuntime.FunctionStarter"/>) or, with
    /// <paramref name="_End"/>, closes it (restores it, <see cref="InterpreterRuntime.FunctionFinisher"/>), as the PP copy does
    /// around its moves.
    /// </summary>
    internal static class CodeWriter
    {
        internal static void Write(MacroFunctionBase _Function, bool _End = false)
        {
            if (_End)
                InterpreterRuntime.FunctionFinisher.Run(_Function);
            else
                InterpreterRuntime.FunctionStarter.Run(_Function);
        }
    }
}
