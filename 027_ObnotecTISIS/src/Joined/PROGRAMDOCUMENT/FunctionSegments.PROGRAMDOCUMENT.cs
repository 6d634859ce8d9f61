// The text positions of an analysed function as the document's function lookup and the
// tool manager read them: its command line (key token to value token), its block as text segment and
// line of code elements, and the value token of a code element.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.Document
{
    /// <summary>The command of a function in the text: from its key token to its value token.</summary>
    public class FunctionCommandLine
    {
        public FunctionCommandLine(Token _StartSegment, Token _EndSegment)
        {
            StartSegment = _StartSegment;
            EndSegment = _EndSegment;
        }

        public Token StartSegment { get; private set; }

        public Token EndSegment { get; private set; }
    }

    public static class FunctionSegmentsExtensions
    {
        extension(IFunction _Function)
        {
            /// <summary>The function's command in the text (null when the function has no code element).</summary>
            public FunctionCommandLine CommandLine => _Function.CodeElement == null ? null : new FunctionCommandLine(_Function.CodeElement.Key, _Function.CodeElement.Value ?? _Function.CodeElement.Key);

            /// <summary>The text segment of the function (its block).</summary>
            public Block TextSegment => _Function.Block;

            /// <summary>The line of code elements the function stands on (its block).</summary>
            public Block CodeElementLine => _Function.Block;
        }

        extension(CodeElement _Element)
        {
            /// <summary>The value token of the code element.</summary>
            public Token Token => _Element.Value;
        }

        extension(Token _Token)
        {
            /// <summary>The offset of the token in the text (<see cref="Token.Offset"/>).</summary>
            public int Index => _Token.Offset;
        }
    }
}
