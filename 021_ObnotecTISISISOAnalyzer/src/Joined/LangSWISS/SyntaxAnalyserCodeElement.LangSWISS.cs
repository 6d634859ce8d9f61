namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>
        /// Whether the block holds the element (it has its code element). The G80x decoder of SwissDT32_5ISO_A
        /// (SyntaxAnalyzer/Language/SwissDT32_5_ISO_A/SwissDT32_5ISO_A.DecodeG800Function.cs) keeps it beside each decoded offset as that offset's "_Present" flag.
        /// </summary>
        public bool IsPresent { get { return this.CodeElement != null; } }

        /// <summary>The text of the element's value (the value token of its code element), as the decoders parse it.</summary>
        public string GetCodeValue() { return this.CodeElement.Value.Value; }
    }
}
