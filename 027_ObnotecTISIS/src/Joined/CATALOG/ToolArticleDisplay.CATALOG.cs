namespace Obnotec.TISIS
{
    /// <summary>
    /// The flags the add-article window sets on a row: Assigned (the article passed the current
    /// filter, the row may be dragged) and Available (the article's rules allow it in the shown group).
    /// </summary>
    public partial class ToolArticleDisplay
    {
        /// <summary>The sort column of the tool family (its property path is not in the sources).</summary>
        public static string ColToolFamily
        {
            get { throw new System.NotSupportedException("ToolArticleDisplay.ColToolFamily: the tool family sort column is not in the source."); }
        }

        private bool m_Assigned;
        public bool Assigned
        {
            get
            {
                return m_Assigned;
            }
            set
            {
                m_Assigned = value;
                OnPropertyChanged("Assigned");
            }
        }

        private bool m_Available;
        public bool Available
        {
            get
            {
                return m_Available;
            }
            set
            {
                m_Available = value;
                OnPropertyChanged("Available");
            }
        }
    }
}
