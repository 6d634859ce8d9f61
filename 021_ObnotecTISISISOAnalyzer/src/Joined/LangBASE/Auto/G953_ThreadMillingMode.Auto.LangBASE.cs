using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Values the function classes keep on the G953_ThreadMillingMode that it does not declare.</summary>
    public partial class G953_ThreadMillingMode
    {
        /// <summary>Value the function classes keep on the G953_ThreadMillingMode (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> AngleOfProjection { get; set; }

        /// <summary>Value the function classes keep on the G953_ThreadMillingMode (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> BlockNumber { get; set; }

        /// <summary>Value the function classes keep on the G953_ThreadMillingMode (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> CutDirection { get; set; }

        /// <summary>Value the function classes keep on the G953_ThreadMillingMode (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> CutWeep { get; set; }

        /// <summary>Value the function classes keep on the G953_ThreadMillingMode (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> CutsNumber { get; set; }

        /// <summary>Value the function classes keep on the G953_ThreadMillingMode (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> DistanceEntryMov { get; set; }

        /// <summary>Value the function classes keep on the G953_ThreadMillingMode (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> DistanceOutMov { get; set; }

        /// <summary>Value the function classes keep on the G953_ThreadMillingMode (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> PitchThread { get; set; }

        /// <summary>Value the function classes keep on the G953_ThreadMillingMode (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> SpindleOrientation { get; set; }

        /// <summary>Value the function classes keep on the G953_ThreadMillingMode (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> Spring { get; set; }

        /// <summary>Value the function classes keep on the G953_ThreadMillingMode (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ThreadHeight { get; set; }
    }
}
