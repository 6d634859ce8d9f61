/*
 * Emits the tool path for one digit as two strokes, each made of calls to the runtime's move
 * writers in a fixed order. Each stroke starts with a move through MoveCommandWriter to the
 * stroke's start and a move through LinearMoveWriter to -engravingDepth. Linear moves then
 * alternate with curved moves, and the stroke ends with a MoveCommandWriter call that passes
 * FeedForPenetration. Each coordinate is a value read from NumericConstants at a fixed offset and
 * then scaled. For each curved move, engravingType decides whether CircularMoveWriter or
 * ArcMoveWriter writes it. No state is kept between calls except the fields the method reads.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Numerical engraving macroroutine
    /// </summary>

    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Writes the tool moves that engrave the digit
        /// </summary>
        private void BuildEngravingMoves7()
        {
            // Starts the first stroke. The first argument is a table value times numberScale,
            // unitScale and numberHeight, so it grows with both the digit scale and the height.
            // The sixth argument is multiplied by unitScale only. For example, a table value of
            // 0.5 with numberScale 2, unitScale 1 and numberHeight 10 gives 10.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242060) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242068) * unitScale,
                null, null, null, null, null,
                null, null, null);

            // Only the ninth slot (-engravingDepth) and the twelfth slot (totalNumberWidth) are
            // set here. This call must come after the positioning call and before the cut moves,
            // because the writers emit moves in call order.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                -engravingDepth,
                null, null,
                totalNumberWidth,
                null, null, null);

            // This is the first cut move of the stroke. It uses the same scaling pattern as the
            // positioning call and passes NumberHeight in the twelfth slot, as do all the cut
            // moves below.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242076) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242084) * unitScale,
                null, null, null, null, null,
                NumberHeight,
                null, null, null);

            // The value compared against is read from the table, not written into the code. Any
            // engravingType that differs from it, including an unexpected value, takes the
            // ArcMoveWriter branch.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(242092))
            {
                // The fourteenth argument is scaled by unitScale and numberHeight but not by
                // numberScale. It is the only scaled value here without numberScale, while the
                // next argument uses unitScale alone. The last argument becomes true for any
                // nonzero stored integer.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242096) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242104) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242112) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242120) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242128) != 0);
            }
            else
            {
                // The argument layout matches the CircularMoveWriter call, but every value is read
                // from its own offsets. Editing one branch leaves the other branch unchanged.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242132) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242140) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242148) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242156) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242164) != 0);
            }

            // After each double read, the offset goes up by 8, and after each integer read, it
            // goes up by 4. A read that is inserted or removed must keep to this offset pattern,
            // or the following reads will fall on other positions.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242168) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242176) * unitScale,
                null, null, null, null, null,
                NumberHeight,
                null, null, null);

            // This is the second curved segment of the first stroke, and it is chosen by a
            // separate comparison value read from the table. For this reason, the two curves in
            // one stroke need not use the same writer for a given engravingType.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(242184))
            {
                // Same scaling pattern as the first circular move. The fourteenth argument leaves
                // out numberScale, and the fifteenth uses unitScale alone.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242188) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242196) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242204) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242212) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242220) != 0);
            }
            else
            {
                // This is the fallback arc for the second curve. It is read from a block of
                // offsets separate from the circular branch above.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242224) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242232) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242240) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242248) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242256) != 0);
            }

            // This is the last cut move of the first stroke, and it ends at the table position
            // scaled in the same way as the earlier linear moves.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242260) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242268) * unitScale,
                null, null, null, null, null,
                NumberHeight,
                null, null, null);

            // Ends the first stroke. Apart from this, only FeedForPenetration is passed, in the
            // third slot, and it is not scaled by unitScale.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null,
                FeedForPenetration,
                null, null, null, null, null, null, null, null,
                null, null, null);

            // Starts the second stroke at a new table position. The call repeats the scaling of
            // the first stroke's opening call.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242276) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242284) * unitScale,
                null, null, null, null, null,
                null, null, null);

            // Same plunge call as in the first stroke. It has no table reads, so both strokes
            // share the same depth and twelfth-slot value.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                -engravingDepth,
                null, null,
                totalNumberWidth,
                null, null, null);

            // The second stroke has no linear move between the plunge and its first curve, so here
            // the curve comes right after the plunge.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(242292))
            {
                // Circular form of the second stroke's first curve, scaled like the other curves.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242296) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242304) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242312) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242320) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242328) != 0);
            }
            else
            {
                // Arc form of the same curve. It is written when engravingType does not equal the
                // value read at this branch's comparison offset.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242332) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242340) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242348) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242356) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242364) != 0);
            }

            // Linear move that joins the two curves of the second stroke.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242368) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242376) * unitScale,
                null, null, null, null, null,
                NumberHeight,
                null, null, null);

            // Final branch point. Its comparison value is read from its own offset, just as each
            // of the other three branch points reads its own.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(242384))
            {
                // Circular form of the last curve, with the same argument layout as the other
                // circular calls.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242388) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242396) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242404) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242412) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242420) != 0);
            }
            else
            {
                // Arc form of the last curve. Its boolean argument comes from the last integer
                // read in the method.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242424) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242432) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242440) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242448) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242456) != 0);
            }

            // This is the closing cut move, and the last table read in the method comes just
            // before the final call.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242460) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242468) * unitScale,
                null, null, null, null, null,
                NumberHeight,
                null, null, null);

            // Ends the second stroke with the same FeedForPenetration call as the first. Without
            // it, the path for this digit would not end with this call, while the first stroke
            // does.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null,
                FeedForPenetration,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }
    }
}
