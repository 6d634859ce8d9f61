using System.Windows.Controls;

namespace ArticleEditor.Controls.ToolSystem
{
    public partial class ToolSystemGroupsContainer
    {
        /// <summary>The tabs of the tool system groups.</summary>
        public TabControl TabControl
        {
            get { return tabControl; }
        }
    }
}
