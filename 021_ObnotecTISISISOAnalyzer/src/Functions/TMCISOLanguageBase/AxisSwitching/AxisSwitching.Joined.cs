using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    public abstract partial class AxisSwitchingSynchronizedBase
    {
        /// <summary>
        /// Channel the axes are switched with (the synchronised channel parameter), or null when
        /// it is not programmed.
        /// </summary>
        public int? PartnerChannel
        {
            get { return this.SynchronizedChannel != null && this.SynchronizedChannel.HasValue ? this.SynchronizedChannel.Value : null; }
        }
    }

    public partial class CallAxisForSwitching
    {
        /// <summary>
        /// Channel that frees the called axes (the synchronised channel parameter), or null when
        /// it is not programmed.
        /// </summary>
        public int? FreeingChannel
        {
            get { return this.SynchronizedChannel != null && this.SynchronizedChannel.HasValue ? this.SynchronizedChannel.Value : null; }
        }
    }

    public partial class FreeAxisForSwitching
    {
        /// <summary>
        /// Channel that calls the freed axes (the synchronised channel parameter), or null when it
        /// is not programmed.
        /// </summary>
        public int? CallingChannel
        {
            get { return this.SynchronizedChannel != null && this.SynchronizedChannel.HasValue ? this.SynchronizedChannel.Value : null; }
        }
    }
}
