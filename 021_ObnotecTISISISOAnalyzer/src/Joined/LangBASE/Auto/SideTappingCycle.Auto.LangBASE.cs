using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    /// <summary>Values the function classes keep on the SideTappingCycle that it does not declare.</summary>
    public partial class SideTappingCycle
    {
        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> AngularAccelerationDistance { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool AngularAccelerationDistanceProgrammed { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> AngularDeaccelerationDistance { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool AngularDeaccelerationDistanceProgrammed { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public int KDP { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> LinearAccelerationDistance { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool LinearAccelerationDistanceProgrammed { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> NumberOfTap { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool NumberOfTapProgrammed { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> RetractDistance { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool RetractDistanceProgrammed { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> RetractWhentDeactivated { get; set; }

        /// <summary>Value the function classes keep on the SideTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool RetractWhentDeactivatedProgrammed { get; set; }
    }
}
