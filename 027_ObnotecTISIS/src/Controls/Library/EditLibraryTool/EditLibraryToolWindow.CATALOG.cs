using Obnotec.TISIS.Document;
using Obnotec.TISIS.Library.Data;

namespace Obnotec.TISIS.Controls.Library.EditLibraryTool
{
    /// <summary>
    /// Names under which the tool library view hands the edited entry and its document to the
    /// window: the same values as <see cref="LibraryItem"/> and <see cref="Document"/>.
    /// </summary>
    public partial class EditLibraryToolWindow
    {
        public ProgramDocumentBase ShortVectorProvider
        {
            get => Document;
            set => Document = value;
        }

        public LibraryItem LibraryTool
        {
            get => LibraryItem;
            set => LibraryItem = value;
        }
    }
}
