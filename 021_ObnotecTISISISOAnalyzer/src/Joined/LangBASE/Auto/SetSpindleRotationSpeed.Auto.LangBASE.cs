using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>Values the function classes keep on the SetSpindleRotationSpeed that it does not declare.</summary>
    public abstract partial class SetSpindleRotationSpeed
    {
        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> Clock { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> ConstantRotationSpeed { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> ConstantSurfaceVelocity { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> CounterClock { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (the dialects set or read it; nothing else declares it).</summary>
        public double S { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (the dialects set or read it; nothing else declares it).</summary>
        public bool SSpecified { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (the dialects set or read it; nothing else declares it).</summary>
        public int SpindleDirection { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (the dialects set or read it; nothing else declares it).</summary>
        public int SpindleId { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> SpindleSpeed { get; set; }
    }
}
