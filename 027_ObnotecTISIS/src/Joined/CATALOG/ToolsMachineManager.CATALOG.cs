using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// The machine of the tools view's document as the view's article ordering and tool enabling
    /// read it: the tool systems shown for the document and the current machine (its catalogues,
    /// the tools standing on a spindle, its history).
    /// </summary>
    public class ToolsMachineManager
    {
        private readonly ProgramDocumentBase m_Document;

        public ToolsMachineManager(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
            CurrentMachine = new ToolsCurrentMachine(_Document);
        }

        /// <summary>The tool systems shown for the document (<see cref="ProgramDocumentBase.ToolSystems"/>).</summary>
        public ObservableCollection<ToolSystemDisplay> ToolSystems
        {
            get { return m_Document != null && m_Document.ToolSystems != null ? m_Document.ToolSystems : new ObservableCollection<ToolSystemDisplay>(); }
        }

        public ToolsCurrentMachine CurrentMachine { get; private set; }
    }

    public class ToolsCurrentMachine
    {
        private readonly ProgramDocumentBase m_Document;

        public ToolsCurrentMachine(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The tool catalogues of the document's part.</summary>
        public ObservableTrackableCollection<ToolCatalog> ToolCatalogs
        {
            get { return m_Document != null && m_Document.PartFile != null ? m_Document.PartFile.ToolCatalogs : new ObservableTrackableCollection<ToolCatalog>(); }
        }

        /// <summary>The history of the document's part.</summary>
        public CommandManager.CommandManager CommandManager
        {
            get { return m_Document != null && m_Document.PartFile != null ? m_Document.PartFile.CommandManager : null; }
        }

        /// <summary>
        /// The tool standing on the unit (path) between the two positions: the first tool of the
        /// first article of that unit whose position lies between them; null when none does.
        /// </summary>
        public Tool ToolsOnSpindle(int _Unit, int _FromPosition, int _ToPosition)
        {
            ToolArticle l_Article = ToolCatalogs.SelectMany(_Catalog => _Catalog.ToolArticles)
                .FirstOrDefault(_A => _A.PathNumber == _Unit && _A.Position >= _FromPosition && _A.Position <= _ToPosition && _A.Tools.Count > 0);
            return l_Article != null ? l_Article.Tools.FirstOrDefault() : null;
        }
    }

    public partial class ToolsMainView
    {
        /// <summary>The machine of the view's document.</summary>
        public ToolsMachineManager MachineManager
        {
            get { return new ToolsMachineManager(Document); }
        }
    }

    internal static class ToolsMachineNames
    {
        extension(ToolSystemDisplay _Display)
        {
            /// <summary>The unit (path) the tool system belongs to (<see cref="Database.ToolSystem.PathNumber"/>).</summary>
            public int Unit => _Display.Toolsystem.PathNumber;
        }

        extension(ToolCatalog _Catalog)
        {
            /// <summary>The unit (path) of the catalogue (<see cref="ToolCatalog.Path"/>).</summary>
            public int ToolUnit => _Catalog.Path;
        }
    }
}
