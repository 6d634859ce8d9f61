// Names under which the machining cycles (src/Cycles/) bind a new cycle instance to the code element it was
// created from in CreateInstance; each sets SimpleFunction.CodeElement, as HexaLobeMillingCycle.CreateInstance
// does with an object initializer.
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        protected void ReadFunctionTokens(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        protected void InitializeWith(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        protected void InitializeData(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        protected void FillFromCodeElement(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        protected void CreateFromCodeElement(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        /// <summary>Opens the cycle (G949_PP_ManagementUserSocket), as FunctionStarter does in the other cycles.</summary>
        protected void InitInterpreteFunction() { PushModalState(); }

        /// <summary>Closes the cycle (G949_PP_ManagementUserSocket), as FunctionFinisher does in the other cycles.</summary>
        protected void EndInterpreteFunction() { PopModalState(); }

        protected void InitFunctionCodeElement(MacroFunctionBase _Function, CodeElement _FunctionCodeElement) { _Function.CodeElement = _FunctionCodeElement; }

        protected void CopyMachineFunctionValues(MacroFunctionBase _Function, CodeElement _FunctionCodeElement) { _Function.CodeElement = _FunctionCodeElement; }
    }
}
