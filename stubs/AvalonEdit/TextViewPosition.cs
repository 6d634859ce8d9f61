// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.TextViewPosition (not served here).
using System;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit
{
    /// <summary>A position in the view: line and column of the document, and the visual column.</summary>
    public struct TextViewPosition : IEquatable<TextViewPosition>, IComparable<TextViewPosition>
    {
        public TextViewPosition(int line, int column, int visualColumn)
        {
            Line = line;
            Column = column;
            VisualColumn = visualColumn;
        }

        public TextViewPosition(int line, int column) : this(line, column, -1) { }

        public TextViewPosition(TextLocation location, int visualColumn) : this(location.Line, location.Column, visualColumn) { }

        public TextViewPosition(TextLocation location) : this(location.Line, location.Column, -1) { }

        public int Line { get; set; }
        public int Column { get; set; }
        public int VisualColumn { get; set; }
        public TextLocation Location
        {
            get { return new TextLocation(Line, Column); }
            set { Line = value.Line; Column = value.Column; }
        }

        public int CompareTo(TextViewPosition other)
        {
            int r = Location.CompareTo(other.Location);
            if (r != 0) return r;
            return VisualColumn.CompareTo(other.VisualColumn);
        }

        public bool Equals(TextViewPosition other)
        {
            return Line == other.Line && Column == other.Column && VisualColumn == other.VisualColumn;
        }

        public override bool Equals(object obj) { return obj is TextViewPosition p && Equals(p); }
        public override int GetHashCode() { return unchecked(Line * 31 + Column * 17 + VisualColumn); }
        public static bool operator ==(TextViewPosition left, TextViewPosition right) { return left.Equals(right); }
        public static bool operator !=(TextViewPosition left, TextViewPosition right) { return !left.Equals(right); }
        public override string ToString() { return "[TextViewPosition Line=" + Line + " Column=" + Column + " VisualColumn=" + VisualColumn + "]"; }
    }
}
