using System.Collections.Generic;
using System.Linq;

// The compare program names the text differ of TISIS.Common (060), Obnotec.TISIS.Common.Utils
// diff_match_patch and Diff, of which 060 holds only the Operation enum (004 carries its own
// internal copy). Until 060 carries them, these two classes stand here over the served
// DiffMatchPatch package (the same Google diff-match-patch library), with only the members this
// program calls (public: Compare.Diff returns lists of them). The package keeps its line mode to itself; diff_lineMode is the library's line
// diff (lines to characters, character diff, characters back to lines) over its protected steps.
namespace Obnotec.TISIS.Common.Utils
{
    /// <summary>One piece of a diff: text kept, removed or added.</summary>
    public class Diff
    {
        public Operation operation;
        public string text;

        public Diff(Operation _Operation, string _Text)
        {
            operation = _Operation;
            text = _Text;
        }
    }

    /// <summary>Computes character and line diffs between two texts.</summary>
    public class diff_match_patch
    {
        private readonly LineDiffer m_Dmp = new LineDiffer();

        /// <summary>Cost of an empty edit operation in terms of edit characters.</summary>
        public short Diff_EditCost
        {
            get { return m_Dmp.Diff_EditCost; }
            set { m_Dmp.Diff_EditCost = value; }
        }

        public List<Diff> diff_main(string _Text1, string _Text2, bool _CheckLines)
        {
            return m_Dmp.diff_main(_Text1, _Text2, _CheckLines).Select(FromPackage).ToList();
        }

        /// <summary>Diff of whole lines: each piece holds complete lines.</summary>
        public List<Diff> diff_lineMode(string _Text1, string _Text2)
        {
            return m_Dmp.LineMode(_Text1, _Text2).Select(FromPackage).ToList();
        }

        public void diff_cleanupSemanticLossless(List<Diff> _Diffs)
        {
            List<DiffMatchPatch.Diff> lDiffs = _Diffs.Select(ToPackage).ToList();
            m_Dmp.diff_cleanupSemanticLossless(lDiffs);
            _Diffs.Clear();
            _Diffs.AddRange(lDiffs.Select(FromPackage));
        }

        private static Diff FromPackage(DiffMatchPatch.Diff _Diff)
        {
            return new Diff((Operation)(int)_Diff.operation, _Diff.text);
        }

        private static DiffMatchPatch.Diff ToPackage(Diff _Diff)
        {
            return new DiffMatchPatch.Diff((DiffMatchPatch.Operation)(int)_Diff.operation, _Diff.text);
        }

        private class LineDiffer : DiffMatchPatch.diff_match_patch
        {
            public List<DiffMatchPatch.Diff> LineMode(string _Text1, string _Text2)
            {
                object[] lChars = diff_linesToChars(_Text1, _Text2);
                List<DiffMatchPatch.Diff> lDiffs = diff_main((string)lChars[0], (string)lChars[1], false);
                diff_charsToLines(lDiffs, (IList<string>)lChars[2]);
                return lDiffs;
            }
        }
    }
}
