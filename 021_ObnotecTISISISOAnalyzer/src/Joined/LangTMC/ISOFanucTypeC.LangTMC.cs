// The general parameter reading of the Fanuc C languages that the TMC engraving decoder (TMCISOLanguageBase.ReadEngravingParameters.cs) leaves
// every function other than G973_PP_NumericalEngraving to. Nothing in the code shows what it reads or where it stores it
// (the base languages register no general decoder): target not determined, calling it throws.
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOFanucTypeC
    {
        /// <summary>General reading of a function's parameters: target not determined.</summary>
        protected virtual void ReadFunctionParameters(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) { throw new NotSupportedException("ReadFunctionParameters: target not determined"); }
    }
}
