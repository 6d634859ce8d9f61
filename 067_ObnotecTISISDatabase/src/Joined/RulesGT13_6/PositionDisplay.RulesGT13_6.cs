namespace Obnotec.TISIS.Database.Model
{
    /// <summary>
    /// Names under which the GT13_6 article rules read a position display (as GT13V3_6 reads the
    /// same values under PlcAddress, ArticleNumber, IsMounted and PossiblePosition).
    /// </summary>
    public partial class PositionDisplay
    {
        /// <summary>The position number, matched with the articles' Position.</summary>
        public int Absolute => Position;

        /// <summary>The article number of the item held at the position.</summary>
        public string Uid => ArticleNumber;

        /// <summary>Whether the position may be used (mounted).</summary>
        public bool InUse => UsablePosition;

        /// <summary>Whether the chosen article can be put at the position.</summary>
        public bool CanInsert
        {
            get => PossiblePosition;
            set => PossiblePosition = value;
        }
    }
}
