using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>The list of a block's auxiliary functions as the TMC language's tool call (TMCISOLanguageBase.SetToolParameters) fills it.</summary>
    internal static class AuxiliaryFunctionList
    {
        /// <summary>Puts the function at the position (<see cref="List{T}.Insert"/>), as the other languages' tool calls insert theirs.</summary>
        internal static void AddFunction(this List<IInterpretableFunction> _Functions, int _Position, IInterpretableFunction _Function)
        {
            _Functions.Insert(_Position, _Function);
        }
    }
}
