/*
 * Emits one fixed engraving path as a sequence of move records, written through the interpreter
 * runtime writers for this macro instance. Coordinates come from numeric constants looked up by
 * index and scaled by unitScale, with width-direction values also multiplied by numberHeight2.
 * End-point widths then pass through ScaleToWidth. The path runs as a positioning move, a depth
 * move, a first arc, a straight line, a second arc, a final line and then a retract. Each arc is
 * written by CircularMoveWriter or ArcMoveWriter, depending on how engravingType compares with a
 * looked-up integer, and reordering the calls changes the emitted path.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It reads unitScale, numberHeight, numberHeight2,
        /// feedRate, feedForPenetration, engravingType, Depth, DepthFactor and BaseHeight, and its
        /// only output is the writer calls it makes.
        /// </summary>
        private void GenerateEngravingMoves2()
        {
            double? startWidth = null;
            // Every end-point width in this method follows the same pattern: constant times
            // unitScale times numberHeight2, then ScaleToWidth. Every height is constant times
            // unitScale only, with no numberHeight2 factor.
            InterpreterRuntime.NullableAssigner.Assign(ref startWidth, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(156460) * unitScale * numberHeight2));
            double? startHeight = null;
            InterpreterRuntime.NullableAssigner.Assign(ref startHeight, InterpreterRuntime.NumericConstants.GetDouble(156468) * unitScale);
            double? startFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref startFeed, feedRate);
            // Only the height, width and feed arguments carry values here, and all other
            // parameters are passed as null.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, startHeight, null, null, startWidth, null, null, null, null, null, startFeed, null, null, null);

            double? plungeDepth = null;
            // Depth is scaled by DepthFactor and then negated, so a Depth of 2 with a DepthFactor
            // of 1.5 gives -3.
            InterpreterRuntime.NullableAssigner.Assign(ref plungeDepth, -Depth * DepthFactor);
            double? plungeFeed = null;
            // The feed argument of this move is BaseHeight, not feedRate or feedForPenetration.
            InterpreterRuntime.NullableAssigner.Assign(ref plungeFeed, BaseHeight);
            // Depth goes into a different parameter position from the height and width filled by
            // the surrounding moves.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, plungeDepth, null, null, null, null, plungeFeed, null, null, null);

            // Picks the writer for the first arc: CircularMoveWriter when engravingType equals the
            // looked-up integer, otherwise ArcMoveWriter. Both branches compute the same kinds of
            // values from their own constants and pass them in the same argument positions.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(156476))
            {
                double? endWidth = null;
                InterpreterRuntime.NullableAssigner.Assign(ref endWidth, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(156480) * unitScale * numberHeight2));
                double? endHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref endHeight, InterpreterRuntime.NumericConstants.GetDouble(156488) * unitScale);
                double? centerWidth = null;
                // Center values are scaled by unitScale and numberHeight2 but are not passed
                // through ScaleToWidth, unlike the end-point width.
                InterpreterRuntime.NullableAssigner.Assign(ref centerWidth, InterpreterRuntime.NumericConstants.GetDouble(156496) * unitScale * numberHeight2);
                double? centerHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref centerHeight, InterpreterRuntime.NumericConstants.GetDouble(156504) * unitScale);
                double? arcFeed = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // The last argument turns a looked-up integer into a flag, where any nonzero value
                // gives true and zero gives false.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, endHeight, null, null, endWidth, null, null, null, null, null, arcFeed, null, null, centerWidth, centerHeight, null, null, InterpreterRuntime.NumericConstants.GetInt(156512) != 0);
            }
            else
            {
                double? endWidth = null;
                InterpreterRuntime.NullableAssigner.Assign(ref endWidth, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(156516) * unitScale * numberHeight2));
                double? endHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref endHeight, InterpreterRuntime.NumericConstants.GetDouble(156524) * unitScale);
                double? centerWidth = null;
                InterpreterRuntime.NullableAssigner.Assign(ref centerWidth, InterpreterRuntime.NumericConstants.GetDouble(156532) * unitScale * numberHeight2);
                double? centerHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref centerHeight, InterpreterRuntime.NumericConstants.GetDouble(156540) * unitScale);
                double? arcFeed = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, endHeight, null, null, endWidth, null, null, null, null, null, arcFeed, null, null, centerWidth, centerHeight, null, null, InterpreterRuntime.NumericConstants.GetInt(156548) != 0);
            }

            // Straight segment between the two arcs, written at feedForPenetration like the arcs.
            double? lineWidth = null;
            InterpreterRuntime.NullableAssigner.Assign(ref lineWidth, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(156552) * unitScale * numberHeight2));
            double? lineHeight = null;
            InterpreterRuntime.NullableAssigner.Assign(ref lineHeight, InterpreterRuntime.NumericConstants.GetDouble(156560) * unitScale);
            double? lineFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref lineFeed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, lineHeight, null, null, lineWidth, null, null, null, null, null, lineFeed, null, null, null);

            // The second arc tests engravingType against its own looked-up integer, separate from
            // the one used for the first arc.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(156568))
            {
                double? endWidth = null;
                InterpreterRuntime.NullableAssigner.Assign(ref endWidth, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(156572) * unitScale * numberHeight2));
                double? endHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref endHeight, InterpreterRuntime.NumericConstants.GetDouble(156580) * unitScale);
                double? centerWidth = null;
                InterpreterRuntime.NullableAssigner.Assign(ref centerWidth, InterpreterRuntime.NumericConstants.GetDouble(156588) * unitScale * numberHeight2);
                double? centerHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref centerHeight, InterpreterRuntime.NumericConstants.GetDouble(156596) * unitScale);
                double? arcFeed = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, endHeight, null, null, endWidth, null, null, null, null, null, arcFeed, null, null, centerWidth, centerHeight, null, null, InterpreterRuntime.NumericConstants.GetInt(156604) != 0);
            }
            else
            {
                double? endWidth = null;
                InterpreterRuntime.NullableAssigner.Assign(ref endWidth, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(156608) * unitScale * numberHeight2));
                double? endHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref endHeight, InterpreterRuntime.NumericConstants.GetDouble(156616) * unitScale);
                double? centerWidth = null;
                InterpreterRuntime.NullableAssigner.Assign(ref centerWidth, InterpreterRuntime.NumericConstants.GetDouble(156624) * unitScale * numberHeight2);
                double? centerHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref centerHeight, InterpreterRuntime.NumericConstants.GetDouble(156632) * unitScale);
                double? arcFeed = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, endHeight, null, null, endWidth, null, null, null, null, null, arcFeed, null, null, centerWidth, centerHeight, null, null, InterpreterRuntime.NumericConstants.GetInt(156640) != 0);
            }

            // Last cutting segment before the retract, still at feedForPenetration.
            double? finalWidth = null;
            InterpreterRuntime.NullableAssigner.Assign(ref finalWidth, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(156644) * unitScale * numberHeight2));
            double? finalHeight = null;
            InterpreterRuntime.NullableAssigner.Assign(ref finalHeight, InterpreterRuntime.NumericConstants.GetDouble(156652) * unitScale);
            double? finalFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref finalFeed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, finalHeight, null, null, finalWidth, null, null, null, null, null, finalFeed, null, null, null);

            // numberHeight is used as is, with no unitScale factor, and goes in the first
            // coordinate position, which no earlier move in this method fills.
            double? retractPosition = new double?(numberHeight);
            double? retractFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref retractFeed, feedRate);
            // The retract uses feedRate again, the same feed as the opening positioning move.
            InterpreterRuntime.LinearMoveWriter.Write(this, retractPosition, null, null, null, null, null, null, null, null, null, null, retractFeed, null, null, null);
        }
    }
}
