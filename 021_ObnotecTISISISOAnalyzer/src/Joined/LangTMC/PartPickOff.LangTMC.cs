using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Flags the TMC decoder of the part pick-off (TMCISOLanguageBase.PolygoningAndPickOffCommands.cs) reads into the function.</summary>
    public partial class PartPickOff
    {
        /// <summary>Whether the feed rate is considered.</summary>
        public FunctionParameter<double> ConsiderFeedRateFlag { get; set; }

        /// <summary>Whether the torque limit skip is used.</summary>
        public FunctionParameter<double> TorqueLimitSkipFlag { get; set; }
    }
}
