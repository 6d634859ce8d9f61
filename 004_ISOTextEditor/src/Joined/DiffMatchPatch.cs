using System.Collections.Generic;
using System.Linq;

// ProgramEditor.UpdateText names the text differ of TISIS.Common (060), Obnotec.TISIS.Common.Utils
// diff_match_patch and Diff, of which 060 holds only the Operation enum. Until 060 carries them,
// these two classes stand here, over the served DiffMatchPatch package (the same Google
// diff-match-patch library), with only the members this part and the main program (027's
// sub-program editor) call.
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

    /// <summary>Computes character diffs between two texts.</summary>
    public class diff_match_patch
    {
        private readonly DiffMatchPatch.diff_match_patch m_Dmp = new DiffMatchPatch.diff_match_patch();

        public List<Diff> diff_main(string _Text1, string _Text2)
        {
            return m_Dmp.diff_main(_Text1, _Text2).Select(FromPackage).ToList();
        }

        public List<Diff> diff_main(string _Text1, string _Text2, bool _CheckLines)
        {
            return m_Dmp.diff_main(_Text1, _Text2, _CheckLines).Select(FromPackage).ToList();
        }

        public void diff_cleanupSemantic(List<Diff> _Diffs)
        {
            List<DiffMatchPatch.Diff> lDiffs = _Diffs.Select(ToPackage).ToList();
            m_Dmp.diff_cleanupSemantic(lDiffs);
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
    }
}
