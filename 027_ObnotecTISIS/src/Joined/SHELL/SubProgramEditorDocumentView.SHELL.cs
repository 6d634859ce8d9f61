// The sub-program opening finds an open sub-program by the file of the tab's program (its document).
namespace Obnotec.TISIS.Views.DocumentView.SubProgramEditor
{
    public partial class SubProgramEditorDocumentView
    {
        /// <summary>The sub-program the tab shows (Document).</summary>
        public Obnotec.TISIS.Document.SubProgramEditorDocument Program
        {
            get { return Document; }
        }
    }
}
