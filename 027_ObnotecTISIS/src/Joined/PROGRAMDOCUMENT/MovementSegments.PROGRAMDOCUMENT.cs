// The segments of a movement as the program document's plot resets them
// (ProgramDocumentBase.RunIsoAnalysis.cs RunIsoAnalysis: step.SetAxisStartCurrentValue(step.GetAxisStartValue()
// .GetAxisLength()) for each of axis.SelectMany(a => a.Segments)): the movement's axis segments, their
// start and end coordinates, a coordinate's programmed value, and the segment's current start and end
// values (StartValue, EndValue); and the plane a movement interpolates in (axis.First().GetTypePlane()).
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.TISIS.Document
{
    public static class MovementSegmentsExtensions
    {
        extension(Movement _Movement)
        {
            /// <summary>The movement's axis segments (<see cref="Movement.AxisSegments"/>).</summary>
            public IList<AxisSegment> Segments => _Movement.AxisSegments;

            /// <summary>The plane the movement interpolates in (<see cref="Movement.InterpolationPlane"/>).</summary>
            public Obnotec.ISIS.ISOAnalyzer.Data.EnumISOPlane GetTypePlane()
            {
                return _Movement.InterpolationPlane;
            }
        }

        extension(AxisSegment _Segment)
        {
            /// <summary>The coordinate the segment starts at (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            public AxisCoordinateValue GetAxisStartValue()
            {
                return _Segment.StartCoordinateValue;
            }

            /// <summary>The coordinate the segment ends at (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            public AxisCoordinateValue GetAxisEndValue()
            {
                return _Segment.EndCoordinateValue;
            }

            /// <summary>Sets the segment's current start value (<see cref="AxisSegment.StartValue"/>).</summary>
            public void SetAxisStartCurrentValue(double _Value)
            {
                _Segment.StartValue = _Value;
            }

            /// <summary>Sets the segment's current end value (<see cref="AxisSegment.EndValue"/>).</summary>
            public void SetAxisEndCurrentValue(double _Value)
            {
                _Segment.EndValue = _Value;
            }
        }

        extension(AxisCoordinateValue _Coordinate)
        {
            /// <summary>The programmed value of the coordinate (<see cref="AxisCoordinateValue.ProgramCoordinate"/>).</summary>
            public double GetAxisLength()
            {
                return _Coordinate.ProgramCoordinate;
            }
        }
    }
}
