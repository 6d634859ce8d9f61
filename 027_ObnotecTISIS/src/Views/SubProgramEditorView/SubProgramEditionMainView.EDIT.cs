// The sub-program menu bar and find/replace dialog call the editor view's
// search, comment and normalize commands under these names; joined to the view's own methods.
namespace Obnotec.TISIS.Views.SubProgramEditorView
{
    public partial class SubProgramEditionMainView
    {
        /// <summary>Finds the next match (<see cref="FindNext"/>).</summary>
        public bool FindText(string _ToFind, bool _CaseSensitive, bool _WholeWord) => FindNext(_ToFind, _CaseSensitive, _WholeWord);

        /// <summary>Finds the previous match (<see cref="FindPrevious"/>).</summary>
        public bool FindPreviousText(string _ToFind, bool _CaseSensitive, bool _WholeWord) => FindPrevious(_ToFind, _CaseSensitive, _WholeWord);

        /// <summary>Replaces the current match (<see cref="Replace"/>).</summary>
        public bool ReplaceText(string _ToFind, string _ReplaceText, bool _CaseSensitive, bool _WholeWord) => Replace(_ToFind, _ReplaceText, _CaseSensitive, _WholeWord);

        /// <summary>Replaces every match (<see cref="ReplaceAll"/>).</summary>
        public int ReplaceAllText(string _ToFind, string _ReplaceText, bool _CaseSensitive, bool _WholeWord) => ReplaceAll(_ToFind, _ReplaceText, _CaseSensitive, _WholeWord);

        /// <summary>Comments the selected code out (<see cref="CommentSelectedCode"/>).</summary>
        public void CommentCodeBlock() => CommentSelectedCode();

        /// <summary>Uncomments the selected code (<see cref="UncommentSelectedCode"/>).</summary>
        public void UncommentCodeBlock() => UncommentSelectedCode();

        /// <summary>Reformats the ISO code (<see cref="NormalizeISOCode"/>).</summary>
        public void Reformat() => NormalizeISOCode();
    }
}
