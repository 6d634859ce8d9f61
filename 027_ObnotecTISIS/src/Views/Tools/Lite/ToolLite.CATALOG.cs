namespace Obnotec.TISIS.Views.Tools.Lite
{
    public partial class ToolLite
    {
        /// <summary>
        /// The name under which the lite tools view reads and sets the article number (ToolArticleNumber).
        /// </summary>
        public int ArticleNumber
        {
            get { return ToolArticleNumber; }
            set { ToolArticleNumber = value; }
        }
    

        private Obnotec.TISIS.ToolTiscope.Coordinate.ToolGraph _ToolGraphField;
        private Obnotec.DNCLib.EnumToolType _ToolArticleTypeField;
        private Obnotec.DNCLib.EnumToolType _ToolTypeField;

        /// <summary>
        /// Measurement values of the row's geometry (watched separately by the view).
        /// </summary>
        public Obnotec.TISIS.ToolTiscope.Coordinate.ToolGraph ToolGraph
        {
            get { return _ToolGraphField; }
            set { var oldValue = _ToolGraphField; _ToolGraphField = value; OnPropertyChanged("ToolGraph", oldValue, value); }
        }

        /// <summary>
        /// Type of the article the row belongs to; with ArticleNumber it finds the article again.
        /// </summary>
        public Obnotec.DNCLib.EnumToolType ToolArticleType
        {
            get { return _ToolArticleTypeField; }
            set { var oldValue = _ToolArticleTypeField; _ToolArticleTypeField = value; OnPropertyChanged("ToolArticleType", oldValue, value); }
        }

        /// <summary>
        /// Type of the tool; with ToolNumber it finds the tool again.
        /// </summary>
        public Obnotec.DNCLib.EnumToolType ToolType
        {
            get { return _ToolTypeField; }
            set { var oldValue = _ToolTypeField; _ToolTypeField = value; OnPropertyChanged("ToolType", oldValue, value); }
        }
    }
}
