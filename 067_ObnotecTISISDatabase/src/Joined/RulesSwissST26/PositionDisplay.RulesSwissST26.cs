namespace Obnotec.TISIS.Database.Model
{
    /// <summary>
    /// Position members the SwissST26 article rules read and set.
    /// </summary>
    public partial class PositionDisplay
    {
        /// <summary>
        /// Whether the chosen article may be placed here: the position's PossiblePosition, which
        /// SetPossiblePosition sets (as in ArticleRulesBase).
        /// </summary>
        public bool Enable
        {
            get => PossiblePosition;
            set => PossiblePosition = value;
        }

        /// <summary>
        /// The type of the article held at the position, in the string form the rules match against
        /// ToolArticle.Type.ToString(); null when the position holds no article.
        /// </summary>
        public string Type => ToolArticle?.Type.ToString();

        /// <summary>
        /// The side of the machine the position is on; a new position is on the main side.
        /// </summary>
        public PositionSide Side { get; set; }
    }

    /// <summary>
    /// Side of the machine a position display is on (PositionDisplay.Side).
    /// </summary>
    public enum PositionSide
    {
        Main
    }
}
