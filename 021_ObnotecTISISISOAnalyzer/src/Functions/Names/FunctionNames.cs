using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The exporter and the function classes name the code element of a function (Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction) as its source.
    /// </summary>
    internal static class FunctionNames
    {
        extension(IFunction _Function)
        {
            /// <summary><see cref="CodeElement"/> under the name the functions use.</summary>
            internal CodeElement Source
            {
                get { return _Function.CodeElement; }
            }
        }
    }
}
