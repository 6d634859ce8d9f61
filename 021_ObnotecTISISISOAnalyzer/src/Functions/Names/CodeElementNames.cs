using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The exporter and the function classes name the type of a code element (Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement) by another name than it declares.
    /// </summary>
    internal static class CodeElementNames
    {
        extension(CodeElement _CodeElement)
        {
            /// <summary><see cref="Type"/> under the name the functions use.</summary>
            internal EnumCodeElementType ElementType
            {
                get { return _CodeElement.Type; }
                set { _CodeElement.Type = value; }
            }
        }
    }
}
