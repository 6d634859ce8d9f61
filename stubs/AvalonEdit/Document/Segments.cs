// Stand-in for AvalonEdit's segment types (ICSharpCode.AvalonEdit.Document: ISegment, SimpleSegment,
// TextSegment, AnchorSegment, DocumentLine, TextLocation, DocumentChangeEventArgs), not served here.
using System;

namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>A range of a text: start offset, length and end offset.</summary>
    public interface ISegment
    {
        int Offset { get; }
        int Length { get; }
        int EndOffset { get; }
    }

    /// <summary>A fixed range.</summary>
    public struct SimpleSegment : ISegment, IEquatable<SimpleSegment>
    {
        public static readonly SimpleSegment Invalid = new SimpleSegment(-1, -1);

        public readonly int Offset;
        public readonly int Length;

        public SimpleSegment(int offset, int length)
        {
            Offset = offset;
            Length = length;
        }

        public int EndOffset { get { return Offset + Length; } }

        int ISegment.Offset { get { return Offset; } }
        int ISegment.Length { get { return Length; } }

        public bool Equals(SimpleSegment other) { return Offset == other.Offset && Length == other.Length; }
        public override bool Equals(object obj) { return obj is SimpleSegment s && Equals(s); }
        public override int GetHashCode() { return unchecked(Offset + 10301 * Length); }
        public static bool operator ==(SimpleSegment left, SimpleSegment right) { return left.Equals(right); }
        public static bool operator !=(SimpleSegment left, SimpleSegment right) { return !left.Equals(right); }
        public override string ToString() { return "[Offset=" + Offset + ", Length=" + Length + "]"; }
    }

    /// <summary>A range that a TextSegmentCollection keeps in step with its document.</summary>
    public class TextSegment : ISegment
    {
        private int m_StartOffset;
        private int m_Length;

        internal object OwnerCollection;

        public int StartOffset
        {
            get { return m_StartOffset; }
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException(nameof(value), "Offset must not be negative");
                m_StartOffset = value;
            }
        }

        public int EndOffset
        {
            get { return m_StartOffset + m_Length; }
            set
            {
                int newLength = value - m_StartOffset;
                if (newLength < 0) throw new ArgumentOutOfRangeException(nameof(value), "EndOffset must be greater or equal to StartOffset");
                Length = newLength;
            }
        }

        public int Length
        {
            get { return m_Length; }
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException(nameof(value), "Length must not be negative");
                m_Length = value;
            }
        }

        int ISegment.Offset { get { return StartOffset; } }

        /// <summary>Moves the segment without notifying its collection (used by the collection).</summary>
        internal void SetBounds(int start, int length)
        {
            m_StartOffset = start;
            m_Length = length;
        }

        public override string ToString()
        {
            return "[" + GetType().Name + " Offset=" + StartOffset + " Length=" + Length + " EndOffset=" + EndOffset + "]";
        }
    }

    /// <summary>A range whose ends are two anchors, so it follows the edits of its document.</summary>
    public sealed class AnchorSegment : ISegment
    {
        private readonly TextAnchor m_Start;
        private readonly TextAnchor m_End;

        public AnchorSegment(TextDocument document, int offset, int length)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            m_Start = document.CreateAnchor(offset);
            m_Start.SurviveDeletion = true;
            m_Start.MovementType = AnchorMovementType.AfterInsertion;
            m_End = document.CreateAnchor(offset + length);
            m_End.SurviveDeletion = true;
            m_End.MovementType = AnchorMovementType.BeforeInsertion;
        }

        public int Offset { get { return m_Start.Offset; } }

        public int Length { get { return Math.Max(0, m_End.Offset - m_Start.Offset); } }

        public int EndOffset { get { return Math.Max(m_Start.Offset, m_End.Offset); } }

        public override string ToString()
        {
            return "[Offset=" + Offset + ", EndOffset=" + EndOffset + "]";
        }
    }

    /// <summary>A line of a document, without or with its delimiter.</summary>
    public interface IDocumentLine : ISegment
    {
        IDocumentLine PreviousLine { get; }
        IDocumentLine NextLine { get; }
    }

    /// <summary>A line of a TextDocument; the object lives on while the line is edited.</summary>
    public sealed class DocumentLine : IDocumentLine
    {
        private readonly TextDocument m_Document;

        internal DocumentLine(TextDocument document)
        {
            m_Document = document;
        }

        /// <summary>Offset of the line start.</summary>
        public int Offset { get; internal set; }

        /// <summary>Length without the delimiter.</summary>
        public int Length { get; internal set; }

        public int EndOffset { get { return Offset + Length; } }

        /// <summary>Length with the delimiter.</summary>
        public int TotalLength { get { return Length + DelimiterLength; } }

        /// <summary>0 for the last line, 1 for \n or \r, 2 for \r\n.</summary>
        public int DelimiterLength { get; internal set; }

        /// <summary>1-based number of the line.</summary>
        public int LineNumber { get; internal set; }

        public bool IsDeleted { get; internal set; }

        public DocumentLine PreviousLine { get { return IsDeleted ? null : m_Document.GetLineAt(LineNumber - 2); } }

        public DocumentLine NextLine { get { return IsDeleted ? null : m_Document.GetLineAt(LineNumber); } }

        IDocumentLine IDocumentLine.PreviousLine { get { return PreviousLine; } }
        IDocumentLine IDocumentLine.NextLine { get { return NextLine; } }

        public override string ToString()
        {
            if (IsDeleted) return "[DocumentLine deleted]";
            return "[DocumentLine Number=" + LineNumber + " Offset=" + Offset + " Length=" + Length + "]";
        }
    }

    /// <summary>A 1-based line and column.</summary>
    public struct TextLocation : IComparable<TextLocation>, IEquatable<TextLocation>
    {

        private readonly int m_Line;
        private readonly int m_Column;

        public TextLocation(int line, int column)
        {
            m_Line = line;
            m_Column = column;
        }

        public int Line { get { return m_Line; } }
        public int Column { get { return m_Column; } }

        public int CompareTo(TextLocation other)
        {
            if (m_Line != other.m_Line) return m_Line.CompareTo(other.m_Line);
            return m_Column.CompareTo(other.m_Column);
        }

        public bool Equals(TextLocation other) { return m_Line == other.m_Line && m_Column == other.m_Column; }
        public override bool Equals(object obj) { return obj is TextLocation l && Equals(l); }
        public override int GetHashCode() { return unchecked(191 * m_Line.GetHashCode() ^ m_Column.GetHashCode()); }
        public static bool operator ==(TextLocation left, TextLocation right) { return left.Equals(right); }
        public static bool operator !=(TextLocation left, TextLocation right) { return !left.Equals(right); }
        public static bool operator <(TextLocation left, TextLocation right) { return left.CompareTo(right) < 0; }
        public static bool operator >(TextLocation left, TextLocation right) { return left.CompareTo(right) > 0; }
        public static bool operator <=(TextLocation left, TextLocation right) { return left.CompareTo(right) <= 0; }
        public static bool operator >=(TextLocation left, TextLocation right) { return left.CompareTo(right) >= 0; }
        public override string ToString() { return "(Line " + m_Line + ", Col " + m_Column + ")"; }
    }

    /// <summary>A read-only text.</summary>
    public interface ITextSource
    {
        string Text { get; }
        int TextLength { get; }
    }

    internal sealed class StringTextSource : ITextSource
    {
        public StringTextSource(string text) { Text = text; }
        public string Text { get; private set; }
        public int TextLength { get { return Text.Length; } }
    }

    /// <summary>One change of a document: at Offset, RemovedText was replaced by InsertedText.</summary>
    public class DocumentChangeEventArgs : EventArgs
    {
        public DocumentChangeEventArgs(int offset, string removedText, string insertedText)
        {
            if (offset < 0) throw new ArgumentOutOfRangeException(nameof(offset), offset, "offset must not be negative");
            Offset = offset;
            RemovedText = new StringTextSource(removedText ?? string.Empty);
            InsertedText = new StringTextSource(insertedText ?? string.Empty);
        }

        public int Offset { get; private set; }
        public ITextSource RemovedText { get; private set; }
        public ITextSource InsertedText { get; private set; }
        public int RemovalLength { get { return RemovedText.TextLength; } }
        public int InsertionLength { get { return InsertedText.TextLength; } }
    }
}
