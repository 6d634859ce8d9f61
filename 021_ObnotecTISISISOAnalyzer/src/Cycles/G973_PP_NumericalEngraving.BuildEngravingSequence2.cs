/*
 * Builds one engraving sequence as a chain of linear moves, with each target position read from a
 * numeric constant table and scaled by unitScale. The width value is also multiplied by
 * numberHeight2 and passed through ScaleToWidth. Moves go out in call order through
 * LinearMoveWriter, so the order of the calls is the path. The pattern runs twice: a positioning
 * move at feedRate, a depth move, cutting moves at feedForPenetration, then a move that sets only
 * numberHeight.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data;
using System.Windows;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        #region Private functions

        private void BuildEngravingSequence2()
        {
            // Declared nullable to match the nullable coordinate parameters that Write takes.
            double? dWidthPos;
            double? dHeightPos;

            // Constants are read in pairs at indexes 8 apart, width first and then height, and
            // only the width is scaled by numberHeight2. For example, 2.0 with unitScale 1 and
            // numberHeight2 5 gives 10 before ScaleToWidth.
            dWidthPos = ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157248) * unitScale * numberHeight2);
            dHeightPos = InterpreterRuntime.NumericConstants.ReadDouble(157256) * unitScale;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, dHeightPos, null, null, dWidthPos, null, null, null, null, null, feedRate, null, null, null);

            // Only the depth slot is set, negated, and BaseHeight goes in the slot the other moves
            // use for feed.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, -Depth * DepthFactor, null, null, null, null, BaseHeight, null, null, null);

            dWidthPos = ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157264) * unitScale * numberHeight2);
            dHeightPos = InterpreterRuntime.NumericConstants.ReadDouble(157272) * unitScale;
            // Cutting moves use feedForPenetration in place of feedRate.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, dHeightPos, null, null, dWidthPos, null, null, null, null, null, feedForPenetration, null, null, null);

            dWidthPos = ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157280) * unitScale * numberHeight2);
            dHeightPos = InterpreterRuntime.NumericConstants.ReadDouble(157288) * unitScale;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, dHeightPos, null, null, dWidthPos, null, null, null, null, null, feedForPenetration, null, null, null);

            // Sets only the first coordinate slot, to numberHeight, ending the first stroke before
            // the next positioning move.
            InterpreterRuntime.LinearMoveWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, feedRate, null, null, null);

            dWidthPos = ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157296) * unitScale * numberHeight2);
            dHeightPos = InterpreterRuntime.NumericConstants.ReadDouble(157304) * unitScale;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, dHeightPos, null, null, dWidthPos, null, null, null, null, null, feedRate, null, null, null);

            // The second stroke repeats the depth move but has only one cutting move.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, -Depth * DepthFactor, null, null, null, null, BaseHeight, null, null, null);

            dWidthPos = ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157312) * unitScale * numberHeight2);
            dHeightPos = InterpreterRuntime.NumericConstants.ReadDouble(157320) * unitScale;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, dHeightPos, null, null, dWidthPos, null, null, null, null, null, feedForPenetration, null, null, null);

            InterpreterRuntime.LinearMoveWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, feedRate, null, null, null);
        }

        #endregion
    }
}
