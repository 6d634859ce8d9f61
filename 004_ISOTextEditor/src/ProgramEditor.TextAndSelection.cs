// Names the main program's search dialog, plot window and edition view
// call on a channel editor, joined to the editor's document, text editor, control and channel.
using ICSharpCode.AvalonEdit.Document;
using Obnotec.DNCLib.Part.Data;

namespace ISOTextEditor
{
    public partial class ProgramEditor
    {
        /// <summary>
        /// The editor's text document (<see cref="Document"/>), the form the document joins use
        /// (Insert, GetLineByOffset); callers that read it as a string use <c>Text.Text</c> in new
        /// code, and the string members of <see cref="TextDocumentStringMembers"/> on original lines.
        /// </summary>
        public TextDocument Text => Document;

        /// <summary>The channel the editor edits, with its command history (<see cref="ProgramChannel"/>).</summary>
        public ProgramChannel Data => ProgramChannel;

        /// <summary>The control the editor belongs to (<see cref="IsoProgramEditor"/>).</summary>
        public ISOProgramEditor ISOProgramEditor => IsoProgramEditor;

        /// <summary>Start offset of the text editor's selection.</summary>
        public int SelectionStart => TextEditor?.SelectionStart ?? 0;

        /// <summary>Length of the text editor's selection.</summary>
        public int SelectionLength => TextEditor?.SelectionLength ?? 0;

        /// <summary>Number of the channel the editor edits (its <see cref="ProgramChannel"/>'s channel number), 0 without a channel.</summary>
        public int ChannelNumber => ProgramChannel == null ? 0 : ProgramChannel.ChannelNumber;

        /// <summary>Drops the text selection a picked plot movement made (the caret stays where it is).</summary>
        public void ClearMovementSelection()
        {
            if (TextEditor != null)
                TextEditor.Select(TextEditor.CaretOffset, 0);
        }

        /// <summary>
        /// Numbers (1-based) of the lines that open a numbered block: the line's code starts with
        /// the block address N followed by a digit.
        /// </summary>
        public System.Collections.Generic.List<int> BlockLineNumbers
        {
            get
            {
                var lNumbers = new System.Collections.Generic.List<int>();
                if (Document == null)
                    return lNumbers;
                foreach (DocumentLine lLine in Document.Lines)
                {
                    string lText = Document.GetText(lLine.Offset, lLine.Length).TrimStart();
                    if (lText.Length > 1 && (lText[0] == 'N' || lText[0] == 'n') && char.IsDigit(lText[1]))
                        lNumbers.Add(lLine.LineNumber);
                }
                return lNumbers;
            }
        }

        /// <summary>Replaces the text of the zone with the value (the zone keeps its place in the document).</summary>
        public void ReplaceValueForLineAt(Data.TextZone _Zone, string _Value)
        {
            if (Document == null || _Zone == null || _Zone.AnchorSegment == null)
                return;
            Document.Replace(_Zone.AnchorSegment.Offset, _Zone.AnchorSegment.Length, _Value ?? string.Empty);
        }
    }
}

namespace ISOTextEditor
{
    /// <summary>
    /// String members the search dialog and edition views read on an editor's text, which they
    /// wrote against the text as a string: answered from the document's text.
    /// </summary>
    public static class TextDocumentStringMembers
    {
        extension(TextDocument _Document)
        {
            /// <summary>Length of the document's text.</summary>
            public int Length => _Document.TextLength;
        }
    }
}
