namespace ArticleEditor.Views
{
    /// <summary>
    /// Names under which the windows and controls reach the panels of the main view.
    /// </summary>
    public partial class MainView
    {
        /// <summary>The panel of the selected fixation point.</summary>
        public ToolHolderFixationPointView ToolHolderFixationPointView
        {
            get { return toolHolderFixationPointView; }
        }

        /// <summary>The panel of the selected article.</summary>
        public ToolHolderView ArticlesContainer
        {
            get { return toolHolderView; }
        }
    }
}
