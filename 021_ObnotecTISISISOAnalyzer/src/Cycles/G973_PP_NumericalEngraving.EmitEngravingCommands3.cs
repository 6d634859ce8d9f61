/*
 * Writes a fixed series of move and linear-move commands for the G973 engraving post processor, in
 * two groups that follow the same pattern. Each value comes from a constant read by key and
 * multiplied by unitScale. The first argument is also multiplied by DepthFactor and numberHeight2,
 * so one set of constants serves every size and unit setting. The locals first and second are
 * reused between commands and swap roles, so check which slot each one fills in every call.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// A post processor for the G973 macro function used to generate engraved numbers.
    /// </summary>
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        #region private methods
        private void EmitEngravingCommands3()
        {
            // With made-up values of 2 for the read constant, 1 for DepthFactor, 1 for unitScale
            // and 3 for numberHeight2, approachX is 6; doubling numberHeight2 doubles it.
            double? approachX = InterpreterRuntime.NumericConstants.ReadDouble(150504) * DepthFactor * unitScale * numberHeight2;
            double? first = null;
            double? second = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.ReadDouble(150512) * unitScale);
            // second has not been assigned yet, so its eleventh slot carries null in this move.
            InterpreterRuntime.MoveCommandWriter.Write(this, approachX, null, null, null, null, first, null, null, null, null, second, null, null, null);

            // first now holds the negated Depth and second holds BaseHeight; the call below passes
            // them in the ninth and twelfth value slots.
            InterpreterRuntime.NullableAssigner.Assign(ref first, -Depth);
            InterpreterRuntime.NullableAssigner.Assign(ref second, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, first, null, null, second, null, null, null);

            double? passX = InterpreterRuntime.NumericConstants.ReadDouble(150520) * DepthFactor * unitScale * numberHeight2;
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(150528) * unitScale);
            // The roles flip here: second carries the scaled constant and first the feed, matching
            // the sixth and thirteenth slots of the call below.
            InterpreterRuntime.NullableAssigner.Assign(ref first, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, passX, null, null, null, null, second, null, null, null, null, null, first, null, null, null);

            passX = InterpreterRuntime.NumericConstants.ReadDouble(150536) * DepthFactor * unitScale * numberHeight2;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.ReadDouble(150544) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, passX, null, null, null, null, first, null, null, null, null, null, second, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref second, PenetrationFeed);
            // Only the third slot is set, with PenetrationFeed; no other value is passed.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, second, null, null, null, null, null, null, null, null, null, null, null);

            approachX = InterpreterRuntime.NumericConstants.ReadDouble(150552) * DepthFactor * unitScale * numberHeight2;
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(150560) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, approachX, null, null, null, null, second, null, null, null, null, null, null, null, null);

            // Repeats the step from the first group with first and second swapped, so each value
            // still lands in the same slot.
            InterpreterRuntime.NullableAssigner.Assign(ref second, -Depth);
            InterpreterRuntime.NullableAssigner.Assign(ref first, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, second, null, null, first, null, null, null);

            passX = InterpreterRuntime.NumericConstants.ReadDouble(150568) * DepthFactor * unitScale * numberHeight2;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.ReadDouble(150576) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, passX, null, null, null, null, first, null, null, null, null, null, second, null, null, null);

            // Ends the second group with the same single-value move as the first group.
            InterpreterRuntime.NullableAssigner.Assign(ref second, PenetrationFeed);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, second, null, null, null, null, null, null, null, null, null, null, null);
        }
        #endregion
    }
}
