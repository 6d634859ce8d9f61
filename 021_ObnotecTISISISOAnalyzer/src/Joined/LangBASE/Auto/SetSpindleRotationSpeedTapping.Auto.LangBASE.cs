using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>Values the function classes keep on the SetSpindleRotationSpeedTapping that it does not declare.</summary>
    public partial class SetSpindleRotationSpeedTapping
    {
        /// <summary>Value the function classes keep on the SetSpindleRotationSpeedTapping (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> SpindleRotation { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeedTapping (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> SpindleSpeed { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeedTapping (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> SpindleDirection { get; set; }
    }
}
