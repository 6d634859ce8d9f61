namespace Obnotec.TISIS.Database.Model
{
    /// <summary>
    /// Names under which DT_26_5_SArticleRules reads the position display (as DT26_5ArticleRules
    /// reads the same values under ArticleGroup, Mounting and IsPositionOccupied).
    /// </summary>
    public partial class PositionDisplay
    {
        /// <summary>The IR name (article group) of the item held at the position.</summary>
        public string IRName => ArticleNumber;

        /// <summary>The position's state as a number: 0 while the position is free.</summary>
        public int ToolNumber => (int)PositionState;

        /// <summary>Whether the position may be used (set by UsablePosition).</summary>
        public bool Fixed
        {
            get => UsablePosition;
            set => UsablePosition = value;
        }
    }
}
