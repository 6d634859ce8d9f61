using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// The document's tool model under the names the tool views (add article, import catalogue) and the
    /// TTFTX import use: the tool manager, the tool system displays and the machine type of the part.
    /// </summary>
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The tool manager of the document (<see cref="DocumentToolManager"/>).</summary>
        public DocumentFeatures.DocumentToolManager ToolManager
        {
            get { return this.DocumentToolManager; }
        }

        /// <summary>The tool systems shown for the document (<see cref="ToolSystems"/>).</summary>
        public ObservableCollection<ToolSystemDisplay> ToolSystemDisplays
        {
            get { return this.ToolSystems; }
            set { this.ToolSystems = value; }
        }

        /// <summary>The machine type of the document's part (<see cref="PartInfos.MachineType"/>).</summary>
        public EnumMachineType SelectedMachineType
        {
            get { return this.PartFile.Informations.MachineType; }
        }

        /// <summary>Orders the articles by their position (<see cref="DocumentFeatures.DocumentToolManager.SortByArticlePosition"/>).</summary>
        public void SortByArticlePosition()
        {
            this.DocumentToolManager.SortByArticlePosition();
        }

        /// <summary>
        /// The tool articles an ISO program text declares for a machine type
        /// (<see cref="DocumentFeatures.DocumentToolManager.GetToolCatalog"/>; the text is read as a plain ISO program).
        /// </summary>
        public List<ToolArticle> GetToolCatalog(string _Content, EnumMachineType _MachineType)
        {
            return this.DocumentToolManager.GetToolCatalog(_Content, _MachineType, string.Empty);
        }
    }
}
