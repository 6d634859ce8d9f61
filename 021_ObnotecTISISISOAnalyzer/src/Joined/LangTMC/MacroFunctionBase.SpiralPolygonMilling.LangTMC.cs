// Calls the TMC G982 decoder (TMCISOLanguageBase.DecodeG982Function.cs) makes on the cycle it fills (its SetParameter is the one of
// Joined/LangPTO/PtoNames.LangPTO.cs): the element a parameter was read from is flagged as given (SyntaxAnalyserCodeElement.Processed).
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    internal static class SpiralPolygonMillingNames
    {
        extension(MacroFunctionBase _Cycle)
        {
            /// <summary>Flags the element a parameter of the cycle was read from as given (<see cref="SyntaxAnalyserCodeElement.Processed"/>).</summary>
            public void SetParameterValueSpecified(SyntaxAnalyserCodeElement _Element, bool _Specified)
            {
                _Element.Processed = _Specified;
            }
        }
    }
}
