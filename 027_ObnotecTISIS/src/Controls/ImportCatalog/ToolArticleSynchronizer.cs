/*
 * Pairs a tool article read from the new program with the matching article currently in the
 * document, for side-by-side display during import. Either side may be null, and each side has its
 * own drawing rectangle. The display-order fields start at int.MaxValue until a caller fills them
 * in. Changes to the two articles, their rectangles, BindingRectangleTop and ModifyingActual raise
 * PropertyChanged. The height-null flags, PathNumber and the display-order fields are plain
 * auto-properties and raise nothing.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Drawing = System.Drawing;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
    /// <summary>
    /// Synchronization between new tool article (NewProgram) and already tool article (ActualMachineTool)
    /// </summary>
    public class ToolArticleSynchronizer : INotifyPropertyChanged
    {
        #region [Ctor]

        public ToolArticleSynchronizer(ToolArticle _NewToolArticle, ToolArticle _ActualToolArticle)
        {
            NewToolArticle = _NewToolArticle;
            ActualToolArticle = _ActualToolArticle;
            // Defaults to Right. ToolArticleSynchronize changes it to None or Left when no new
            // article matched the actual one.
            ModifyingActual = EnumToolSynchronizerState.Right;
            // The path comes from the new article when there is one, else from the actual one. At
            // least one of the two must be non-null, or this line throws.
            PathNumber = NewToolArticle != null ? NewToolArticle.PathNumber : ActualToolArticle.PathNumber;
            // int.MaxValue marks values that GetDisplayPosition has not set, and it compares
            // greater than any real position or group.
            DisplayPosition = int.MaxValue;
            ToolSystemDisplayPosition = int.MaxValue;
            DisplayGroup = int.MaxValue;
            // Both rectangles are 250 by 70 and lie side by side. The actual one spans x 10 to 260
            // and the new one starts at x 275, leaving a 15-unit gap.
            NewToolArticleRectangle = new Drawing.Rectangle(275, 0, 250, 70);
            ActualToolArticleRectangle = new Drawing.Rectangle(10, 0, 250, 70);
            NewRectangleHeightNull = false;
            ActualRectangleHeightNull = false;
        }

        #endregion

        #region [Member]

        private ToolArticle m_NewToolArticle;

        private ToolArticle m_ActualToolArticle;

        private EnumToolSynchronizerState m_ModifyingActual;

        private Drawing.Rectangle m_NewToolArticleRectangle;

        private Drawing.Rectangle m_ActualToolArticleRectangle;

        private int m_BindingRectangleTop;

        #endregion

        #region [Public properties]

        /// <summary>
        /// New tool article from the iso-program or typified-program
        /// </summary>
        public ToolArticle NewToolArticle
        {
            get { return m_NewToolArticle; }
            set
            {
                m_NewToolArticle = value;
                OnPropertyChanged("NewToolArticle");
            }
        }

        public Drawing.Rectangle NewToolArticleRectangle
        {
            get { return m_NewToolArticleRectangle; }
            set
            {
                m_NewToolArticleRectangle = value;
                OnPropertyChanged("NewToolArticleRectangle");
            }
        }

        public bool NewRectangleHeightNull { get; set; }

        /// <summary>
        /// Actual tool article as [from DncLib extraction for iso]
        /// or [from Database for typified-program]
        /// </summary>
        public ToolArticle ActualToolArticle
        {
            get { return m_ActualToolArticle; }
            set
            {
                m_ActualToolArticle = value;
                OnPropertyChanged("ActualToolArticle");
            }
        }

        public Drawing.Rectangle ActualToolArticleRectangle
        {
            get { return m_ActualToolArticleRectangle; }
            set
            {
                m_ActualToolArticleRectangle = value;
                OnPropertyChanged("ActualToolArticleRectangle");
            }
        }

        public bool ActualRectangleHeightNull { get; set; }

        /// <summary>
        /// Position in the tool system
        /// </summary>
        public int BindingRectangleTop
        {
            get { return m_BindingRectangleTop; }
            set
            {
                m_BindingRectangleTop = value;
                OnPropertyChanged("BindingRectangleTop");
            }
        }

        public int PathNumber { get; set; }

        public int DisplayPosition { get; set; }

        public int ToolSystemDisplayPosition { get; set; }

        public int DisplayGroup { get; set; }

        public EnumToolSynchronizerState ModifyingActual
        {
            get { return m_ModifyingActual; }
            set
            {
                m_ModifyingActual = value;
                OnPropertyChanged("ModifyingActual");
            }
        }

        #endregion

        #region [INotifyPropertyChanged]

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var propertyChangedEvent = PropertyChanged;
            if (propertyChangedEvent != null)
            {
                propertyChangedEvent(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion

    }
}
