// The axis positions the program document's plot fills on a channel from a movement
// (ProgramDocumentBase.ISOAssistants.cs AddMovementSegmentsToChannel: channel.AxisPositions[segment.EndPosition.Axis]
// = segment.EndPosition): the end of an axis segment with its axis, kept per channel and axis.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.TISIS.Document
{
    /// <summary>The position an axis segment ends on: its axis and end coordinate.</summary>
    public sealed class AxisEndPosition
    {
        public AxisEndPosition(Axis _Axis, AxisCoordinateValue _Coordinate)
        {
            Axis = _Axis;
            Coordinate = _Coordinate;
        }

        public Axis Axis { get; private set; }

        public AxisCoordinateValue Coordinate { get; private set; }
    }

    public static class ChannelAxisPositionsExtensions
    {
        private static readonly ConditionalWeakTable<Channel, Dictionary<Axis, AxisEndPosition>> s_Positions =
            new ConditionalWeakTable<Channel, Dictionary<Axis, AxisEndPosition>>();

        extension(AxisSegment _Segment)
        {
            /// <summary>Where the segment ends (<see cref="AxisSegment.Axis"/>, <see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            public AxisEndPosition EndPosition => new AxisEndPosition(_Segment.Axis, _Segment.EndCoordinateValue);
        }

        extension(Channel _Channel)
        {
            /// <summary>The last position set for each axis of the channel.</summary>
            public Dictionary<Axis, AxisEndPosition> AxisPositions => s_Positions.GetValue(_Channel, _ => new Dictionary<Axis, AxisEndPosition>());
        }
    }
}
