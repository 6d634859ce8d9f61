/*
 * Emits one fixed engraving path as a chain of move calls on this macro: a linear move, a
 * depth-only move, linear segments with two curved segments among them, and a closing move in the
 * first slot. Every coordinate is read from InterpreterRuntime.NumericConstants at a fixed offset
 * and multiplied by unitScale, and width values also pass through ScaleToWidth and are multiplied
 * by numberHeight2. The writers take positional nullable arguments, and each call fills only the
 * slots that move uses, leaving the rest null. The moves are emitted as the calls run, so their
 * order here is the order of the path.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.TISIS.ISOAnalyzer;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    /// <summary>
    /// G973 Numerical engraving function
    /// </summary>
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Writes the tool path of one engraving sequence
        /// </summary>
        private void BuildEngravingSequence9()
        {
            // The six locals are reused across moves and never cleared. This works because every
            // writer call receives only values refreshed just before it; depth, for example, is
            // set once and passed only to the second move.
            double? height = null;
            double? width = null;
            double? depth = null;
            double? feed = null;
            double? arcWidth = null;
            double? arcHeight = null;

            // A height is the stored value times unitScale and nothing more. With a stored 2.0 and
            // unitScale 1 it stays 2.0 whatever numberHeight2 is.
            InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.ReadDouble(159600) * unitScale);
            // ScaleToWidth receives the unit-scaled value, and numberHeight2 then multiplies its
            // result rather than its input.
            InterpreterRuntime.NullableAssigner.Assign(ref width, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159608) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // In the first move, height goes in the third slot, width in the sixth and feed in the
            // twelfth, and it runs at feedRate.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, height, null, null, width, null, null, null, null, null, feed, null, null, null);

            // The plunge target is the negated product of Depth and DepthFactor, passed in the
            // seventh slot with no height or width. A Depth of 0.5 with DepthFactor 1 gives -0.5.
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, feed, null, null, null);

            // From this move on, each segment runs at feedForPenetration until the last move
            // switches back to feedRate.
            InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.ReadDouble(159616) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref width, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159624) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, height, null, null, width, null, null, null, null, null, feed, null, null, null);

            // The comparison value is itself read from the table, so the branch taken depends on
            // that stored integer as well as on engravingType. Each branch reads its own offsets,
            // so the two shapes can end at different points, not only use a different writer.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(159632))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.ReadDouble(159636) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref width, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159644) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcHeight, InterpreterRuntime.NumericConstants.ReadDouble(159652) * unitScale);
                // Unlike width, arcWidth skips ScaleToWidth and is scaled only by unitScale and
                // numberHeight2. With unitScale 1, numberHeight2 2 and a stored 0.5, it becomes
                // 1.0.
                InterpreterRuntime.NullableAssigner.Assign(ref arcWidth, InterpreterRuntime.NumericConstants.ReadDouble(159660) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // arcWidth and arcHeight go in slots 15 and 16, and the last argument is true when
                // the stored integer is non-zero.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, height, null, null, width, null, null, null, null, null, feed, null, null, arcWidth, arcHeight, null, null, InterpreterRuntime.NumericConstants.ReadInt32(159668) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.ReadDouble(159672) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref width, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159680) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcHeight, InterpreterRuntime.NumericConstants.ReadDouble(159688) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcWidth, InterpreterRuntime.NumericConstants.ReadDouble(159696) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // Uses the same slot layout as the arc branch, but writes through
                // CircularMoveWriter with its own stored flag.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, height, null, null, width, null, null, null, null, null, feed, null, null, arcWidth, arcHeight, null, null, InterpreterRuntime.NumericConstants.ReadInt32(159704) != 0);
            }

            // This linear segment is emitted between the two curved segments.
            InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.ReadDouble(159708) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref width, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159716) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, height, null, null, width, null, null, null, null, null, feed, null, null, null);

            // The second curve picks its writer the same way, using its own comparison value at a
            // separate offset, so the two curves need not use the same writer.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(159724))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.ReadDouble(159728) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref width, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159736) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcHeight, InterpreterRuntime.NumericConstants.ReadDouble(159744) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcWidth, InterpreterRuntime.NumericConstants.ReadDouble(159752) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, height, null, null, width, null, null, null, null, null, feed, null, null, arcWidth, arcHeight, null, null, InterpreterRuntime.NumericConstants.ReadInt32(159760) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.ReadDouble(159764) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref width, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159772) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcHeight, InterpreterRuntime.NumericConstants.ReadDouble(159780) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcWidth, InterpreterRuntime.NumericConstants.ReadDouble(159788) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, height, null, null, width, null, null, null, null, null, feed, null, null, arcWidth, arcHeight, null, null, InterpreterRuntime.NumericConstants.ReadInt32(159796) != 0);
            }

            // Three linear segments follow, and each reads a fresh pair of offsets that no earlier
            // move uses.
            InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.ReadDouble(159800) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref width, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159808) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, height, null, null, width, null, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.ReadDouble(159816) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref width, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159824) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, height, null, null, width, null, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.ReadDouble(159832) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref width, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159840) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, height, null, null, width, null, null, null, null, null, feed, null, null, null);

            // The last move passes numberHeight in the first slot and nothing for height, width or
            // depth. It runs at feedRate instead of the penetration feed.
            double? retract = numberHeight;
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            InterpreterRuntime.LinearMoveWriter.Write(this, retract, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
        }
    }
}
