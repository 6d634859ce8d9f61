/*
 * Holds one position's display state as a bindable object. Every property setter stores its value
 * and raises PropertyChanged with the property's name through OnPropertyChanged, even when the
 * value is unchanged. The constructor sets its defaults through those same setters, before anyone
 * can have subscribed.
 */
using System.ComponentModel;
using Obnotec.DNCLib.Part.Data;
using System.Drawing;

namespace Obnotec.TISIS.Database.Model
{

    public class ArticlePosition : INotifyPropertyChanged
    {
        #region Attributes

        private int m_Position;
        private string m_Description;
        private EnumPositionState m_PositionState;
        private string m_ArticleNumber;
        private bool m_PossiblePosition;
        private bool m_UsablePosition;
        /// <summary>
        /// Rectangle is a struct, so the getter returns a copy. Changing its fields in place
        /// neither updates this object nor raises the event; a new value must be assigned.
        /// </summary>
        private Rectangle m_DrawingRectangle;
        private int m_DisplayPosition;

        private ToolArticle m_ToolArticle;
        #endregion

        #region Constructors

        /// <summary>
        /// ArticleNumber and DisplayPosition are not set here and keep their field defaults of null
        /// and 0.
        /// </summary>
        public ArticlePosition()
        {
            Position = 0;
            Description = "";
            PositionState = EnumPositionState.FREE;
            PossiblePosition = false;
            DrawingRectangle = new Rectangle();
            UsablePosition = true;
            ToolArticle = null;
        }

        #endregion

        #region Public properties

        public int Position
        {
            get { return m_Position; }
            set
            {
                m_Position = value;
                OnPropertyChanged("Position");
            }
        }

        public string Description
        {
            get { return m_Description; }
            set
            {
                m_Description = value;
                OnPropertyChanged("Description");
            }
        }

        public EnumPositionState PositionState
        {
            get { return m_PositionState; }
            set
            {
                m_PositionState = value;
                OnPropertyChanged("PositionState");
            }
        }

        public string ArticleNumber
        {
            get { return m_ArticleNumber; }
            set
            {
                m_ArticleNumber = value;
                OnPropertyChanged("ArticleNumber");
            }
        }

        public bool PossiblePosition
        {
            get { return m_PossiblePosition; }
            set
            {
                m_PossiblePosition = value;
                OnPropertyChanged("PossiblePosition");
            }
        }

        public bool UsablePosition
        {
            get { return m_UsablePosition; }
            set
            {
                m_UsablePosition = value;
                OnPropertyChanged("UsablePosition");
            }
        }

        public Rectangle DrawingRectangle
        {
            get { return m_DrawingRectangle; }
            set
            {
                m_DrawingRectangle = value;
                OnPropertyChanged("DrawingRectangle");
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

        public ToolArticle ToolArticle
        {
            get { return m_ToolArticle; }
            set
            {
                m_ToolArticle = value;
                OnPropertyChanged("ToolArticle");
            }
        }

        #endregion


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each setter passes its own name as a string literal. That literal must match the
        /// property's name, and be renamed with it, or listeners will not match the notification.
        /// </summary>
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // Copying the delegate to a local keeps the null check and the call on the same value,
            // even if a handler is removed on another thread in between.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
