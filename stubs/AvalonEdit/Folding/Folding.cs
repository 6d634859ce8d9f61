// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Folding (not served here): the foldings of a
// document, kept as sections that follow the edits. Compile-only for the UI (nothing is hidden).
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.Folding
{
    /// <summary>A folding to create: a range, its title and whether it starts folded.</summary>
    public class NewFolding : ISegment
    {
        public NewFolding()
        {
        }

        public int StartOffset { get; set; }
        public int EndOffset { get; set; }
        public string Name { get; set; }

        /// <summary>The folding is a definition (a block the editor folds as a whole).</summary>
        public bool IsDefinition { get; set; }

        int ISegment.Offset { get { return StartOffset; } }
        int ISegment.Length { get { return EndOffset - StartOffset; } }
    }

    /// <summary>A folding of the document.</summary>
    public sealed class FoldingSection : TextSegment
    {
        internal FoldingSection(FoldingManager manager, int startOffset, int endOffset)
        {
            Manager = manager;
            StartOffset = startOffset;
            Length = endOffset - startOffset;
        }

        internal FoldingManager Manager { get; private set; }
        public string Title { get; set; }

    }

    /// <summary>Holds the foldings of a document.</summary>
    public class FoldingManager
    {
        private readonly TextSegmentCollection<FoldingSection> m_Foldings;

        public FoldingManager(TextDocument document)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            Document = document;
            m_Foldings = new TextSegmentCollection<FoldingSection>(document);
        }

        public TextDocument Document { get; private set; }

        private FoldingSection CreateFolding(int startOffset, int endOffset)
        {
            if (startOffset >= endOffset) throw new ArgumentException("startOffset must be less than endOffset");
            if (startOffset < 0 || endOffset > Document.TextLength) throw new ArgumentException("Folding must be within document boundary");
            var folding = new FoldingSection(this, startOffset, endOffset);
            m_Foldings.Add(folding);
            return folding;
        }

        private void RemoveFolding(FoldingSection fs)
        {
            if (fs == null) throw new ArgumentNullException(nameof(fs));
            m_Foldings.Remove(fs);
        }

        public void Clear()
        {
            m_Foldings.Clear();
        }

        /// <summary>Replaces the foldings by the new ones (sorted by start offset); the foldings at or
        /// after firstErrorOffset are kept as they are (-1: none). A folding that was there keeps its
        /// folded state; a new one starts unfolded.</summary>
        public void UpdateFoldings(IEnumerable<NewFolding> newFoldings, int firstErrorOffset)
        {
            if (newFoldings == null) throw new ArgumentNullException(nameof(newFoldings));
            if (firstErrorOffset < 0) firstErrorOffset = int.MaxValue;
            List<FoldingSection> old = m_Foldings.ToList();
            var kept = new HashSet<FoldingSection>();
            foreach (NewFolding newFolding in newFoldings)
            {
                if (newFolding.StartOffset >= firstErrorOffset) break;
                if (newFolding.StartOffset >= newFolding.EndOffset) continue;
                FoldingSection match = old.FirstOrDefault(f => !kept.Contains(f)
                    && f.StartOffset == newFolding.StartOffset && f.EndOffset == newFolding.EndOffset);
                if (match == null)
                {
                    match = CreateFolding(newFolding.StartOffset, newFolding.EndOffset);
                }
                match.Title = newFolding.Name;
                kept.Add(match);
            }
            foreach (FoldingSection folding in old)
            {
                if (!kept.Contains(folding) && folding.StartOffset < firstErrorOffset) RemoveFolding(folding);
            }
        }
    }
}
