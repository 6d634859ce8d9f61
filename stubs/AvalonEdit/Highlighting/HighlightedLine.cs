// Stand-in for AvalonEdit's highlighting results (ICSharpCode.AvalonEdit.Highlighting: IHighlighter,
// HighlightedLine, HighlightedSection, HighlightedInlineBuilder), not served here. The inline
// builder cuts its text into runs for real.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    /// <summary>Highlights the lines of a document.</summary>
    public interface IHighlighter
    {
        TextDocument Document { get; }
        HighlightedLine HighlightLine(int lineNumber);
    }

    /// <summary>A coloured range (document offsets).</summary>
    public class HighlightedSection : ISegment
    {
        public int Offset { get; set; }
        public int Length { get; set; }
        public int EndOffset { get { return Offset + Length; } }
        public HighlightingColor Color { get; set; }
    }

    /// <summary>A document line with its coloured sections.</summary>
    public class HighlightedLine
    {
        public HighlightedLine(TextDocument document, DocumentLine documentLine)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            Document = document;
            DocumentLine = documentLine;
            Sections = new List<HighlightedSection>();
        }

        public TextDocument Document { get; private set; }
        public DocumentLine DocumentLine { get; private set; }
        public IList<HighlightedSection> Sections { get; private set; }
    }

    /// <summary>Builds WPF runs from a text and the colours set on ranges of it (offsets in the text).</summary>
    public sealed class HighlightedInlineBuilder
    {
        private readonly string m_Text;
        private readonly List<Tuple<int, int, HighlightingColor>> m_Ranges = new List<Tuple<int, int, HighlightingColor>>();

        public HighlightedInlineBuilder(string text)
        {
            if (text == null) throw new ArgumentNullException(nameof(text));
            m_Text = text;
        }

        public string Text { get { return m_Text; } }

        /// <summary>Colours length characters from offset; later calls win where ranges overlap.</summary>
        public void SetHighlighting(int offset, int length, HighlightingColor color)
        {
            if (offset < 0 || length < 0 || offset + length > m_Text.Length)
                throw new ArgumentOutOfRangeException(nameof(offset));
            if (color == null) throw new ArgumentNullException(nameof(color));
            m_Ranges.Add(Tuple.Create(offset, length, color));
        }

        /// <summary>One run per stretch of equal colour, together holding the whole text.</summary>
        public Run[] CreateRuns()
        {
            var colorAt = new HighlightingColor[m_Text.Length];
            foreach (var range in m_Ranges)
                for (int i = range.Item1; i < range.Item1 + range.Item2; i++) colorAt[i] = range.Item3;
            var runs = new List<Run>();
            int start = 0;
            while (start < m_Text.Length)
            {
                int end = start + 1;
                while (end < m_Text.Length && colorAt[end] == colorAt[start]) end++;
                var run = new Run(m_Text.Substring(start, end - start));
                HighlightingColor color = colorAt[start];
                if (color != null)
                {
                    if (color.Foreground != null)
                    {
                        System.Windows.Media.Brush brush = color.Foreground.GetBrush(null);
                        if (brush != null) run.Foreground = brush;
                    }
                    if (color.Background != null)
                    {
                        System.Windows.Media.Brush brush = color.Background.GetBrush(null);
                        if (brush != null) run.Background = brush;
                    }
                    if (color.FontWeight != null) run.FontWeight = color.FontWeight.Value;
                }
                runs.Add(run);
                start = end;
            }
            return runs.ToArray();
        }
    }
}
