// The tools ribbon tab reaches the tools view of the shown document (Document.ToolsMainView /
// ConfigurationView), asks it to add an article, and follows a change of the shown document.
using System.Linq;
using System.Windows;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The tools view of the document tab showing this document; null when no tab shows it.</summary>
        public Obnotec.TISIS.Views.Tools.ToolsMainView ToolsMainView
        {
            get
            {
                if (MainViewModel == null || MainViewModel.Views == null)
                    return null;
                Obnotec.TISIS.Views.DocumentView.DocumentView l_View = MainViewModel.Views.OfType<Obnotec.TISIS.Views.DocumentView.DocumentView>().FirstOrDefault(_V => _V.Document == this);
                return l_View == null ? null : l_View.ToolsMainView;
            }
        }

        /// <summary>The configuration (tools) view of the document (ToolsMainView).</summary>
        public IView ConfigurationView
        {
            get { return ToolsMainView; }
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        /// <summary>Opens the window adding a tool article (OpenAddToolArticleWindow).</summary>
        public void AddArticle()
        {
            OpenAddToolArticleWindow();
        }
    }
}

namespace Obnotec.TISIS.Controls.Ribbon
{
    using Obnotec.TISIS.Document;

    public partial class ToolsTabItem
    {
        /// <summary>A new shown document brings its tools view to the tab.</summary>
        private static void PropertyChangedCallback(DependencyObject _Sender, DependencyPropertyChangedEventArgs _E)
        {
            ToolsTabItem l_Tab = _Sender as ToolsTabItem;
            if (l_Tab == null)
                return;
            ProgramDocumentBase l_Document = _E.NewValue as ProgramDocumentBase;
            l_Tab.ToolsMainView = l_Document == null ? null : l_Document.ToolsMainView;
        }
    }
}
