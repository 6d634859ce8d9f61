
namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Values the function classes keep on the SpindleRegister that it does not declare.</summary>
    public partial class SpindleRegister
    {
        /// <summary>Value the function classes keep on the SpindleRegister (the dialects set or read it; nothing else declares it).</summary>
        public double FeedEntryReference { get; set; }

        /// <summary>Value the function classes keep on the SpindleRegister (the dialects set or read it; nothing else declares it).</summary>
        public bool Positioned { get; set; }

        /// <summary>Value the function classes keep on the SpindleRegister (the dialects set or read it; nothing else declares it).</summary>
        public double RelatedFeedType { get; set; }

        /// <summary>Value the function classes keep on the SpindleRegister (the dialects set or read it; nothing else declares it).</summary>
        public bool Synchronized { get; set; }

        /// <summary>Value the function classes keep on the SpindleRegister (the dialects set or read it; nothing else declares it).</summary>
        public bool SynchronizedFollower { get; set; }
    }
}
