// Binds a new cycle instance to the code element it was created from (G945_PP's CreateInstance), as the other
// cycles' CreateInstance does through SimpleFunction.CodeElement.
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static class FunctionTokenProcessor
    {
        internal static void CheckCodeElementValidity(SimpleFunction _Function, CodeElement _FunctionCodeElement)
        {
            _Function.CodeElement = _FunctionCodeElement;
        }
    }
}
