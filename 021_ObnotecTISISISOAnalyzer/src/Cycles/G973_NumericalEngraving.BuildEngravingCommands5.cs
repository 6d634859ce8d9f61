/*
 * Emits two engraving strokes as a fixed series of writer calls. Each stroke starts with a
 * MoveCommandWriter move to a scaled start point, then a LinearMoveWriter plunge to the scaled
 * depth, then linear moves through further scaled points, and ends with a MoveCommandWriter call
 * that carries InitialValue in its first argument. Every point comes from a numeric constant
 * multiplied by unitScale, and the height value is also multiplied by numberHeight, so the strokes
 * scale with the character size.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        private void BuildEngravingCommands5()
        {
            // Example: a constant of 0.5 with unitScale 2 gives position 1; with numberHeight 3
            // the same constant would give height 3.
            double? position = InterpreterRuntime.NumericConstants.GetDouble(244724) * unitScale;
            double? height = InterpreterRuntime.NumericConstants.GetDouble(244732) * unitScale * numberHeight;

            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, height, position, null, null, null, null, null, null, null, null,
                null, null, null);

            // The depth is engravingDepth negated and scaled by numberScale, so engravingDepth 0.2
            // with numberScale 1 gives -0.2. Only the depth and width slots are set here, so the
            // other axis arguments stay null.
            double? depth = -engravingDepth * numberScale;
            double? width = totalNumberWidth;

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, depth, null, null, null, null, width,
                null, null, null);

            position = InterpreterRuntime.NumericConstants.GetDouble(244740) * unitScale;
            height = InterpreterRuntime.NumericConstants.GetDouble(244748) * unitScale * numberHeight;

            // Cuts to the next scaled point, passing NumberHeight in the slot that the plunge
            // filled with totalNumberWidth.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, height, position, null, null, null, null, null, null, null, null, NumberHeight,
                null, null, null);

            position = InterpreterRuntime.NumericConstants.GetDouble(244756) * unitScale;
            height = InterpreterRuntime.NumericConstants.GetDouble(244764) * unitScale * numberHeight;

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, height, position, null, null, null, null, null, null, null, null, NumberHeight,
                null, null, null);

            // Ends the first stroke with a MoveCommandWriter call whose only set argument is
            // InitialValue.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InitialValue, null, null, null, null, null, null, null, null, null, null,
                null, null, null);

            // The second stroke is built the same way from the next pair of constants.
            position = InterpreterRuntime.NumericConstants.GetDouble(244772) * unitScale;
            height = InterpreterRuntime.NumericConstants.GetDouble(244780) * unitScale * numberHeight;

            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, height, position, null, null, null, null, null, null, null, null,
                null, null, null);

            // Recomputed from the same fields as the first plunge.
            depth = -engravingDepth * numberScale;
            width = totalNumberWidth;

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, depth, null, null, null, null, width,
                null, null, null);

            position = InterpreterRuntime.NumericConstants.GetDouble(244788) * unitScale;
            height = InterpreterRuntime.NumericConstants.GetDouble(244796) * unitScale * numberHeight;

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, height, position, null, null, null, null, null, null, null, null, NumberHeight,
                null, null, null);

            // Closes the second stroke the same way as the first.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InitialValue, null, null, null, null, null, null, null, null, null, null,
                null, null, null);
        }
    }
}
