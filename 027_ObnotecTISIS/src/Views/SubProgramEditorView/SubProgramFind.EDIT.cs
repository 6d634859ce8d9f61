// The find-and-replace dialog of the sub-program editor, opened from the menu bar
// and closed by the view.
using System.Windows;

namespace Obnotec.TISIS.Views.SubProgramEditorView
{
    public partial class SubProgramFindAndReplaceDialog
    {
        /// <summary>Ends the search: closes the dialog.</summary>
        public void WindowEndEdit()
        {
            Close();
        }
    }

    public partial class SubProgramEditionMainView
    {
        /// <summary>Opens the find-and-replace dialog (<see cref="ShowFindDialog"/>) under the title.</summary>
        public void ButtonFindAndReplaceClick(string _Title)
        {
            ShowFindDialog(Window.GetWindow(this));
            if (_SubProgramFindAndReplaceDialog != null)
                _SubProgramFindAndReplaceDialog.Title = _Title;
        }
    }
}
