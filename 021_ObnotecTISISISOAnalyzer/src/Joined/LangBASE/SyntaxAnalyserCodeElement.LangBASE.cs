using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>Values the base languages (SyntaxAnalyzer/Language) keep on a parsed element, and names they read it by.</summary>
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Text the editor shows for the element once decoded (what it was read as).</summary>
        public string DecodedValue { get; set; }

        /// <summary>Whether the editor filters the element once decoded.</summary>
        public bool MarkedToFilter { get; set; }

        /// <summary>Identifier of the syntax entry the element was recognised by; none when it was not (TMCISOLanguageAsiaMachine.cs tests it).</summary>
        public int? SyntaxId { get; set; }

        /// <summary>Whether the element is posted with the comments of the block (the PTO G961 decoder sets it).</summary>
        public bool PostingComments { get; set; }

        /// <summary>Number of the program block the element is linked to (the PTO G980 decoder links it to the cycle's block).</summary>
        public int LinkedBlock { get; set; }

        /// <summary>Whether the word's value is written as an expression (its value token is an expression).</summary>
        public bool IsWordValueExpression
        {
            get { return this.CodeElement != null && this.CodeElement.Value != null && this.CodeElement.Value.Type == EnumTokenType.Expression; }
        }

        /// <summary>The block the element belongs to (<see cref="CodeElement.Block"/>).</summary>
        public Block ParamIsBlock { get { return this.CodeElement.Block; } }

        /// <summary>The value token of the element (<see cref="CodeElement.Value"/>), whose text is the instruction's number.</summary>
        public Token GetInstructionStringFromChildren() { return this.CodeElement.Value; }
    }
}
