using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Members the PTO language's decoder table (PtoLanguageBase.FunctionDecoders.cs) names that no part of the class declares.</summary>
    public partial class PtoLanguageBase
    {
        /// <summary>The axis words of a threading move go to the move as for every move (<see cref="ISOLanguageBase.DecodeMoveValues"/>).</summary>
        private void DecodeAxisDestination(MoveFunction _Function, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element)
        {
            this.DecodeMoveValues(_Function, _Element, null);
        }

        /// <summary>The G936 (wave chips breaker) decoder the table registers: it exists in no part of the class, so it is not available.</summary>
        private void DecodeG936PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            throw new NotSupportedException("PtoLanguageBase.DecodeG936PTOFunction: target not determined");
        }
    }
}
