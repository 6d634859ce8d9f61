
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>Values the function classes keep on the SetSpindleRotationSpeedClockwiseMachineAsia that it does not declare.</summary>
    public partial class SetSpindleRotationSpeedClockwiseMachineAsia
    {
        /// <summary>Value the function classes keep on the SetSpindleRotationSpeedClockwiseMachineAsia (the dialects set or read it; nothing else declares it).</summary>
        public bool SetSpindleRotationSpeedClockwiseSpecified { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeedClockwiseMachineAsia (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> SetSpindleRotationSpeedClockwise { get; set; }
    }
}
