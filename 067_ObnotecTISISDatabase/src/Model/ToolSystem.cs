/*
 * Bindable description of one tool system and the ArticlePosition objects it holds. Each setter
 * stores its value and raises PropertyChanged with the property's name through OnPropertyChanged,
 * whether or not the value changed.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Obnotec.TISIS.Database.Model
{
    public class ToolSystem : INotifyPropertyChanged
    {
        #region Attributes

        private string m_Description;
        private int m_ToolSystemIdentifyer;

        /// <summary>
        /// Adding or removing positions raises the collection's own CollectionChanged, not this
        /// object's PropertyChanged. Only replacing the whole collection through the setter raises
        /// PropertyChanged here.
        /// </summary>
        private ObservableCollection<ArticlePosition> m_ArticlePositions;
        private int m_PathNumber;

        private string m_ImagePath;
        private int m_DisplayPosition;
        private int m_DisplayGroup;
        #endregion

        #region Constructors

        /// <summary>
        /// The integer properties start at -1 rather than 0, Description starts empty and ImagePath
        /// stays null. The collection is created empty, so callers can add to it without a null
        /// check.
        /// </summary>
        public ToolSystem()
        {
            Description = "";
            ToolSystemIdentifyer = -1;
            PathNumber = -1;
            DisplayGroup = -1;
            DisplayPosition = -1;
            ArticlePositions = new ObservableCollection<ArticlePosition>();
        }

        #endregion

        #region Public Properties

        public string Description
        {
            get { return m_Description; }
            set
            {
                m_Description = value;
                OnPropertyChanged("Description");
            }
        }

        public int ToolSystemIdentifyer
        {
            get { return m_ToolSystemIdentifyer; }
            set
            {
                m_ToolSystemIdentifyer = value;
                OnPropertyChanged("ToolSystemIdentifyer");
            }
        }

        public int DisplayGroup
        {
            get { return m_DisplayGroup; }
            set
            {
                m_DisplayGroup = value;
                OnPropertyChanged("DisplayGroup");
            }
        }

        public int DisplayPosition
        {
            get { return m_DisplayPosition; }
            set
            {
                m_DisplayPosition = value;
                OnPropertyChanged("DisplayPosition");
            }
        }

        public string ImagePath
        {
            get { return m_ImagePath; }
            set
            {
                m_ImagePath = value;
                OnPropertyChanged("ImagePath");
            }
        }

        public int PathNumber
        {
            get { return m_PathNumber; }
            set
            {
                m_PathNumber = value;
                OnPropertyChanged("PathNumber");
            }
        }

        public ObservableCollection<ArticlePosition> ArticlePositions
        {
            get { return m_ArticlePositions; }
            set
            {
                m_ArticlePositions = value;
                OnPropertyChanged("ArticlePositions");
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each setter passes its own name as a literal, which must be kept equal to the property
        /// name if it is renamed.
        /// </summary>
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // Copying to a local keeps the check and the call on the same delegate if a handler is
            // unsubscribed on another thread.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }

}
