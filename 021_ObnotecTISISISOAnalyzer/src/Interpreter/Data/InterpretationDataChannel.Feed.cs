using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    // The main program's time caches read a channel's feed under these names.
    public partial class InterpretationDataChannel
    {
        /// <summary>The declared FeedMode.</summary>
        public EnumFeedMode FeedRateMode => FeedMode;

        /// <summary>The declared Feed.</summary>
        public double FeedRate => Feed;
    }
}
