/*
 * Writes two engraving strokes as a fixed sequence of move commands, each stroke built from
 * coordinates read from the constant table and scaled by the instance's unitScale and
 * numberHeight2. Each stroke positions at a start point, descends to the engraving depth, and
 * makes two cuts at the penetration feed. It ends with a command that passes only numberHeight.
 * The locals y, z and feed are reused, so a value stays set until it is reassigned.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        private void EmitEngravingBlocks2()
        {
            // Y is scaled by both unitScale and numberHeight2. For example, a constant of 0.5 with
            // unitScale 1 and numberHeight2 10 gives y = 5.
            double? y = null;
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(155000) * unitScale * numberHeight2);
            double? z = null;
            // Z is scaled by unitScale only, not by numberHeight2.
            InterpreterRuntime.NullableAssigner.Assign(ref z, InterpreterRuntime.NumericConstants.ReadDouble(155008) * unitScale);
            double? feed = null;
            InterpreterRuntime.MoveCommandWriter.Write(this, null, y, z, null, null, null, null, null, null, null, null, null, null, null);

            // Only Z is passed here, set to -Depth * DepthFactor, so the descent uses Y from the
            // preceding move. BaseHeight is passed in the feed slot.
            InterpreterRuntime.NullableAssigner.Assign(ref z, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, z, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(155016) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref z, InterpreterRuntime.NumericConstants.ReadDouble(155024) * unitScale);
            // The two cut moves pass feedForPenetration, replacing the BaseHeight value that feed
            // held for the descent.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, y, z, null, null, null, null, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(155032) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref z, InterpreterRuntime.NumericConstants.ReadDouble(155040) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, y, z, null, null, null, null, null, null, null, null, feed, null, null, null);

            // All arguments except numberHeight, in the first slot, are null.
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // The second stroke repeats the first with its own constants, but has one cut move
            // instead of two.
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(155048) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref z, InterpreterRuntime.NumericConstants.ReadDouble(155056) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, y, z, null, null, null, null, null, null, null, null, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref z, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, z, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(155064) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref z, InterpreterRuntime.NumericConstants.ReadDouble(155072) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, y, z, null, null, null, null, null, null, null, null, feed, null, null, null);

            // Ends the second stroke the same way as the first.
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
