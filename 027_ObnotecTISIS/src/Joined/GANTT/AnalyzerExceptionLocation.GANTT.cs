using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Singletons
{
    /// <summary>Place of an analyzer error in the text: line of its block, column (1-based) of its token in the block.</summary>
    internal sealed class AnalyzerErrorLocation
    {
        internal AnalyzerErrorLocation(int _Line, int _Column)
        {
            Line = _Line;
            Column = _Column;
        }

        internal int Line { get; private set; }

        internal int Column { get; private set; }
    }

    /// <summary>The succession checker groups analyzer errors by the place they stand on.</summary>
    internal static class AnalyzerErrorLocationExtensions
    {
        extension(ISOAnalyzerException _Exception)
        {
            /// <summary>The error's block line and its token's column in the block (1 without a token; line 0 without a block).</summary>
            internal AnalyzerErrorLocation Location
            {
                get
                {
                    int line = _Exception.Block != null ? _Exception.Block.Line : 0;
                    int column = _Exception.Token != null && _Exception.Block != null ? _Exception.Token.Offset - _Exception.Block.StartOffset + 1 : 1;
                    return new AnalyzerErrorLocation(line, column);
                }
            }
        }
    }
}
