namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    // The main program's time caches read a move's feed mode under this name.
    public abstract partial class Movement
    {
        /// <summary>The declared FeedMode.</summary>
        public EnumFeedMode FeedRateMode => FeedMode;
    }
}
