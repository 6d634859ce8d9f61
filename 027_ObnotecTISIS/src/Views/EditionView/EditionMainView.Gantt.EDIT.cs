// The gantt context of the edition view: the document view that holds this view,
// and the sync that brings the sub-view a command group belongs to to the front.
using System.Linq;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        private EditionGanttContextManager m_GanttContextManager;

        /// <summary>Context of this view inside its document view.</summary>
        public EditionGanttContextManager GanttContextManager
        {
            get
            {
                if (m_GanttContextManager == null)
                    m_GanttContextManager = new EditionGanttContextManager(this);
                return m_GanttContextManager;
            }
        }
    }

    /// <summary>Links an edition view to the document view that holds it and to the main view's selection.</summary>
    public class EditionGanttContextManager
    {
        private readonly EditionMainView m_View;

        public EditionGanttContextManager(EditionMainView _View)
        {
            m_View = _View;
        }

        /// <summary>The document view whose edition view is this view, or null.</summary>
        public IView ParentView
        {
            get
            {
                if (m_View.MainViewModel == null || m_View.MainViewModel.Views == null)
                    return null;
                return m_View.MainViewModel.Views.OfType<DocumentView.DocumentView>().FirstOrDefault(_View => _View.EditionMainView == m_View);
            }
        }

        /// <summary>Makes the sub-view the command was run on the active view, so its highlight follows the command; null does nothing.</summary>
        public void SynchroHighlightedOperationToEditorByCommand(IView _View)
        {
            if (_View == null || m_View.MainViewModel == null)
                return;
            m_View.MainViewModel.ActiveView = _View;
        }
    }
}
