// The edition view asks whether a program line holds a block: what is left of the
// line without its comments (in parentheses or after ';'), its block number (N...) and blanks.
using System.Text.RegularExpressions;

namespace Obnotec.TISIS.Document
{
    /// <summary>Reads one line of an ISO program.</summary>
    public class ProgramLineParser
    {
        private static readonly Regex s_Comments = new Regex(@"\([^)]*\)?|;.*$", RegexOptions.Compiled);
        private static readonly Regex s_BlockNumber = new Regex(@"^\s*[Nn]\d+", RegexOptions.Compiled);

        /// <summary>The line read: its block (the code without comments and block number).</summary>
        public ParsedProgramLine ParseLine(string _Line)
        {
            string lCode = s_Comments.Replace(_Line ?? string.Empty, string.Empty);
            lCode = s_BlockNumber.Replace(lCode, string.Empty).Trim();
            return new ParsedProgramLine(new ParsedProgramBlock(lCode));
        }
    }

    /// <summary>A program line read by <see cref="ProgramLineParser"/>.</summary>
    public sealed class ParsedProgramLine
    {
        public ParsedProgramLine(ParsedProgramBlock _Block)
        {
            Block = _Block;
        }

        /// <summary>The block of the line.</summary>
        public ParsedProgramBlock Block { get; }
    }

    /// <summary>The code of a program line.</summary>
    public sealed class ParsedProgramBlock
    {
        public ParsedProgramBlock(string _Code)
        {
            Code = _Code;
        }

        /// <summary>The code (no comments, no block number).</summary>
        public string Code { get; }

        /// <summary>The line holds no code.</summary>
        public bool IsEmpty => string.IsNullOrEmpty(Code);
    }

}
