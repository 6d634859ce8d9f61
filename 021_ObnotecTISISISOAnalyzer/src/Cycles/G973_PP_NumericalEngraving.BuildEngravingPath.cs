/*
 * Emits the tool path for one engraved numeral as a fixed series of move commands. The series is
 * an approach through MoveCommandWriter, a plunge to depth, seven contour moves, and a final
 * MoveCommandWriter call that passes numberHeight. Every contour point is read from the
 * NumericConstants table at fixed offsets. Horizontal values are scaled by unitScale and vertical
 * values by unitScale times numberHeight2, so one table outline is stretched to the requested
 * size. Two contour moves switch between ArcMoveWriter and CircularMoveWriter depending on
 * engravingType. The method reads unitScale, numberHeight2, numberHeight, feedForPenetration,
 * engravingType, Depth, DepthFactor and BaseHeight, so these must be set before it runs.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Moves are written in strict sequence, so reordering or removing a block changes the
        /// emitted outline, not just one point.
        /// </summary>
        private void BuildEngravingPath()
        {
            // These locals are nullable to match the double? writer slots. They are reused across
            // moves, and each local is reassigned before any write that passes it.
            double? horizontal = null;
            double? vertical = null;
            double? centerHorizontal = null;
            double? centerVertical = null;
            double? depthPosition = null;
            double? feed = null;

            // Approach
            InterpreterRuntime.NullableAssigner.Assign(ref horizontal, InterpreterRuntime.NumericConstants.ReadDouble(152832) * unitScale);
            // Vertical coordinates carry the extra numberHeight2 factor. For example, a table
            // value of 0.5 with unitScale 1 and numberHeight2 8 gives 4, while the same value used
            // horizontally gives 0.5.
            InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(152840) * unitScale * numberHeight2);
            // Only the two plane coordinates and no feed are passed. Vertical goes in the slot
            // before horizontal, the same order the linear and arc writers below use.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, vertical, horizontal, null, null, null, null, null, null, null, null, null, null, null);

            // Plunge to depth
            InterpreterRuntime.NullableAssigner.Assign(ref depthPosition, -Depth * DepthFactor);
            // Depth is negated, so Depth 2 with DepthFactor 1.5 gives a position of -3. BaseHeight
            // is the plunge feed, unlike feedForPenetration, which every later move uses.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
            // Only the depth and feed slots are filled, so this move carries no plane coordinate.
            // The depth value sits in a different slot from the vertical and horizontal values.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depthPosition, null, null, null, null, feed, null, null, null);

            // The contour starts here. Each move reads its own table entries, and the offsets
            // advance in the same order the moves are written.
            InterpreterRuntime.NullableAssigner.Assign(ref horizontal, InterpreterRuntime.NumericConstants.ReadDouble(152848) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(152856) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, vertical, horizontal, null, null, null, null, null, null, null, null, feed, null, null, null);

            // The engravingType test picks the writer for this curved section. Both branches read
            // their end point and centre from separate table entries, so each variant has its own
            // geometry.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(152864))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref horizontal, InterpreterRuntime.NumericConstants.ReadDouble(152868) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(152876) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerHorizontal, InterpreterRuntime.NumericConstants.ReadDouble(152884) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerVertical, InterpreterRuntime.NumericConstants.ReadDouble(152892) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // The trailing bool is a table integer compared with zero. Centre coordinates are
                // scaled exactly like end points, so changing unitScale or numberHeight2 moves
                // both together.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, vertical, horizontal, null, null, null, null, null, null, null, null, feed, null, null, centerVertical, centerHorizontal, null, null, InterpreterRuntime.NumericConstants.ReadInt32(152900) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref horizontal, InterpreterRuntime.NumericConstants.ReadDouble(152904) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(152912) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerHorizontal, InterpreterRuntime.NumericConstants.ReadDouble(152920) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerVertical, InterpreterRuntime.NumericConstants.ReadDouble(152928) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // This call has the same argument layout as the ArcMoveWriter call in the other
                // branch; only the writer differs.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, vertical, horizontal, null, null, null, null, null, null, null, null, feed, null, null, centerVertical, centerHorizontal, null, null, InterpreterRuntime.NumericConstants.ReadInt32(152936) != 0);
            }

            // A straight segment joins the two curved sections, again at feedForPenetration.
            InterpreterRuntime.NullableAssigner.Assign(ref horizontal, InterpreterRuntime.NumericConstants.ReadDouble(152940) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(152948) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, vertical, horizontal, null, null, null, null, null, null, null, null, feed, null, null, null);

            // The second curved section uses the same engravingType test and table-driven scaling
            // as the first, but reads its own table entries.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(152956))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref horizontal, InterpreterRuntime.NumericConstants.ReadDouble(152960) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(152968) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerHorizontal, InterpreterRuntime.NumericConstants.ReadDouble(152976) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerVertical, InterpreterRuntime.NumericConstants.ReadDouble(152984) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, vertical, horizontal, null, null, null, null, null, null, null, null, feed, null, null, centerVertical, centerHorizontal, null, null, InterpreterRuntime.NumericConstants.ReadInt32(152992) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref horizontal, InterpreterRuntime.NumericConstants.ReadDouble(152996) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(153004) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerHorizontal, InterpreterRuntime.NumericConstants.ReadDouble(153012) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerVertical, InterpreterRuntime.NumericConstants.ReadDouble(153020) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, vertical, horizontal, null, null, null, null, null, null, null, null, feed, null, null, centerVertical, centerHorizontal, null, null, InterpreterRuntime.NumericConstants.ReadInt32(153028) != 0);
            }

            // Three straight segments follow to finish the contour. Each one reassigns both
            // coordinates and the feed from its own table entries.
            InterpreterRuntime.NullableAssigner.Assign(ref horizontal, InterpreterRuntime.NumericConstants.ReadDouble(153032) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(153040) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, vertical, horizontal, null, null, null, null, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref horizontal, InterpreterRuntime.NumericConstants.ReadDouble(153048) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(153056) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, vertical, horizontal, null, null, null, null, null, null, null, null, feed, null, null, null);

            // This is the last contour segment. After it, the method ends with a MoveCommandWriter
            // call that passes only numberHeight. That value is unscaled and goes in the first
            // coordinate slot, which every other call in this method leaves null.
            InterpreterRuntime.NullableAssigner.Assign(ref horizontal, InterpreterRuntime.NumericConstants.ReadDouble(153064) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(153072) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, vertical, horizontal, null, null, null, null, null, null, null, null, feed, null, null, null);

            // Retract
            InterpreterRuntime.MoveCommandWriter.Write(this, new double?(numberHeight), null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
