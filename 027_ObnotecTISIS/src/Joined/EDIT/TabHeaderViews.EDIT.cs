// The document view hides the tab headers of the sub-views it holds and tells
// the part-info view which view holds it.
namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        private bool m_IsTabHeaderVisible = true;

        /// <summary>False when the view is shown inside a document view, without its own tab header.</summary>
        public bool IsTabHeaderVisible
        {
            get { return m_IsTabHeaderVisible; }
            set
            {
                m_IsTabHeaderVisible = value;
                OnPropertyChanged();
            }
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        private bool m_IsTabHeaderVisible = true;

        /// <summary>False when the view is shown inside a document view, without its own tab header.</summary>
        public bool IsTabHeaderVisible
        {
            get { return m_IsTabHeaderVisible; }
            set
            {
                m_IsTabHeaderVisible = value;
                OnPropertyChanged();
            }
        }
    }
}

namespace Obnotec.TISIS.Views.Tools.Lite
{
    public partial class ToolsLiteMainView
    {
        private bool m_IsTabHeaderVisible = true;

        /// <summary>False when the view is shown inside a document view, without its own tab header.</summary>
        public bool IsTabHeaderVisible
        {
            get { return m_IsTabHeaderVisible; }
            set
            {
                m_IsTabHeaderVisible = value;
                OnPropertyChanged();
            }
        }
    }
}

namespace Obnotec.TISIS.Views.PartInfoView
{
    public partial class PartInfoMainView
    {
        private bool m_IsTabHeaderVisible = true;
        private IView m_ParentView;

        /// <summary>False when the view is shown inside a document view, without its own tab header.</summary>
        public bool IsTabHeaderVisible
        {
            get { return m_IsTabHeaderVisible; }
            set
            {
                m_IsTabHeaderVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The document view that holds this view, or null.</summary>
        public IView ParentView
        {
            get { return m_ParentView; }
            set
            {
                m_ParentView = value;
                OnPropertyChanged();
            }
        }
    }
}

namespace Obnotec.TISIS.Views.PartVariableView
{
    public partial class PartVariableMainView
    {
        private bool m_IsTabHeaderVisible = true;

        /// <summary>False when the view is shown inside a document view, without its own tab header.</summary>
        public bool IsTabHeaderVisible
        {
            get { return m_IsTabHeaderVisible; }
            set
            {
                m_IsTabHeaderVisible = value;
                OnPropertyChanged();
            }
        }
    }
}
