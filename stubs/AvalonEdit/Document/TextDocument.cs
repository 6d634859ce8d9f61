// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Document.TextDocument (not served here):
// the text, its lines and offsets, anchors and change events, computed for real.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>A text with its lines (split at \r\n, \n and \r), anchors and change events.</summary>
    public class TextDocument : INotifyPropertyChanged
    {
        private readonly StringBuilder m_Text = new StringBuilder();
        private readonly List<DocumentLine> m_Lines = new List<DocumentLine>();
        private readonly List<WeakReference<TextAnchor>> m_Anchors = new List<WeakReference<TextAnchor>>();
        private readonly UndoStack m_UndoStack;
        private int m_UpdateNesting;
        private int m_LineCountAtUpdateStart;
        private bool m_ChangedDuringUpdate;
        private string m_FileName;

        public TextDocument() : this(string.Empty) { }

        public TextDocument(string initialText)
        {
            m_UndoStack = new UndoStack(this);
            m_Lines.Add(new DocumentLine(this) { Offset = 0, Length = 0, DelimiterLength = 0, LineNumber = 1 });
            if (!string.IsNullOrEmpty(initialText))
            {
                m_UndoStack.Suspend();
                Insert(0, initialText);
                m_UndoStack.Resume();
            }
        }

        public TextDocument(IEnumerable<char> initialText) : this(initialText == null ? string.Empty : new string(new List<char>(initialText).ToArray())) { }

        /// <summary>The whole text; setting it replaces the whole text.</summary>
        public string Text
        {
            get { return m_Text.ToString(); }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                Replace(0, m_Text.Length, value);
            }
        }

        public int TextLength { get { return m_Text.Length; } }

        public int LineCount { get { return m_Lines.Count; } }

        public IList<DocumentLine> Lines { get { return m_Lines.AsReadOnly(); } }

        public UndoStack UndoStack { get { return m_UndoStack; } }

        public string FileName
        {
            get { return m_FileName; }
            set
            {
                if (m_FileName == value) return;
                m_FileName = value;
                OnPropertyChanged("FileName");
            }
        }

        public event EventHandler<DocumentChangeEventArgs> Changed;
        public event EventHandler TextChanged;
        public event EventHandler UpdateFinished;
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        // ---- reading ----

        public char GetCharAt(int offset)
        {
            if (offset < 0 || offset >= m_Text.Length) throw new ArgumentOutOfRangeException(nameof(offset));
            return m_Text[offset];
        }

        public string GetText(int offset, int length)
        {
            CheckRange(offset, length);
            return m_Text.ToString(offset, length);
        }

        public string GetText(ISegment segment)
        {
            if (segment == null) throw new ArgumentNullException(nameof(segment));
            return GetText(segment.Offset, segment.Length);
        }

        public DocumentLine GetLineByNumber(int number)
        {
            if (number < 1 || number > m_Lines.Count)
                throw new ArgumentOutOfRangeException(nameof(number), number, "Value must be between 1 and " + m_Lines.Count);
            return m_Lines[number - 1];
        }

        public DocumentLine GetLineByOffset(int offset)
        {
            if (offset < 0 || offset > m_Text.Length)
                throw new ArgumentOutOfRangeException(nameof(offset), offset, "0 <= offset <= " + m_Text.Length);
            return m_Lines[FindLineIndex(offset)];
        }

        public int GetOffset(TextLocation location)
        {
            return GetOffset(location.Line, location.Column);
        }

        /// <summary>Offset of a 1-based line and column; the column is clamped to the line.</summary>
        public int GetOffset(int line, int column)
        {
            DocumentLine docLine = GetLineByNumber(line);
            if (column <= 0) return docLine.Offset;
            if (column > docLine.Length) return docLine.EndOffset;
            return docLine.Offset + column - 1;
        }

        public TextLocation GetLocation(int offset)
        {
            DocumentLine line = GetLineByOffset(offset);
            return new TextLocation(line.LineNumber, offset - line.Offset + 1);
        }

        // ---- changing ----

        public void Insert(int offset, string text)
        {
            Replace(offset, 0, text, AnchorMovementType.Default);
        }

        public void Insert(int offset, string text, AnchorMovementType defaultAnchorMovementType)
        {
            Replace(offset, 0, text, defaultAnchorMovementType);
        }

        public void Remove(ISegment segment)
        {
            Replace(segment.Offset, segment.Length, string.Empty);
        }

        public void Remove(int offset, int length)
        {
            Replace(offset, length, string.Empty);
        }

        public void Replace(ISegment segment, string text)
        {
            Replace(segment.Offset, segment.Length, text);
        }

        public void Replace(int offset, int length, string text)
        {
            Replace(offset, length, text, AnchorMovementType.Default);
        }

        private void Replace(int offset, int length, string text, AnchorMovementType insertionMovement)
        {
            if (text == null) throw new ArgumentNullException(nameof(text));
            CheckRange(offset, length);
            if (length == 0 && text.Length == 0) return;
            string removed = m_Text.ToString(offset, length);
            ApplyChange(new DocumentChangeEventArgs(offset, removed, text), insertionMovement, true);
        }

        /// <summary>Applies one change: text, lines, anchors, undo record and events.</summary>
        internal void ApplyChange(DocumentChangeEventArgs e, AnchorMovementType insertionMovement, bool record)
        {
            BeginUpdate();
            try
            {
                int oldLineCount = m_Lines.Count;
                m_Text.Remove(e.Offset, e.RemovalLength);
                m_Text.Insert(e.Offset, e.InsertedText.Text);
                UpdateLines(e.Offset, e.RemovalLength, e.InsertionLength);
                List<TextAnchor> deleted = UpdateAnchors(e.Offset, e.RemovalLength, e.InsertionLength, insertionMovement);
                if (record) m_UndoStack.Push(e);
                m_ChangedDuringUpdate = true;
                Changed?.Invoke(this, e);
                foreach (TextAnchor anchor in deleted) anchor.RaiseDeleted();
                if (e.RemovalLength != e.InsertionLength) OnPropertyChanged("TextLength");
            }
            finally
            {
                EndUpdate();
            }
        }

        public void BeginUpdate()
        {
            if (m_UpdateNesting++ == 0)
            {
                m_LineCountAtUpdateStart = m_Lines.Count;
                m_ChangedDuringUpdate = false;
                m_UndoStack.StartUndoGroup();
            }
        }

        public void EndUpdate()
        {
            if (m_UpdateNesting == 0) throw new InvalidOperationException("EndUpdate() was called without a matching BeginUpdate()");
            if (--m_UpdateNesting == 0)
            {
                m_UndoStack.EndUndoGroup();
                if (m_ChangedDuringUpdate)
                {
                    m_ChangedDuringUpdate = false;
                    TextChanged?.Invoke(this, EventArgs.Empty);
                    OnPropertyChanged("Text");
                    if (m_LineCountAtUpdateStart != m_Lines.Count) OnPropertyChanged("LineCount");
                }
                UpdateFinished?.Invoke(this, EventArgs.Empty);
            }
        }

        // ---- anchors ----

        public TextAnchor CreateAnchor(int offset)
        {
            if (offset < 0 || offset > m_Text.Length)
                throw new ArgumentOutOfRangeException(nameof(offset), offset, "0 <= offset <= " + m_Text.Length);
            var anchor = new TextAnchor(this, offset);
            m_Anchors.Add(new WeakReference<TextAnchor>(anchor));
            return anchor;
        }

        /// <summary>A segment from offset over length whose two ends are anchors that follow the edits.</summary>
        public AnchorSegment CreateAnchor(int offset, int length)
        {
            return new AnchorSegment(this, offset, length);
        }

        private List<TextAnchor> UpdateAnchors(int offset, int removalLength, int insertionLength, AnchorMovementType insertionMovement)
        {
            var deleted = new List<TextAnchor>();
            int removalEnd = offset + removalLength;
            for (int i = m_Anchors.Count - 1; i >= 0; i--)
            {
                TextAnchor anchor;
                if (!m_Anchors[i].TryGetTarget(out anchor))
                {
                    m_Anchors.RemoveAt(i);
                    continue;
                }
                int pos = anchor.Offset;
                if (pos < offset) continue;
                if (pos > removalEnd)
                {
                    // after the changed range: shifted by the change in length
                    anchor.SetOffset(pos - removalLength + insertionLength);
                    continue;
                }
                if (pos > offset && pos < removalEnd && !anchor.SurviveDeletion)
                {
                    anchor.MarkDeleted();
                    m_Anchors.RemoveAt(i);
                    deleted.Add(anchor);
                    continue;
                }
                // a replacement is a removal, which brings the anchor to the change offset, then an
                // insertion there, which leaves it before or after the new text as its movement type says
                AnchorMovementType movement = anchor.MovementType == AnchorMovementType.Default ? insertionMovement : anchor.MovementType;
                anchor.SetOffset(movement == AnchorMovementType.AfterInsertion ? offset + insertionLength : offset);
            }
            deleted.Reverse();
            return deleted;
        }

        // ---- lines ----

        private int FindLineIndex(int offset)
        {
            int lo = 0, hi = m_Lines.Count - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (m_Lines[mid].Offset <= offset) lo = mid; else hi = mid - 1;
            }
            return lo;
        }

        /// <summary>Re-splits the lines touched by a change and shifts the lines after it.</summary>
        private void UpdateLines(int offset, int removalLength, int insertionLength)
        {
            int delta = insertionLength - removalLength;
            // old range [offset, offset + removalLength]; include the line before for \r + \n joins
            int first = FindLineIndex(offset);
            if (first > 0) first--;
            int last = FindLineIndex(offset + removalLength);
            if (last < m_Lines.Count - 1) last++;
            int start = m_Lines[first].Offset;
            int oldEnd = m_Lines[last].Offset + m_Lines[last].TotalLength;
            int newEnd = oldEnd + delta;

            var fresh = new List<DocumentLine>();
            int pos = start;
            int lineStart = start;
            while (pos < newEnd)
            {
                char c = m_Text[pos];
                if (c == '\n' || c == '\r')
                {
                    int delimiter = (c == '\r' && pos + 1 < m_Text.Length && m_Text[pos + 1] == '\n') ? 2 : 1;
                    fresh.Add(new DocumentLine(this) { Offset = lineStart, Length = pos - lineStart, DelimiterLength = delimiter });
                    pos += delimiter;
                    lineStart = pos;
                }
                else pos++;
            }
            bool isDocumentEnd = last == m_Lines.Count - 1;
            if (isDocumentEnd || lineStart < newEnd)
            {
                // the last line of the document has no delimiter
                fresh.Add(new DocumentLine(this) { Offset = lineStart, Length = newEnd - lineStart, DelimiterLength = 0 });
            }

            // Line objects live on as AvalonEdit's do: the lines up to the one holding the change
            // offset keep their objects (with their new length), so do the unchanged lines after
            // the removed range; the lines in between are deleted.
            int oldCount = last - first + 1;
            List<DocumentLine> old = m_Lines.GetRange(first, oldCount);
            int head = 0;
            while (head < oldCount && head < fresh.Count && old[head].Offset <= offset)
            {
                old[head].Offset = fresh[head].Offset;
                old[head].Length = fresh[head].Length;
                old[head].DelimiterLength = fresh[head].DelimiterLength;
                fresh[head] = old[head];
                head++;
            }
            int tail = 0;
            while (tail < oldCount - head && tail < fresh.Count - head)
            {
                DocumentLine o = old[oldCount - 1 - tail];
                DocumentLine n = fresh[fresh.Count - 1 - tail];
                if (o.Offset < offset + removalLength || o.Offset + delta != n.Offset
                    || o.Length != n.Length || o.DelimiterLength != n.DelimiterLength)
                    break;
                o.Offset = n.Offset;
                fresh[fresh.Count - 1 - tail] = o;
                tail++;
            }
            for (int i = head; i < oldCount - tail; i++) old[i].IsDeleted = true;
            m_Lines.RemoveRange(first, oldCount);
            m_Lines.InsertRange(first, fresh);
            for (int i = first + fresh.Count; i < m_Lines.Count; i++) m_Lines[i].Offset += delta;
            for (int i = first; i < m_Lines.Count; i++) m_Lines[i].LineNumber = i + 1;
        }

        internal DocumentLine GetLineAt(int index)
        {
            return index >= 0 && index < m_Lines.Count ? m_Lines[index] : null;
        }

        private void CheckRange(int offset, int length)
        {
            if (offset < 0 || offset > m_Text.Length)
                throw new ArgumentOutOfRangeException(nameof(offset), offset, "0 <= offset <= " + m_Text.Length);
            if (length < 0 || offset + length > m_Text.Length)
                throw new ArgumentOutOfRangeException(nameof(length), length, "0 <= length, offset(" + offset + ")+length <= " + m_Text.Length);
        }
    }
}
