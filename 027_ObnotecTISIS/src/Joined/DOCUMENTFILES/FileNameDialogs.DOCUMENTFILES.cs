// What the work program document reads back from its naming dialogs: the name
// typed in, and whether the replace dialog was accepted (replace the file, or write it under the
// new name typed in rename mode).
namespace Obnotec.TISIS.Controls.PopupWindow
{
    public partial class NameFileDialog
    {
        /// <summary>The name typed in (<see cref="FileName"/>).</summary>
        public string NameFile
        {
            get { return FileName; }
        }
    }

    public partial class ReplaceFileDialog
    {
        /// <summary>The name to write under: the original one (replace) or the one typed in rename mode.</summary>
        public string NameFile
        {
            get { return FileName; }
        }

        /// <summary>True when the dialog was closed with Yes (replace) or with a valid new name (rename).</summary>
        public bool ReplaceFile
        {
            get { return DialogResult == true; }
        }
    }
}
