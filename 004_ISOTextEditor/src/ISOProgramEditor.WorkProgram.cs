// The document (ProgramDocumentBase.SynchronizeAll) asks the ISO program editor to realign its
// editors with the work program; that is the editor's own SynchronizeAll.
using ICSharpCode.AvalonEdit.Document;

namespace ISOTextEditor
{
    public partial class ISOProgramEditor
    {
        public void SynchronizeWithWPG(TextAnchor _CaretAnchor = null)
        {
            SynchronizeAll(_CaretAnchor);
        }
    }
}
