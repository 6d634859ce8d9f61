// An axis read as a number (021's G920_AxesUsing casts the axis under a spindle to int).
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    public partial class Axis
    {
        /// <summary>The axis as a number: its index among the axes of its channel (<see cref="AxisPositionIndex"/>).</summary>
        public static explicit operator int(Axis _Axis)
        {
            return _Axis.AxisPositionIndex;
        }
    }
}
