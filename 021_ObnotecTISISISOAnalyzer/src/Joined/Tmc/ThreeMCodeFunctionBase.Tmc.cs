using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    /// <summary>The devices the TMC functions tell a device function to act on.</summary>
    public abstract partial class ThreeMCodeFunctionBase
    {
        /// <summary>Whether the function acts on each device (device identifier, yes/no value).</summary>
        public Dictionary<int, int> AssociatedDevices { get; } = new Dictionary<int, int>();

        /// <summary>Sets whether the function acts on the device (<see cref="AssociatedDevices"/>).</summary>
        public void AssociateDevice(int _YesNo, int _Device)
        {
            this.AssociatedDevices[_Device] = _YesNo;
        }

        /// <summary>Spindle whose collet the function acts on.</summary>
        public int FunctionParameterSpindleNumber { get; set; }

        /// <summary>Sign the function applies to its positions (+1 or -1).</summary>
        public int InversingFactor { get; set; }

        /// <summary>Time the clamping is measured over.</summary>
        public double MeasuringTime { get; set; }
    }
}
