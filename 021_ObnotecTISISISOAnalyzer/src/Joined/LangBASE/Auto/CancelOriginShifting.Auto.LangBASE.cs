using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    /// <summary>Values the function classes keep on the CancelOriginShifting that it does not declare.</summary>
    public partial class CancelOriginShifting
    {
        /// <summary>Value the function classes keep on the CancelOriginShifting (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G53A { get; set; }

        /// <summary>Value the function classes keep on the CancelOriginShifting (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G53B { get; set; }

        /// <summary>Value the function classes keep on the CancelOriginShifting (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G53C { get; set; }

        /// <summary>Value the function classes keep on the CancelOriginShifting (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G53U { get; set; }

        /// <summary>Value the function classes keep on the CancelOriginShifting (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G53X { get; set; }

        /// <summary>Value the function classes keep on the CancelOriginShifting (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G53Y { get; set; }

        /// <summary>Value the function classes keep on the CancelOriginShifting (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G53Z { get; set; }

        /// <summary>Value the function classes keep on the CancelOriginShifting (the dialects set or read it; nothing else declares it).</summary>
        public bool IsActive { get; set; }

        /// <summary>Value the function classes keep on the CancelOriginShifting (the dialects set or read it; nothing else declares it).</summary>
        public string Mode { get; set; }
    }
}
