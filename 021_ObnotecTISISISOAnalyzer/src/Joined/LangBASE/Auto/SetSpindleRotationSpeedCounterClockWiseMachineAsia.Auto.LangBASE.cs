
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>Values the function classes keep on the SetSpindleRotationSpeedCounterClockWiseMachineAsia that it does not declare.</summary>
    public partial class SetSpindleRotationSpeedCounterClockWiseMachineAsia
    {
        /// <summary>Value the function classes keep on the SetSpindleRotationSpeedCounterClockWiseMachineAsia (the dialects set or read it; nothing else declares it).</summary>
        public bool SetSpindleRotationSpeedCounterClockwiseSpecified { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeedCounterClockWiseMachineAsia (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> SetSpindleRotationSpeedCounterClockwise { get; set; }
    }
}
