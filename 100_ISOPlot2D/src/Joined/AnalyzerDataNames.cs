using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

// Members the plot calls on the analyzer data (102) under the names it uses. Each is written from
// its callers in ISOPlotControl and PlotTools; most are the declared member under another name (told
// in the summary). Kept in this part, as only this part calls them; 102 may take them in.
namespace ISOPlot2D
{
    /// <summary>Members of the analyzer data (102) under the names the plot uses.</summary>
    public static class AnalyzerDataNames
    {
        extension(Movement _Movement)
        {
            /// <summary>
            /// A feed movement, drawn in the movement colour and thickness; a rapid movement
            /// (<see cref="Movement.IsRapidMove"/>) is not.
            /// </summary>
            public bool IsMoved => !_Movement.IsRapidMove;

            /// <summary>An arc (<see cref="CircularMovement"/>).</summary>
            public bool IsCircular => _Movement is CircularMovement;

            /// <summary>Power of the movement: the sum of the powers of the axes it moves.</summary>
            public double GetPower()
            {
                return _Movement.AxisSegments.Where(_Segment => _Segment.Axis != null).Sum(_Segment => _Segment.Axis.Power);
            }
        }

        extension(AxisSegment _Segment)
        {
            /// <summary>Where the axis starts (the declared StartCoordinateValue).</summary>
            public AxisCoordinateValue FirstItem => _Segment.StartCoordinateValue;

            /// <summary>Where the axis ends (the declared EndCoordinateValue).</summary>
            public AxisCoordinateValue LastItem => _Segment.EndCoordinateValue;
        }

        extension(AxisCoordinateValue _Value)
        {
            /// <summary>Absolute position of the axis (the declared MachineCoordinate).</summary>
            public double AbsoluteIsm => _Value.MachineCoordinate;

            /// <summary>Position of the axis in the program (the declared ProgramCoordinate).</summary>
            public double AccIsm => _Value.ProgramCoordinate;
        }

        extension(Channel _Channel)
        {
            /// <summary>The axes of the channel (the declared Axes); callers pick them by direction.</summary>
            public IDictionary<string, Axis> AxesByDirection => _Channel.Axes;
        }

        extension(GraphicPlane _Plane)
        {
            /// <summary>Sets both axes of the plane at once (the declared SetPlane).</summary>
            public void SetAxes(Axis _HorizontalAxis, Axis _VerticalAxis)
            {
                _Plane.SetPlane(_HorizontalAxis, _VerticalAxis);
            }
        }

        extension(Axis)
        {
            /// <summary>Usual name of the X axis (see <see cref="MachineElementBase.UsualName"/>).</summary>
            public static string X_AXIS => "X";

            /// <summary>Usual name of the Y axis.</summary>
            public static string Y_AXIS => "Y";

            /// <summary>Usual name of the Z axis.</summary>
            public static string Z_AXIS => "Z";

            /// <summary>Usual name of the C axis.</summary>
            public static string C_AXIS => "C";

            /// <summary>
            /// An axis equals a usual axis name when it carries that usual name; compared with null,
            /// as with any reference, only a missing axis is equal.
            /// </summary>
            public static bool operator ==(Axis _Axis, string _UsualName)
            {
                if (_UsualName is null)
                {
                    return _Axis is null;
                }
                return _Axis?.UsualName == _UsualName;
            }

            public static bool operator !=(Axis _Axis, string _UsualName)
            {
                return !(_Axis == _UsualName);
            }
        }

        extension(EnumISOPlane)
        {
            /// <summary>No plane (the declared Undefined).</summary>
            public static EnumISOPlane UNKNOWN => EnumISOPlane.Undefined;

            /// <summary>X horizontal, Y vertical (the declared XY).</summary>
            public static EnumISOPlane XY_PLASE => EnumISOPlane.XY;

            /// <summary>X horizontal, Z vertical (the declared XZ).</summary>
            public static EnumISOPlane XZ_PLANE => EnumISOPlane.XZ;

            /// <summary>Z horizontal, X vertical (the declared ZX).</summary>
            public static EnumISOPlane ZX_PLANE => EnumISOPlane.ZX;

            /// <summary>Y horizontal, Z vertical (the declared YZ).</summary>
            public static EnumISOPlane YZ_PLANE => EnumISOPlane.YZ;

            /// <summary>Z horizontal, C vertical (the declared ZC).</summary>
            public static EnumISOPlane ZC_PLANE => EnumISOPlane.ZC;

            /// <summary>The plane of the Y and C axes; 102 declares it once, as CY.</summary>
            public static EnumISOPlane YC_PLANE => EnumISOPlane.CY;

            /// <summary>The plane of the C and X axes; 102 declares it once, as XC.</summary>
            public static EnumISOPlane CX_PLANE => EnumISOPlane.XC;
        }

        extension(LockElement _Element)
        {
            /// <summary>Name of the locked axis, the one that follows (the declared FollowerAxis).</summary>
            public string AxisName => _Element.FollowerAxis?.Name;

            /// <summary>The axis that leads the lock (the declared LeaderAxis), whose moves the follower takes.</summary>
            public Axis Axis => _Element.LeaderAxis;

            /// <summary>Where the leading axis stood when the lock began (the declared LeaderStartPosition).</summary>
            public double LastAxisPosition => _Element.LeaderStartPosition;

            /// <summary>The follower moves with the leader's sign, unless the lock mirrors it (the declared MirrorMode).</summary>
            public bool UseAxisSign => !_Element.MirrorMode;
        }
    }
}
