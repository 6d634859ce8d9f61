/*
 * Emits the engraving toolpath for this numerical engraving cycle as two strokes built the same
 * way. Each stroke is positioned with MoveCommandWriter, plunged with LinearMoveWriter to the
 * negated Depth at BaseHeight, and then cut with linear moves at feedForPenetration. A final
 * MoveCommandWriter call passes PenetrationFeed in its third argument. The XY targets come from
 * NumericConstants entries scaled by the object's unit and height fields.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Positions rely on unitScale, numberHeight2, DepthFactor, Depth, BaseHeight and both feed
        /// fields being set before the call.
        /// </summary>
        private void EmitEngravingCommands()
        {
            // The first coordinate of each move is scaled by heightScale and the second only by
            // unitScale. For example, with DepthFactor 1, unitScale 25.4 and numberHeight2 2,
            // heightScale is 50.8, so a constant of 0.5 gives 25.4 for the first coordinate and
            // 12.7 for the second.
            double heightScale = this.DepthFactor * this.unitScale * this.numberHeight2;

            // First stroke
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(148256) * heightScale,
                InterpreterRuntime.NumericConstants.ReadDouble(148264) * this.unitScale,
                null, null, null, null, null, null, null, null, null, null, null, null);

            // Plunge to depth
            double? depthOffset = null;
            // Depth is negated, so a Depth of 0.2 yields an offset of -0.2.
            InterpreterRuntime.NullableAssigner.Assign(ref depthOffset, -this.Depth);
            double? height = null;
            InterpreterRuntime.NullableAssigner.Assign(ref height, this.BaseHeight);
            // The depth goes in the ninth position argument and the height in the twelfth, with
            // every XY slot null.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, depthOffset, null, null, height, null, null, null);

            // Engraving strokes at the penetration feed
            double? feed = null;
            // The feed is passed in the twelfth argument of each engraving move.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(148272) * heightScale,
                InterpreterRuntime.NumericConstants.ReadDouble(148280) * this.unitScale,
                null, null, null, null, null, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref feed, this.feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(148288) * heightScale,
                InterpreterRuntime.NumericConstants.ReadDouble(148296) * this.unitScale,
                null, null, null, null, null, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref feed, this.PenetrationFeed);
            // Only the third argument is set here, carrying PenetrationFeed.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, feed, null, null, null, null, null, null, null, null, null, null, null);

            // Second stroke
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(148304) * heightScale,
                InterpreterRuntime.NumericConstants.ReadDouble(148312) * this.unitScale,
                null, null, null, null, null, null, null, null, null, null, null, null);

            // Plunge to depth
            double? secondDepthOffset = null;
            // The second stroke repeats the plunge with fresh locals and the same Depth and
            // BaseHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref secondDepthOffset, -this.Depth);
            double? secondHeight = null;
            InterpreterRuntime.NullableAssigner.Assign(ref secondHeight, this.BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, secondDepthOffset, null, null, secondHeight, null, null, null);

            double? secondFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref secondFeed, this.feedForPenetration);
            // Unlike the first stroke, this stroke cuts a single linear segment before closing.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(148320) * heightScale,
                InterpreterRuntime.NumericConstants.ReadDouble(148328) * this.unitScale,
                null, null, null, null, null, null, null, null, null, secondFeed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref secondFeed, this.PenetrationFeed);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, secondFeed, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
