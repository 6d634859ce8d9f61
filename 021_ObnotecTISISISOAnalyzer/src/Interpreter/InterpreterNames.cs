using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    /// <summary>
    /// The interpreter names parts of the movement model (Obnotec.ISIS.ISOAnalyzer.Data) by other
    /// names than the model declares; these join each name to the declared member.
    /// </summary>
    internal static class InterpreterNames
    {
        extension(Movement _Movement)
        {
            /// <summary>Segments of the movement, one per axis (<see cref="Movement.AxisSegments"/>).</summary>
            internal IList<AxisSegment> Segments
            {
                get { return _Movement.AxisSegments; }
            }
        }

        extension(MachineAction _Action)
        {
            /// <summary>Block of the function that produced the action, if any.</summary>
            internal Block Block
            {
                get { return _Action.Function?.Block; }
            }

            /// <summary>Program line of the block of the function that produced the action.</summary>
            internal int Line
            {
                get { return _Action.Function.Block.Line; }
            }
        }

        extension(Movement _Movement)
        {
            /// <summary>Segments of the movement, one per axis (<see cref="Movement.AxisSegments"/>).</summary>
            internal IList<AxisSegment> Destination
            {
                get { return _Movement.AxisSegments; }
            }
        }

        extension(AxisSegment _Segment)
        {
            /// <summary>Start position of the segment (<see cref="AxisSegment.StartValue"/>).</summary>
            internal double? Start
            {
                get { return _Segment.StartValue; }
            }

            /// <summary>End position of the segment (<see cref="AxisSegment.EndValue"/>).</summary>
            internal double? End
            {
                get { return _Segment.EndValue; }
            }

            /// <summary>Position the segment moves to (<see cref="AxisSegment.EndValue"/>).</summary>
            internal double? Target
            {
                get { return _Segment.EndValue; }
            }
        }

        extension(Block _Block)
        {
            /// <summary>Program line of the block (<see cref="Block.Line"/>).</summary>
            internal int LineNumber
            {
                get { return _Block.Line; }
            }
        }
    }
}
