// The blocks (lines) of the program document an assistant refreshes its parameter list from
// (ParameterListChanged(function, document.Blocks.OfType<BlockFunction>())): each line of the document as a
// block with its text. Refreshing the parameter list reads the programmed values of the function in the
// assistant's editor (InitializeValue).
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.AvalonEdit.Document;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    /// <summary>A block (line) of the program.</summary>
    public class BlockFunction
    {
        public BlockFunction(DocumentLine _Line, string _Text)
        {
            Line = _Line;
            Text = _Text;
        }

        /// <summary>The line of the block.</summary>
        public DocumentLine Line { get; private set; }

        /// <summary>The text of the block.</summary>
        public string Text { get; private set; }
    }

    internal static class TextDocumentBlocks
    {
        extension(TextDocument _Document)
        {
            /// <summary>The blocks of the document, one per line.</summary>
            internal IEnumerable<object> Blocks
            {
                get { return _Document.Lines.Select(l => (object)new BlockFunction(l, _Document.GetText(l.Offset, l.Length))); }
            }
        }
    }

    public abstract partial class ISOAssistantBase
    {
        /// <summary>Refreshes the parameter list of the function from the program (its programmed values).</summary>
        protected void ParameterListChanged(IFunction _Function, List<BlockFunction> _Blocks)
        {
            if (_Blocks != null && _Blocks.Count > 0)
            {
                InitializeValue(_Function, m_ProgramEditor);
            }
        }
    }
}
