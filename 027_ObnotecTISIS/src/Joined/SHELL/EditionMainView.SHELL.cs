// The main view model reaches the program editor of a document's edition view as ProgramEditor.
namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        /// <summary>The view's ISO program editor (ISOProgramEditor).</summary>
        public global::ISOTextEditor.ISOProgramEditor ProgramEditor
        {
            get { return ISOProgramEditor; }
        }
    }
}
