/*
 * Tells AvalonEdit which parts of a requested range may be deleted when read-only zones overlap
 * it. Each overlapping zone is widened to take in a newline just before or after it, and only the
 * gaps between the widened zones are returned as deletable. The result is that deleting around a
 * protected zone also keeps the line breaks that separate it from its neighbours.
 */
using System.Collections.Generic;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using System.Linq;
using ISOTextEditor.Margins;

namespace ISOTextEditor.ReadOnlySections
{
    public class TextSegmentReadOnlySectionProvider<T> : ICSharpCode.AvalonEdit.Editing.TextSegmentReadOnlySectionProvider<T>
    where T : TextSegment
    {
        /// <summary>
        /// Document whose characters next to each zone are read to decide whether a newline belongs
        /// with the zone.
        /// </summary>
        private TextDocument m_TextDocument;
        public TextSegmentReadOnlySectionProvider(TextDocument _TextDocument) : base(_TextDocument)
        {
            m_TextDocument = _TextDocument;
        }

        public TextSegmentReadOnlySectionProvider(
            TextSegmentCollection<T> _Segments, TextDocument _TextDocument)
            : base(_Segments)
        {
            m_TextDocument = _TextDocument;
        }

        /// <summary>
        /// Being an iterator, this method runs the null check and the scan only when the result is
        /// first enumerated. Example: request 0..20, zone 5..10, newlines at 4 and 10. The first
        /// zone of a request starting at 0 keeps start 5, and end grows to 11, so (0,5) and (11,9)
        /// are yielded.
        /// </summary>
        public override IEnumerable<ISegment> GetDeletableSegments(ISegment _Segment)
        {
            if (_Segment == null)
            {
                #pragma warning disable S112
                throw new System.ArgumentNullException("segment");
            }

            // Start of the stretch not yet claimed by any zone; it only moves forward.
            int deletableStart = _Segment.Offset;

            int i = 0;
            IEnumerable<ISegment> overlappingSegments = Segments.FindOverlappingSegments(_Segment);
            foreach (TextSegment overlappingSegment in overlappingSegments)
            {
                int start = overlappingSegment.StartOffset;
                int end = start + overlappingSegment.Length;
                string startStr = "";
                string endStr = "";
                // Reads the character before the zone only when the zone does not start at
                // offset 0.
                if ((start - 1) >= 0)
                    startStr = m_TextDocument.GetText(start - 1, 1);
                int offSetEndTest = end + 1;
                int docLen = m_TextDocument.TextLength;
                // Reads the character after the zone only when one remains before the
                // document end.
                if (offSetEndTest <= docLen)
                    endStr = m_TextDocument.GetText(end, 1);


                // The preceding newline is pulled into the zone, except for the first zone when
                // the request starts at offset 0.
                if (start > 0)
                {
                    if(i > 0 || _Segment.Offset > 0)
                    {
                        if (startStr == "\n")
                            start = start - 1;
                    }
                }
                bool isLastAtDocumentEnd = false;
                // For the last overlapping zone, a request that reaches the document end does not
                // protect the trailing newline.
                if (i >= overlappingSegments.Count() - 1 )
                {
                    int _SegmentEndOffSet = _Segment.EndOffset;
                    int docLength = m_TextDocument.TextLength;
                    isLastAtDocumentEnd = _SegmentEndOffSet >= docLength;
                }
                if (!isLastAtDocumentEnd && endStr == "\n")
                    end = end + 1;

                if (start > deletableStart)
                {
                    yield return new SimpleSegment(deletableStart, start - deletableStart);
                }

                i = i + 1;
                // Stops an earlier, longer zone from being undone by a later zone that ends
                // sooner.
                if (end > deletableStart)
                {
                    deletableStart = end;
                }
            }

            // Returns whatever text follows the last widened zone inside the request.
            if (deletableStart < _Segment.EndOffset)
            {
                yield return new SimpleSegment(deletableStart, _Segment.EndOffset - deletableStart);
            }
        }
    }
}
