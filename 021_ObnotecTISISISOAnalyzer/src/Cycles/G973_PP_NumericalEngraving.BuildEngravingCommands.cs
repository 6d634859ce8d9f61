/*
 * Emits two engraving strokes as a fixed sequence of move commands on the current macro instance.
 * Each stroke starts with a MoveCommandWriter call to a start point, then a LinearMoveWriter call
 * that plunges to the scaled depth. One or two feed-rate LinearMoveWriter calls follow, and the
 * stroke ends with a MoveCommandWriter call that carries only numberHeight. Every point comes from
 * a numeric constant read at a fixed index, and the order of calls is the order in which the moves
 * are written.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        private void BuildEngravingCommands()
        {
            double? x = null;
            // X is scaled by both unitScale and numberHeight2, while Y uses unitScale alone. For
            // example, a constant of 0.5 with unitScale 1 and numberHeight2 2 gives X 1.0 and Y
            // 0.5.
            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(155604) * unitScale * numberHeight2);
            double? y = null;
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(155612) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, null, null, null);

            double? depth = null;
            double? height = null;
            // Depth is negated after scaling, so Depth 0.2 with DepthFactor 1 writes -0.2.
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref height, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, height, null, null, null);

            // The x and y locals are reused for every point, so each Assign must run before the
            // write that reads them.
            double? feed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(155620) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(155628) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(155636) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(155644) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, null);

            // Only the second argument is set here, which ends the first stroke.
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(155652) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(155660) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, null, null, null);

            // The plunge for the second stroke recomputes depth and height from the same
            // properties as the first.
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref height, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, height, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(155668) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(155676) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, x, y, null, null, null, null, null, null, null, null, feed, null, null, null);

            // This call mirrors the one that ended the first stroke and is the last command
            // written.
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
