/*
 * Holds one tool article together with flags for whether its display is enabled and visible. Each
 * setter raises PropertyChanged with the property's name, so bound views refresh. A notification
 * is raised even when the same value is assigned again.
 */
#region Imports

using System.ComponentModel;

using Obnotec.DNCLib.Part.Data;

#endregion

namespace Obnotec.TISIS
{
    public partial class ToolArticleDisplay : INotifyPropertyChanged
    {
        #region Properties

        private ToolArticle m_ToolArticle;
        public ToolArticle ToolArticle
        {
            get
            {
                return m_ToolArticle;
            }
            set
            {
                m_ToolArticle = value;
                OnPropertyChanged("ToolArticle");
            }
        }

        private bool m_EnableToolArticle;
        public bool EnableToolArticle
        {
            get
            {
                return m_EnableToolArticle;
            }
            set
            {
                m_EnableToolArticle = value;
                OnPropertyChanged("EnableToolArticle");
            }
        }

        private bool m_VisibleToolArticle;
        public bool VisibleToolArticle
        {
            get
            {
                return m_VisibleToolArticle;
            }
            set
            {
                m_VisibleToolArticle = value;
                OnPropertyChanged("VisibleToolArticle");
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot turn the invocation into a null dereference.
            PropertyChangedEventHandler LocalPropertyChanged = PropertyChanged;
            if (LocalPropertyChanged != null) LocalPropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Nothing is initialised here: ToolArticle starts null and both flags start false until a
        /// caller sets them.
        /// </summary>
        public ToolArticleDisplay()
        {
        }

        #endregion
    }
}
