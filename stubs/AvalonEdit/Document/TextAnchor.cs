// Stand-in for AvalonEdit's TextAnchor, ITextAnchor and AnchorMovementType
// (ICSharpCode.AvalonEdit.Document), not served here: an offset that follows the edits of its document.
using System;

namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>Where an anchor at the insertion offset goes when text is inserted there.</summary>
    public enum AnchorMovementType
    {
        /// <summary>As the insertion says; a plain insertion leaves the anchor before the new text.</summary>
        Default,
        BeforeInsertion,
        AfterInsertion
    }

    public interface ITextAnchor
    {
        int Offset { get; }
        int Line { get; }
        int Column { get; }
    }

    /// <summary>An offset in a document that moves with the text inserted or removed before it.</summary>
    public sealed class TextAnchor : ITextAnchor
    {
        private readonly TextDocument m_Document;
        private int m_Offset;

        internal TextAnchor(TextDocument document, int offset)
        {
            m_Document = document;
            m_Offset = offset;
        }

        public TextDocument Document { get { return m_Document; } }

        public AnchorMovementType MovementType { get; set; }

        /// <summary>When true, a removal around the anchor moves it to the removal offset instead of deleting it.</summary>
        public bool SurviveDeletion { get; set; }

        public bool IsDeleted { get; private set; }

        public event EventHandler Deleted;

        public int Offset
        {
            get
            {
                if (IsDeleted) throw new InvalidOperationException("The anchor was deleted.");
                return m_Offset;
            }
        }

        public int Line { get { return m_Document.GetLineByOffset(Offset).LineNumber; } }

        public int Column
        {
            get
            {
                int offset = Offset;
                return offset - m_Document.GetLineByOffset(offset).Offset + 1;
            }
        }

        public TextLocation Location { get { return m_Document.GetLocation(Offset); } }

        internal void SetOffset(int offset) { m_Offset = offset; }

        internal void MarkDeleted() { IsDeleted = true; }

        internal void RaiseDeleted() { Deleted?.Invoke(this, EventArgs.Empty); }

        public override string ToString()
        {
            return "[TextAnchor Offset=" + m_Offset + "]";
        }
    }
}
