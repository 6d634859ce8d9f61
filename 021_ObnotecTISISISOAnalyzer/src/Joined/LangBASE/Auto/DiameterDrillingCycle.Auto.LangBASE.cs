
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>Values the function classes keep on the DiameterDrillingCycle that it does not declare.</summary>
    public abstract partial class DiameterDrillingCycle
    {
        /// <summary>Value the function classes keep on the DiameterDrillingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> DrillingLength { get; set; }

        /// <summary>Value the function classes keep on the DiameterDrillingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> FeedrateRetreat { get; set; }

        /// <summary>Value the function classes keep on the DiameterDrillingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> MinimumSpindleSpeed { get; set; }

        /// <summary>Value the function classes keep on the DiameterDrillingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> TurningDiaInFirstCut { get; set; }
    }
}
