/*
 * Pairs a position with the rectangle it occupies and a tool-article state, and reports each
 * property assignment through INotifyPropertyChanged so bound views refresh. Each setter stores
 * its value and then raises PropertyChanged with its own name, which CallerMemberName supplies.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Controls.ImportCatalog;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Controls.AddArticle
{
    public partial class ArticlePositionSpace : INotifyPropertyChanged
    {
        #region Fields

        private PositionDisplay m_ArticlePosition;
        private Rectangle m_OccupiedSpaceRectangle;
        private EnumToolArticleState m_ToolArticleState;

        #endregion

        #region Constructor

        public ArticlePositionSpace()
        {
            // The defaults are set through the property setters, so each one raises
            // PropertyChanged, though no handler can be attached yet during construction.
            ArticlePosition = null;
            OccupiedSpaceRectangle = new Rectangle();
            ToolArticleState = EnumToolArticleState.None;
        }

        #endregion

        #region Properties

        public PositionDisplay ArticlePosition
        {
            get
            {
                return m_ArticlePosition;
            }

            // The event fires even when the new value equals the old one, because the setter does
            // no equality check.
            set
            {
                m_ArticlePosition = value;
                OnPropertyChanged();
            }
        }

        public Rectangle OccupiedSpaceRectangle
        {
            get
            {
                return m_OccupiedSpaceRectangle;
            }

            set
            {
                m_OccupiedSpaceRectangle = value;
                OnPropertyChanged();
            }
        }

        public EnumToolArticleState ToolArticleState
        {
            get
            {
                return m_ToolArticleState;
            }

            set
            {
                m_ToolArticleState = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Notify

        /// <summary>
        /// When called with no argument, the compiler fills in the calling property's name, for
        /// example "ToolArticleState" from that setter.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler to a local keeps the null check and the call on the same
            // delegate if a subscriber is removed between them.
            PropertyChangedEventHandler propertyChangedHandler = PropertyChanged;
            if (propertyChangedHandler != null)
            {
                propertyChangedHandler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
