// Stand-in for AvalonEdit's TextSegmentCollection<T> (ICSharpCode.AvalonEdit.Document), not served here:
// segments kept in start order, found by offset, and moved with the edits of the document they follow.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ICSharpCode.AvalonEdit.Document
{
    public sealed class TextSegmentCollection<T> : ICollection<T>, IReadOnlyCollection<T> where T : TextSegment
    {
        private readonly List<T> m_Segments = new List<T>();

        public TextSegmentCollection()
        {
        }

        /// <summary>A collection whose segments follow the changes of the document.</summary>
        public TextSegmentCollection(TextDocument textDocument)
        {
            if (textDocument == null) throw new ArgumentNullException(nameof(textDocument));
            textDocument.Changed += OnDocumentChanged;
        }

        public int Count { get { return m_Segments.Count; } }

        bool ICollection<T>.IsReadOnly { get { return false; } }

        public void Add(T item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            if (item.OwnerCollection != null) throw new ArgumentException("This segment already belongs to a collection.");
            item.OwnerCollection = this;
            m_Segments.Insert(InsertionIndex(item.StartOffset), item);
        }

        public bool Remove(T item)
        {
            if (item == null || item.OwnerCollection != this) return false;
            item.OwnerCollection = null;
            return m_Segments.Remove(item);
        }

        public void Clear()
        {
            foreach (T segment in m_Segments) segment.OwnerCollection = null;
            m_Segments.Clear();
        }

        public bool Contains(T item)
        {
            return item != null && item.OwnerCollection == this;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            Sort();
            m_Segments.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            Sort();
            return new List<T>(m_Segments).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>Segments that overlap or touch [offset, offset + length], in start order.</summary>
        public ReadOnlyCollection<T> FindOverlappingSegments(int offset, int length)
        {
            Sort();
            int end = offset + length;
            var result = new List<T>();
            foreach (T segment in m_Segments)
            {
                if (segment.StartOffset > end) break;
                if (segment.EndOffset >= offset) result.Add(segment);
            }
            return result.AsReadOnly();
        }

        public ReadOnlyCollection<T> FindOverlappingSegments(ISegment segment)
        {
            if (segment == null) throw new ArgumentNullException(nameof(segment));
            return FindOverlappingSegments(segment.Offset, segment.Length);
        }

        /// <summary>Segments with StartOffset &lt;= offset &lt;= EndOffset, in start order.</summary>
        public ReadOnlyCollection<T> FindSegmentsContaining(int offset)
        {
            return FindOverlappingSegments(offset, 0);
        }

        /// <summary>Moves the segments as a change moves the text: a removal around a segment
        /// end brings it to the removal offset, and text inserted at a segment's start or end
        /// stays outside the segment.</summary>
        private void UpdateOffsets(DocumentChangeEventArgs e)
        {
            if (e == null) throw new ArgumentNullException(nameof(e));
            foreach (T segment in m_Segments)
            {
                int start = MoveOffset(segment.StartOffset, e, true);
                int end = MoveOffset(segment.EndOffset, e, false);
                segment.SetBounds(start, Math.Max(0, end - start));
            }
            Sort();
        }

        private static int MoveOffset(int offset, DocumentChangeEventArgs e, bool isStart)
        {
            int removalEnd = e.Offset + e.RemovalLength;
            if (offset < e.Offset) return offset;
            if (offset > removalEnd) return offset - e.RemovalLength + e.InsertionLength;
            if (offset == e.Offset && e.RemovalLength == 0)
                return isStart ? offset + e.InsertionLength : offset;
            // inside or at an end of the removed range
            return isStart ? e.Offset + e.InsertionLength : e.Offset;
        }

        private void OnDocumentChanged(object sender, DocumentChangeEventArgs e)
        {
            UpdateOffsets(e);
        }

        private void Sort()
        {
            // a stable sort, as segment offsets may be set from outside
            for (int i = 1; i < m_Segments.Count; i++)
            {
                T item = m_Segments[i];
                int j = i - 1;
                while (j >= 0 && m_Segments[j].StartOffset > item.StartOffset)
                {
                    m_Segments[j + 1] = m_Segments[j];
                    j--;
                }
                m_Segments[j + 1] = item;
            }
        }

        private int InsertionIndex(int startOffset)
        {
            Sort();
            int index = m_Segments.Count;
            while (index > 0 && m_Segments[index - 1].StartOffset > startOffset) index--;
            return index;
        }
    }
}
