/*
 * Emits one fixed toolpath as two passes of the same shape, all written through the interpreter
 * runtime's move writers on this macro instance. Each pass moves to a start point and sets the
 * depth. It then alternates straight segments with curved ones, choosing a circular or an arc
 * writer by engravingType, and ends with a move that carries numberHeight. Coordinates come from
 * the runtime's numeric constant table, scaled by the instance's unitScale and, for X only,
 * numberHeight2. The seven nullable locals are the only state the steps share, and every write
 * call is preceded by Assign calls for each local it passes.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Writes the two passes in a fixed order with no loops or early exits, so the number of
        /// commands emitted is the same on every call; only the kind of writer used for the four
        /// curved segments depends on engravingType.
        /// </summary>
        private void BuildEngravingCommands3()
        {
            // These locals are reused by every step rather than redeclared, so a value set for one
            // command stays in place until the next Assign; centerX and centerY are only set
            // inside the curved branches.
            double? x = null;
            double? y = null;
            double? centerX = null;
            double? centerY = null;
            double? feed = null;
            double? depth = null;
            double? height = null;

            // X is scaled by both unitScale and numberHeight2 while Y is scaled by unitScale
            // alone, so numberHeight2 stretches the shape horizontally only; with a table value of
            // 0.5, unitScale 1 and numberHeight2 2, X becomes 1.0, while the same table value for
            // Y would give 0.5.
            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154584) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154592) * unitScale);
            // Passes only X and Y, leaving every other slot null, to position at the start of the
            // first pass before the depth is set.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, null, null, null);

            // The sign flip makes a positive Depth produce a negative value; for example, Depth
            // 0.2 with DepthFactor 1.5 gives -0.3.
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref height, BaseHeight);
            // Carries depth in the slot the contour moves leave empty. BaseHeight goes in the slot
            // that the later linear moves fill with feed.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, height, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154600) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154608) * unitScale);
            // Every contour segment in both passes uses feedForPenetration, so changing that one
            // field changes the feed of the whole path.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, null);

            // The curved-segment writer is picked by comparing engravingType with a table constant
            // read here; each curved segment reads its own constant, so the choice is made anew
            // for each of the four curves.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(154616))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154620) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154628) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(154636) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(154644) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // The centre is given as absolute scaled coordinates with the same X and Y scaling
                // as the end point. The final boolean is true whenever the table integer read for
                // this segment is non-zero.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, centerX, centerY, null, null, InterpreterRuntime.NumericConstants.ReadInt32(154652) != 0);
            }
            else
            {
                // The other branch reads its own end point and centre keys, so it can trace a
                // different curve from the circular branch, not just the same points through
                // another writer.
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154656) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154664) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(154672) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(154680) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // Takes the same argument layout as the circular writer, with feed, centre and the
                // final flag in matching positions.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, centerX, centerY, null, null, InterpreterRuntime.NumericConstants.ReadInt32(154688) != 0);
            }

            // The straight segment between the two curves of the first pass; it reassigns feed
            // even though the value is unchanged, keeping each step self-contained.
            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154692) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154700) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, null);

            // The second curve of the first pass follows the same branch rule, with its own
            // comparison constant and coordinate keys.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(154708))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154712) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154720) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(154728) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(154736) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, centerX, centerY, null, null, InterpreterRuntime.NumericConstants.ReadInt32(154744) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154748) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154756) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(154764) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(154772) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, centerX, centerY, null, null, InterpreterRuntime.NumericConstants.ReadInt32(154780) != 0);
            }

            // The closing straight segment of the first pass, written before the numberHeight move
            // that separates the passes.
            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154784) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154792) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, null);

            // Unlike the positioning moves, this call fills only the first slot, with
            // numberHeight, and passes no coordinates; the same call ends the second pass.
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // Starts the second pass at a new point; the passes share no coordinate keys, so the
            // two outlines can differ in position and shape.
            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154800) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154808) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, null, null, null);

            // Depth is recomputed here rather than reused, so it would reflect any change to Depth
            // or DepthFactor made between the passes.
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref height, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, height, null, null, null);

            // The second pass repeats the first pass's pattern of straight segment, curve,
            // straight segment, curve and straight segment, using its own constants.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(154816))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154820) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154828) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(154836) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(154844) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, centerX, centerY, null, null, InterpreterRuntime.NumericConstants.ReadInt32(154852) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154856) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154864) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(154872) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(154880) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, centerX, centerY, null, null, InterpreterRuntime.NumericConstants.ReadInt32(154888) != 0);
            }

            // The middle straight segment of the second pass, between its two curved segments.
            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154892) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154900) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, null);

            // The last curve choice again depends on engravingType, with this segment's own
            // constant and flag key.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(154908))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154912) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154920) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(154928) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(154936) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, centerX, centerY, null, null, InterpreterRuntime.NumericConstants.ReadInt32(154944) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154948) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154956) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.ReadDouble(154964) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.ReadDouble(154972) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, centerX, centerY, null, null, InterpreterRuntime.NumericConstants.ReadInt32(154980) != 0);
            }

            // The final contour segment, placed before the closing numberHeight move.
            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(154984) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(154992) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, null);

            // Ends the method with the same numberHeight-only move that closed the first pass, so
            // both passes finish the same way.
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
