using System.Collections.Generic;
using System.Windows.Media;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>
    /// What the base language's M-code treatment (ISOLanguageBase.MCodeTreatment.cs) and the TMC G987 decoder (TMCISOLanguageBase.DecodeG987Function.cs)
    /// read and keep on a parsed element: the block it belongs to, read through the element's code element.
    /// </summary>
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>The code elements of the block the element belongs to (<see cref="Block.CodeElements"/> of <see cref="CodeElement"/>).</summary>
        public List<CodeElement> CodeElements
        {
            get { return this.CodeElement.Block.CodeElements; }
        }

        /// <summary>Whether the element is a comment (its code element is of the comment type).</summary>
        public bool IsComment
        {
            get { return this.CodeElement != null && this.CodeElement.Type == EnumCodeElementType.Comment; }
        }

        /// <summary>Whether the block is kept for the tape search only; the M-code treatment sets it on a block it has turned into a function, so that later passes skip it.</summary>
        public bool IsTapeSearchOnly { get; set; }

        /// <summary>Nesting level of the block.</summary>
        public int NumberBlockNesting { get; set; }

        /// <summary>Blocks disabled for the block (handed to the functions built from it).</summary>
        public List<Block> DisabledBlocks { get; set; } = new List<Block>();

        /// <summary>Colour the editor shows the element's label in.</summary>
        public Color LabelColor
        {
            // Kept boxed, so the element's own layout does not need the WPF assembly that declares Color.
            get { return this.m_LabelColor == null ? default(Color) : (Color)this.m_LabelColor; }
            set { this.m_LabelColor = value; }
        }

        private object m_LabelColor;
    }
}
