using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Values the function classes keep on the G980_DoubleApproachPoint that it does not declare.</summary>
    public partial class G980_DoubleApproachPoint
    {
        /// <summary>Value the function classes keep on the G980_DoubleApproachPoint (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> PWL_ArcCentre_X { get; set; }

        /// <summary>Value the function classes keep on the G980_DoubleApproachPoint (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> PWL_ArcCentre_Z { get; set; }

        /// <summary>Value the function classes keep on the G980_DoubleApproachPoint (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> PWL_ArcEnd_Angle { get; set; }

        /// <summary>Value the function classes keep on the G980_DoubleApproachPoint (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> PWL_ArcEnd_Angle_Mode { get; set; }

        /// <summary>Value the function classes keep on the G980_DoubleApproachPoint (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> PWL_ArcRadius { get; set; }

        /// <summary>Value the function classes keep on the G980_DoubleApproachPoint (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> PWL_ArcStart_Angle { get; set; }

        /// <summary>Value the function classes keep on the G980_DoubleApproachPoint (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> PWL_ArcStart_Angle_Mode { get; set; }
    }
}
