/*
 * Emits a fixed run of move commands for two strokes. Each stroke has a positioning move to a
 * point built from table constants, then a linear move carrying the depth and width values, then
 * one or two linear moves to further table points, and finally a move carrying only InitialValue.
 * Three nullable locals are reused across every step, so each write call gets whatever the
 * preceding Assign calls left in them.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles;

public partial class G973_NumericalEngraving : MacroFunctionBase
{
    private void GenerateCommands()
    {
        double? primary = null;
        // The first coordinate is a table constant times unitScale; for example, a stored 0.5 with
        // unitScale 25.4 gives 12.7.
        InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.ReadDouble(252096) * unitScale);
        double? secondary = null;
        // The second coordinate passes the scaled constant through ScaleToHeight and then
        // multiplies the result by numberHeight, so both unitScale and numberHeight affect it.
        InterpreterRuntime.NullableAssigner.Assign(ref secondary, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252104) * unitScale) * numberHeight);
        double? tertiary = null;
        // Only the third and sixth argument slots carry values here; tertiary is still null and is
        // not passed.
        InterpreterRuntime.MoveCommandWriter.Write(this, null, null, primary, null, null, secondary, null, null, null, null, null, null, null, null);

        // The depth is negated and scaled by numberScale and goes in the seventh slot, with
        // totalNumberWidth in the twelfth, rather than in the slots used for points.
        InterpreterRuntime.NullableAssigner.Assign(ref secondary, -engravingDepth * numberScale);
        InterpreterRuntime.NullableAssigner.Assign(ref primary, totalNumberWidth);
        InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, secondary, null, null, null, null, primary, null, null, null);

        InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.ReadDouble(252112) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref secondary, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252120) * unitScale) * numberHeight);
        // From here tertiary holds NumberHeight, which each following linear move places in the
        // same twelfth slot that carried totalNumberWidth.
        InterpreterRuntime.NullableAssigner.Assign(ref tertiary, NumberHeight);
        InterpreterRuntime.LinearMoveWriter.Write(this, null, null, primary, null, null, secondary, null, null, null, null, null, tertiary, null, null, null);

        InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.ReadDouble(252128) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref secondary, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252136) * unitScale) * numberHeight);
        InterpreterRuntime.NullableAssigner.Assign(ref tertiary, NumberHeight);
        InterpreterRuntime.LinearMoveWriter.Write(this, null, null, primary, null, null, secondary, null, null, null, null, null, tertiary, null, null, null);

        // Closes the first stroke with a move whose only value is InitialValue, in the first slot.
        InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);

        // The second stroke repeats the pattern with the next constants but has only one linear
        // move to a table point after the depth move.
        InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.ReadDouble(252144) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref secondary, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252152) * unitScale) * numberHeight);
        InterpreterRuntime.MoveCommandWriter.Write(this, null, null, primary, null, null, secondary, null, null, null, null, null, null, null, null);

        InterpreterRuntime.NullableAssigner.Assign(ref secondary, -engravingDepth * numberScale);
        InterpreterRuntime.NullableAssigner.Assign(ref primary, totalNumberWidth);
        InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, secondary, null, null, null, null, primary, null, null, null);

        InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.ReadDouble(252160) * unitScale);
        InterpreterRuntime.NullableAssigner.Assign(ref secondary, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252168) * unitScale) * numberHeight);
        InterpreterRuntime.NullableAssigner.Assign(ref tertiary, NumberHeight);
        InterpreterRuntime.LinearMoveWriter.Write(this, null, null, primary, null, null, secondary, null, null, null, null, null, tertiary, null, null, null);

        // Closes the second stroke the same way as the first, and the method ends after this move.
        InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
    }
}
