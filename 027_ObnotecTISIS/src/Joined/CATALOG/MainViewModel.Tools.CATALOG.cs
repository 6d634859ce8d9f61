using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The program and tools the active tool templates read on the main view model: the program
    /// document shown in the selected view (Model), its articles, and the tool selected in them.
    /// </summary>
    public partial class MainViewModel
    {
        private Tool m_SelectedTool;

        /// <summary>The program document shown in the selected view; null when no program is shown.</summary>
        public ProgramDocumentBase Model
        {
            get { return (SelectedView as Obnotec.TISIS.Views.DocumentView.DocumentView)?.Document; }
        }

        /// <summary>The tool library of the shown program: its part file (<see cref="ProgramDocumentBase.ToolLibrary"/>).</summary>
        public PartFile ToolLibrary
        {
            get { return Model != null ? Model.ToolLibrary : null; }
        }

        /// <summary>The tool manager of the shown program (<see cref="ProgramDocumentBase.DocumentToolManager"/>).</summary>
        public Document.DocumentFeatures.DocumentToolManager ToolManager
        {
            get { return Model != null ? Model.DocumentToolManager : null; }
        }

        /// <summary>The file of the current document (the one opened last); null when none is open.</summary>
        public string FilePath
        {
            get
            {
                DocumentBase l_Document = GetCurrentDocumentTisisOrDefault();
                return l_Document != null ? l_Document.FileName : null;
            }
        }

        /// <summary>The tool articles of the shown program (<see cref="ProgramDocumentBase.ToolArticles"/>).</summary>
        public IEnumerable<ToolArticle> ToolArticles
        {
            get { return Model != null ? Model.ToolArticles : Enumerable.Empty<ToolArticle>(); }
        }

        /// <summary>The tool selected in the tools view.</summary>
        public Tool SelectedTool
        {
            get { return m_SelectedTool; }
            set
            {
                m_SelectedTool = value;
                OnPropertyChanged(nameof(SelectedTool));
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The tool library of the document: its part file with the tool catalogues.</summary>
        public PartFile ToolLibrary
        {
            get { return PartFile; }
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>The options of the client machine (application options granted to the user).</summary>
    public sealed class ClientMachineOption
    {
        private static readonly ClientMachineOption s_Instance = new ClientMachineOption();

        public static ClientMachineOption Instance
        {
            get { return s_Instance; }
        }

        /// <summary>The option is on (<see cref="Right.RightManager.GetApplicationOption"/>).</summary>
        public bool ProxyGetOptionStatus(Right.EnumApplicationOption _Option)
        {
            return Right.RightManager.GetApplicationOption(_Option);
        }
    }
}

namespace Obnotec.TISIS.Controls.Tools
{
    /// <summary>Edits the number of a tool of a program (<see cref="Document.DocumentFeatures.DocumentToolManager.EditToolNumber"/>).</summary>
    internal static class ToolNumberEditor
    {
        public static bool EditNumber(ProgramDocumentBase _Document, Tool _Tool)
        {
            return _Document != null && _Document.DocumentToolManager.EditToolNumber(_Tool);
        }
    }
}
