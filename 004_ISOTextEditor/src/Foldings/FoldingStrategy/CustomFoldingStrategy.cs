/*
 * Builds fold regions by scanning the document line by line for literal opening and closing
 * markers, braces by default. An unmatched opening marker starts a fold, and the first closing
 * marker on a later line ends it. Each fold is named after the rest of its start line, and the
 * list is sorted before it goes to the folding manager.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ISOTextEditor.Foldings.FoldingStrategy
{
    public class CustomFoldingStrategy
        : FoldingStrategyBase
    {
        private string m_OpeningString;
        private string m_EndingString;

        public CustomFoldingStrategy(
            string _OpeningString = "{",
            string _EndingString = "}")
        {
            m_OpeningString = _OpeningString;
            m_EndingString = _EndingString;
        }

        #region FoldingStrategyBase Members..
        public override IEnumerable<NewFolding> CreateNewFoldings(
            TextDocument _Document,
            out int _FirstErrorOffset)
        {
            // Minus one is always reported, so the manager treats the whole document as parsed
            // and drops foldings that are no longer found.
            _FirstErrorOffset = -1;
            return CreateNewFoldings(_Document);
        }
        #endregion


        private IEnumerable<NewFolding> CreateNewFoldings(TextDocument document)
        {
            List<NewFolding> folding = new List<NewFolding> { };
            Stack<NewFolding> startOffsets = new Stack<NewFolding> { };

            // Regex.Escape makes the markers match literally, so characters such as '(' or '.' are
            // not read as patterns.
            Regex opening = new Regex(Regex.Escape(m_OpeningString));
            Regex ending = new Regex(Regex.Escape(m_EndingString));

            int page = 1;
            while (page <= document.LineCount)
            {
                DocumentLine line = document.GetLineByNumber(page);
                string text = document.GetText(line);
                // The stack never holds more than one fold, because a push happens only when it is
                // empty or right after a pop.
                if (startOffsets.Count == 0)
                {
                    MatchCollection mcs = opening.Matches(text);
                    // An even count of openings on a line is taken as balanced, so a fold opens
                    // only on an odd count, at the last opening, when no closing marker follows it.
                    if (mcs.Count % 2 != 0
                        && !ending.IsMatch(text, mcs[mcs.Count - 1].Index + mcs[mcs.Count - 1].Length))
                    {
                        Match m = mcs[mcs.Count - 1];
                        startOffsets.Push(new NewFolding { StartOffset = line.Offset + m.Index });
                    }
                }
                else
                {
                    MatchCollection mcs = ending.Matches(text);
                    if (mcs.Count != 0)
                    {
                        Match m = mcs[0];
                        NewFolding fold = startOffsets.Pop();
                        // The end offset includes the closing marker: with the line at offset 40
                        // and '}' at index 3, EndOffset is 44.
                        fold.EndOffset = line.Offset + m.Index + m.Length;

                        DocumentLine startLine = document.GetLineByOffset(fold.StartOffset);
                        int endOffset = fold.StartOffset + m_OpeningString.Length;
                        // For a start line "G1 {abc" at offset 0, StartOffset is 3, the name
                        // starts at 4 and reads "abc".
                        fold.Name = document.GetText(endOffset, startLine.EndOffset - endOffset);

                        folding.Add(fold);

                        // Of the closings after the first, an odd number starts a new fold at the
                        // last one, so two closings end one fold and start another.
                        if (mcs.Count > 1)
                        {
                            if ((mcs.Count - 1) % 2 != 0)
                            {
                                m = mcs[mcs.Count - 1];
                                startOffsets.Push(new NewFolding { StartOffset = line.Offset + m.Index });
                            }
                        }
                    }
                }
                page += 1;
            }

            // A fold still open after the last line is never added, and sorting gives the
            // start-offset order the folding manager expects.
            folding.Sort((_A, _B) => _A.StartOffset.CompareTo(_B.StartOffset));
            return folding;
        }
    }
}
