// The document views hand their window commands the document under these names.
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.DocumentView.SubProgramEditor
{
    public partial class SubProgramDocumentViewWindowCommands
    {
        /// <summary>The sub-program document the commands act on (<see cref="Document"/>).</summary>
        public SubProgramEditorDocument Context
        {
            get { return Document; }
            set { Document = value; }
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.RawISOEditor
{
    public partial class RawISOEditorDocumentViewWindowCommands
    {
        /// <summary>The raw ISO document the commands act on (<see cref="Document"/>).</summary>
        public RawISOEditorDocument CurrentDocument
        {
            get { return Document; }
            set { Document = value; }
        }
    }
}
