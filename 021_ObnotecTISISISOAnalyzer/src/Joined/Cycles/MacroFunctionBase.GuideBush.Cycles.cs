// Members G901_ManagementAjustableGuideBush (the macro form of G901) calls on its macro base: the binding to its
// code element, the integer read of its A word with the current value of A as fallback, and the guide-bush
// adjustment, which is the job of the G901 function class ManagementAjustableGuideBush.
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AdjustGuidebushMachine;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Binds a new cycle instance to the code element it was created from, as the other cycles' CreateInstance does.</summary>
        protected void CopyParametersFromCodeElement(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        /// <summary>The programmed integer value of the letter; <paramref name="_Fallback"/> when the letter has none.</summary>
        protected int GetIntegerParameter(string _Letter, double _Fallback)
        {
            return ParameterHasValue(_Letter) ? ParameterValue<int>(_Letter) : (int)_Fallback;
        }

        /// <summary>Current value of the named variable (<see cref="Interpreter.Data.InterpretationDataGeneral.GetVariableValue(string, double)"/>), 0 when it does not exist.</summary>
        protected static double GetVariableValue(MacroFunctionBase _Function, string _VariableName)
        {
            return _Function.InterpretationDataGeneral.GetVariableValue(_VariableName);
        }

        /// <summary>
        /// Adjusts the guide bush to the given type through the G901 function (<see cref="ManagementAjustableGuideBush"/>),
        /// bound to the macro's block; its results become the macro's (<see cref="Memory"/>).
        /// </summary>
        protected static void AdjustableGuideSupport(MacroFunctionBase _Function, int _AdjustType)
        {
            ManagementAjustableGuideBush guideBush = new ManagementAjustableGuideBush();
            guideBush.SetFunctionCodeElement(_Function.CodeElement);
            guideBush.AdjustType = new FunctionParameter<int>(guideBush.AdjustType.ParameterName, _AdjustType, _Function.CodeElement);
            _Function.Memory = guideBush.Interprete(_Function.InterpretationDataGeneral).ToList();
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Words of G901 that are read both as parameter letter and as variable name.</summary>
    internal static class ProgramVariable
    {
        internal const string A = nameof(A);
    }
}
