using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Decoders the TMC language's table (TMCISOLanguageBase.GetLanguageSpecificFunctionDecoders.cs) names by other names or that no part of the class declares.</summary>
    public abstract partial class TMCISOLanguageBase
    {
        /// <summary>The kerf turning decoder, declared as <c>G972_PP_KerfTurning</c> (TMCISOLanguageBase.G972KerfTurning.cs).</summary>
        private void G972FunctionKerfTurning(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            this.G972_PP_KerfTurning(_Function, _SyntaxCodeElements, _ProgramContext);
        }

        /// <summary>The G936 (wave chips breaker) decoder: it exists in no part of the class, so it is not available.</summary>
        private void DecodeG936Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            throw new NotSupportedException("TMCISOLanguageBase.DecodeG936Function: target not determined");
        }

        /// <summary>The G960 (inclined thread milling) decoder: it exists in no part of the class (the PTO language has its own), so it is not available.</summary>
        private void DecodeG960Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            throw new NotSupportedException("TMCISOLanguageBase.DecodeG960Function: target not determined");
        }
    }
}
