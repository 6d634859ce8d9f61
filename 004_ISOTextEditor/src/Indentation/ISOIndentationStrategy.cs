/*
 * Meets AvalonEdit's indentation interface with methods that change nothing, so neither single
 * lines nor ranges get automatic indentation.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Indentation;

namespace ISOTextEditor.Indentation
{
    #pragma warning disable S1186
    public class ISOIndentationStrategy : IIndentationStrategy
    {
        public void IndentLine(TextDocument document, DocumentLine line)
        {
        }

        public void IndentLines(TextDocument document, int beginLine, int endLine)
        {
        }
    }
}
