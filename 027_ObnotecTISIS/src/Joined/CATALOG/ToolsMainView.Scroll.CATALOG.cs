using System.Linq;
using System.Windows.Controls;

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        /// <summary>The scroll viewer of the tools list (the element named "ToolsScrollViewer" in the view); null before it is built.</summary>
        private ScrollViewer ToolsScrollViewer
        {
            get { return FindDescendant<ScrollViewer>(this).FirstOrDefault(_Viewer => _Viewer.Name == "ToolsScrollViewer"); }
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        /// <summary>The name under which the add-article part subscribes to an article's changes (<see cref="ToolArticleOnPropertyChanged"/>).</summary>
        private void ToolArticles_PropertyChanged(object _Sender, System.ComponentModel.PropertyChangedEventArgs _E)
        {
            ToolArticleOnPropertyChanged(_Sender, _E);
        }
    }
}
