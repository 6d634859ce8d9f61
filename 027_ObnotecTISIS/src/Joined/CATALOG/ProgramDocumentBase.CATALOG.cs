using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// The name under which the lite tools view reads the program shown by the document: the part
    /// file (File) with its tool catalogs and undo history.
    /// </summary>
    public abstract partial class ProgramDocumentBase
    {
        public PartFile CurrentProgram
        {
            get { return File; }
        }

        /// <summary>The part the tools views work on: the document's part file.</summary>
        public PartFile AssociatedPart
        {
            get { return PartFile; }
        }

        /// <summary>The tool data the add-article window reads and hands to the rules: the part file with its catalogues.</summary>
        public PartFile ToolData
        {
            get { return PartFile; }
        }
    }
}
