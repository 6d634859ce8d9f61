// The raw-ISO menu bar and find/replace dialog call the editor view's search
// and normalize commands under these names; joined to the view's own methods.
using System.Windows;

namespace Obnotec.TISIS.Views.RawISOEditorView
{
    public partial class RawISOEditionMainView
    {
        /// <summary>Opens the find and replace dialog (<see cref="ShowFindDialog"/>).</summary>
        public void ShowFindAndReplace(Window _Owner) => ShowFindDialog(_Owner);

        /// <summary>Normalizes the ISO code (<see cref="NormalizeISOCode"/>).</summary>
        public void Normalize() => NormalizeISOCode();

        /// <summary>Finds the previous match (<see cref="FindPrevious"/>).</summary>
        public bool FindPrev(string _ToFind, bool _CaseSensitive, bool _WholeWord) => FindPrevious(_ToFind, _CaseSensitive, _WholeWord);
    }
}
