using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Library.Data;

namespace Obnotec.TISIS.Document
{
    /// <summary>The project of a document as the library views read it: its data is the part's information (machine type, unit).</summary>
    public class DocumentMachineProject
    {
        public DocumentMachineProject(PartInfos _ProjectData)
        {
            ProjectData = _ProjectData;
        }

        public PartInfos ProjectData { get; private set; }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The project of the document: the part's information (<see cref="PartFile.Informations"/>).</summary>
        public DocumentMachineProject MachineProject
        {
            get { return new DocumentMachineProject(PartFile != null ? PartFile.Informations : null); }
        }

        /// <summary>The part's note template: its information, which carries the unit.</summary>
        public PartInfos GetPartNoteTemplate()
        {
            return PartFile != null ? PartFile.Informations : null;
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class LibraryToolNamesCatalog
    {
        extension(LibraryTool _Tool)
        {
            /// <summary>The type of the tool's article (<see cref="DNCLib.Part.Data.ToolArticle.Type"/>).</summary>
            public DNCLib.EnumToolType Type => _Tool.ToolArticle != null ? _Tool.ToolArticle.Type : DNCLib.EnumToolType.Unknown;
        }
    }
}
