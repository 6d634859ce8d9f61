using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The interpreter and the function classes name members of the machine axis (Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis) by other names than it declares.
    /// </summary>
    internal static class MachineAxisNames
    {
        extension(Axis _Axis)
        {
            /// <summary>Under the name the functions use (<see cref="Name"/>).</summary>
            internal string GetKey()
            {
                return _Axis.Name;
            }

            /// <summary><see cref="IsDiameterAxis"/> under the name the functions use.</summary>
            internal bool IsDiameter
            {
                get { return _Axis.IsDiameterAxis; }
                set { _Axis.IsDiameterAxis = value; }
            }

            /// <summary>True when the axis counts positive towards its negative direction.</summary>
            internal bool IsInverted
            {
                get { return _Axis.AxisPositiveDirection < 0; }
            }
        }
    }
}
