using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        /// <summary>
        /// The tools view is the window on the opened file (ToolWindow): its PropertyChanged tells
        /// when the file changes, CurrentSelectedFile is the file of the shown document.
        /// </summary>
        private ToolsMainView ToolWindow
        {
            get { return this; }
        }

        public PartFile CurrentSelectedFile
        {
            get { return Document?.File; }
        }

        /// <summary>The tool catalogs of the shown file, whose texts the view re-reads on a language change.</summary>
        public ObservableTrackableCollection<ToolCatalog> ToolsCatalogs
        {
            get { return CurrentSelectedFile?.ToolCatalogs; }
        }

        /// <summary>
        /// Selects the tool: it becomes the pending selection (SelectedTool), and its article is
        /// opened and scrolled to at once; rows loaded later open it through Tool_OnLoaded.
        /// </summary>
        public void SelectTool(Tool _Tool)
        {
            SelectedTool = _Tool;
            LoadToolDetails(_Tool);
        }
    }
}
