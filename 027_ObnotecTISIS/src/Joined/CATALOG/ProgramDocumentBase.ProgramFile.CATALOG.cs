// The program file of a document as the tools view's drag of an article (ToolsMainView.ArticleDrag) reads it:
// the part file (as ProgramDocument.ProgramFile) and its data being edited, i.e. the machining plan
// (the program shown) and the zero point the library tool is taken from.
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    /// <summary>The data being edited in a part file: the machining plan shown and the zero point chosen.</summary>
    public sealed class ProgramEditedData
    {
        private readonly PartFile m_File;

        public ProgramEditedData(PartFile _File)
        {
            m_File = _File;
        }

        /// <summary>The machining plan: the number of the program shown in the file's document (0 when none is).</summary>
        public int MachiningPlanId
        {
            get
            {
                MainViewModel l_Main = MainViewModel.Instance;
                ProgramDocumentBase l_Document = l_Main != null && l_Main.Documents != null
                    ? l_Main.Documents.OfType<ProgramDocumentBase>().FirstOrDefault(_D => _D.PartFile == m_File)
                    : null;
                return l_Document != null && l_Document.SelectedProgramViewModel != null && l_Document.SelectedProgramViewModel.Program != null
                    ? l_Document.SelectedProgramViewModel.Program.Number
                    : 0;
            }
        }

        /// <summary>The zero point chosen for the machining plan.</summary>
        public int ZeroPointId { get; set; }
    }

    internal static class ProgramFileNames
    {
        private static readonly ConditionalWeakTable<PartFile, ProgramEditedData> s_EditedData = new ConditionalWeakTable<PartFile, ProgramEditedData>();

        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The document's part file (<see cref="ProgramDocumentBase.File"/>), as ProgramDocument names it.</summary>
            public PartFile ProgramFile => _Document.File;
        }

        extension(PartFile _File)
        {
            /// <summary>The data being edited in the part file.</summary>
            public ProgramEditedData CurrentEditedData => s_EditedData.GetValue(_File, _F => new ProgramEditedData(_F));
        }
    }
}
