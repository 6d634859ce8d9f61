
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>Values the function classes keep on the DoubleApproachPositionCycle that it does not declare.</summary>
    public partial class DoubleApproachPositionCycle
    {
        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool CX180XY { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool CX183XY { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool CX261XY { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool CX281XY { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool CX30XY { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool CX34XY { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool CX40XY { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool CX50XY { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool CX54XY { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool CX60XY { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> CX180 { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> CX183 { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> CX261 { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> CX281 { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> CX30 { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> CX34 { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> CX40 { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> CX50 { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> CX54 { get; set; }

        /// <summary>Value the function classes keep on the DoubleApproachPositionCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> CX60 { get; set; }
    }
}
