using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The function classes name members of the axis segment (Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment) by other names than it declares; these join each name to the declared member.
    /// </summary>
    internal static class AxisSegmentNames
    {
        extension(AxisSegment _Segment)
        {
            /// <summary><see cref="StartCoordinateValue"/> under the name the functions use.</summary>
            internal AxisCoordinateValue StartPosition
            {
                get { return _Segment.StartCoordinateValue; }
                set { _Segment.StartCoordinateValue = value; }
            }

            /// <summary><see cref="StartCoordinateValue"/> under the name the functions use.</summary>
            internal AxisCoordinateValue OriginPosition
            {
                get { return _Segment.StartCoordinateValue; }
                set { _Segment.StartCoordinateValue = value; }
            }

            /// <summary><see cref="StartCoordinateValue"/> under the name the functions use.</summary>
            internal AxisCoordinateValue StartCoordinate
            {
                get { return _Segment.StartCoordinateValue; }
                set { _Segment.StartCoordinateValue = value; }
            }

            /// <summary><see cref="StartCoordinateValue"/> under the name the functions use.</summary>
            internal AxisCoordinateValue OriginCoordinate
            {
                get { return _Segment.StartCoordinateValue; }
                set { _Segment.StartCoordinateValue = value; }
            }

            /// <summary><see cref="EndCoordinateValue"/> under the name the functions use.</summary>
            internal AxisCoordinateValue EndPosition
            {
                get { return _Segment.EndCoordinateValue; }
                set { _Segment.EndCoordinateValue = value; }
            }

            /// <summary><see cref="EndCoordinateValue"/> under the name the functions use.</summary>
            internal AxisCoordinateValue SetPoint
            {
                get { return _Segment.EndCoordinateValue; }
                set { _Segment.EndCoordinateValue = value; }
            }

            /// <summary><see cref="EndCoordinateValue"/> under the name the functions use.</summary>
            internal AxisCoordinateValue TargetPosition
            {
                get { return _Segment.EndCoordinateValue; }
                set { _Segment.EndCoordinateValue = value; }
            }

            /// <summary><see cref="EndCoordinateValue"/> under the name the functions use.</summary>
            internal AxisCoordinateValue EndCoordinate
            {
                get { return _Segment.EndCoordinateValue; }
                set { _Segment.EndCoordinateValue = value; }
            }

            /// <summary><see cref="StartValue"/> under the name the functions use.</summary>
            internal double OriginValue
            {
                get { return _Segment.StartValue; }
                set { _Segment.StartValue = value; }
            }

            /// <summary>Length of the segment.</summary>
            internal double Distance
            {
                get { return Math.Abs(_Segment.EndValue - _Segment.StartValue); }
            }

            /// <summary><see cref="FunctionParameter"/> under the name the functions use.</summary>
            internal FunctionParameter<double> Parameter
            {
                get { return _Segment.FunctionParameter; }
                set { _Segment.FunctionParameter = value; }
            }
        }
    }
}
