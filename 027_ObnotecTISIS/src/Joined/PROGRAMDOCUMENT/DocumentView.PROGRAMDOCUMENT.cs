// The name under which the program document finds the view that shows it.
namespace Obnotec.TISIS.Views.DocumentView
{
    public partial class DocumentView
    {
        /// <summary>The document the view shows (<see cref="Document"/>).</summary>
        public Obnotec.TISIS.Document.ProgramDocumentBase ContentHeader
        {
            get { return this.Document; }
        }
    }
}
