/*
 * Emits the fixed move sequence for one engraved figure through the interpreter's move writers: a
 * positioning move, a plunge, a curved pass, a linear pass, a second curved pass, a closing linear
 * pass and a final feed move. Lengths along the figure are scaled by DepthFactor, unitScale and
 * numberHeight2, while offsets are scaled by unitScale alone. Four nullable locals are reused as
 * scratch slots across the moves, so what each one holds depends on the step that last set it.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Emits the tool moves for one engraved figure.
        /// </summary>
        private void BuildEngravingSequence()
        {
            // These four slots change meaning from move to move, and a value set for one move
            // stays in its slot until it is reassigned or cleared. Any slot that has not yet been
            // set is passed to the writers as null.
            double? valueA = null;
            double? valueB = null;
            double? valueC = null;
            double? valueD = null;

            // Positioning move
            InterpreterRuntime.NullableAssigner.Assign(ref valueA,
                InterpreterRuntime.NumericConstants.ReadDouble(149724) * unitScale);
            // The first length is the constant times DepthFactor, unitScale and numberHeight2. For
            // example, with DepthFactor 2, unitScale 1 and numberHeight2 3 it is six times the
            // constant. valueB has not been set yet, so it goes out as null.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(149716) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null, valueA, null, null, null, null, valueB, null, null, null);

            // Plunge to depth
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, -Depth);
            // valueC has not been assigned at this point, so the plunge passes it as null next to
            // -Depth and BaseHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null, valueA, null, valueC, valueB, null, null, null);

            // First curved pass
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(149732))
            {
                // engravingType chooses between CircularMoveWriter and ArcMoveWriter. Both
                // branches build a length, an offset, a height-scaled value, a second offset and
                // the feed, each from its own constants.
                double first = InterpreterRuntime.NumericConstants.ReadDouble(149736) * DepthFactor * unitScale * numberHeight2;
                InterpreterRuntime.NullableAssigner.Assign(ref valueB,
                    InterpreterRuntime.NumericConstants.ReadDouble(149744) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA,
                    InterpreterRuntime.NumericConstants.ReadDouble(149752) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC,
                    InterpreterRuntime.NumericConstants.ReadDouble(149760) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, feedForPenetration);
                // The last argument is true only when its integer constant is nonzero.
                InterpreterRuntime.CircularMoveWriter.Write(this, first,
                    null, null, null, null, valueB, null, null, null, null, null, valueD, null, valueA, valueC, null,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(149768) != 0);
            }
            else
            {
                // The slots hold different values here than in the other branch: valueD holds the
                // offset and valueB the feed. The Write call below reorders the arguments so that
                // each position gets the same kind of value as in the circular call.
                double first = InterpreterRuntime.NumericConstants.ReadDouble(149772) * DepthFactor * unitScale * numberHeight2;
                InterpreterRuntime.NullableAssigner.Assign(ref valueD,
                    InterpreterRuntime.NumericConstants.ReadDouble(149780) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC,
                    InterpreterRuntime.NumericConstants.ReadDouble(149788) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA,
                    InterpreterRuntime.NumericConstants.ReadDouble(149796) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, first,
                    null, null, null, null, valueD, null, null, null, null, null, valueB, null, valueC, valueA, null,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(149804) != 0);
            }

            // Linear pass between the curved passes
            double second = InterpreterRuntime.NumericConstants.ReadDouble(149808) * DepthFactor * unitScale * numberHeight2;
            // valueA now holds the feed and valueB the offset, which is the reverse of the plunge.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB,
                InterpreterRuntime.NumericConstants.ReadDouble(149816) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
            // valueC still holds a value left over from the curved pass. Clearing it keeps that
            // value out of this linear move.
            valueC = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, second,
                null, null, null, null, valueB, null, null, null, null, valueC, valueA, null, null, null);

            // Second curved pass
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(149824))
            {
                // This check is made separately from the first one and uses its own constant, so
                // the two curved passes can go through different writers.
                double third = InterpreterRuntime.NumericConstants.ReadDouble(149828) * DepthFactor * unitScale * numberHeight2;
                InterpreterRuntime.NullableAssigner.Assign(ref valueA,
                    InterpreterRuntime.NumericConstants.ReadDouble(149836) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB,
                    InterpreterRuntime.NumericConstants.ReadDouble(149844) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC,
                    InterpreterRuntime.NumericConstants.ReadDouble(149852) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, third,
                    null, null, null, null, valueA, null, null, null, null, null, valueD, null, valueB, valueC, null,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(149860) != 0);
            }
            else
            {
                // As in the first pass, the roles of the slots are swapped, and the argument order
                // below restores the same positions as in the circular call.
                double third = InterpreterRuntime.NumericConstants.ReadDouble(149864) * DepthFactor * unitScale * numberHeight2;
                InterpreterRuntime.NullableAssigner.Assign(ref valueD,
                    InterpreterRuntime.NumericConstants.ReadDouble(149872) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC,
                    InterpreterRuntime.NumericConstants.ReadDouble(149880) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB,
                    InterpreterRuntime.NumericConstants.ReadDouble(149888) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, third,
                    null, null, null, null, valueD, null, null, null, null, null, valueA, null, valueC, valueB, null,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(149896) != 0);
            }

            // Closing linear pass
            double fourth = InterpreterRuntime.NumericConstants.ReadDouble(149900) * DepthFactor * unitScale * numberHeight2;
            InterpreterRuntime.NullableAssigner.Assign(ref valueA,
                InterpreterRuntime.NumericConstants.ReadDouble(149908) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedForPenetration);
            // As in the earlier linear pass, valueC is cleared so that the value left from the
            // second curved pass is not passed on.
            valueC = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, fourth,
                null, null, null, null, valueA, null, null, null, null, valueC, valueB, null, null, null);

            // Final feed move
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, PenetrationFeed);
            // Only PenetrationFeed is passed here, in the third value position. Every other
            // argument is null.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null, valueB, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
