// Names G920 uses on the data model: the axis under a spindle, and an axis register's value in arithmetic (its
// program coordinate, as AxisRegister.GetValue reads it).
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static class G920_AxesUsingNames
    {
        extension(Axis)
        {
            /// <summary>The axis under the spindle of the register for the Z axis number, null when none (G920, transfer phase); not determined.</summary>
            public static Tuple<Int32Value, Axis> TryGetUnderSpindleAxis(AxisRegister _SpindleRegister, int _AxisZ)
            {
                throw new NotSupportedException("TryGetUnderSpindleAxis: target not determined");
            }
        }

        extension(IAxisCoordinateValue)
        {
            /// <summary>The program coordinate less the value.</summary>
            public static double operator -(IAxisCoordinateValue _Value, double _Other)
            {
                return _Value.ProgramCoordinate - _Other;
            }

            /// <summary>The program coordinate times the factor.</summary>
            public static double operator *(double _Factor, IAxisCoordinateValue _Value)
            {
                return _Factor * _Value.ProgramCoordinate;
            }
        }
    }
}
