/*
 * Emits a fixed series of engraving moves in two groups. Each group starts with a move command to
 * a point computed from stored constants, scaled by unitScale and numberHeight. Linear moves
 * follow, and the group ends with a move command carrying InitialValue. It reads shared fields
 * (unitScale, numberHeight, engravingDepth, numberScale, totalNumberWidth, NumberHeight,
 * InitialValue), so these must be set before it runs. Statement order is the output order.
 */
using System.ComponentModel;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Macros;


    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// The second group matches the first, with its own constants, but has one fewer linear
        /// move before its closing command.
        /// </summary>
        private void BuildEngravingMoves()
        {
            double? target = null;
            // The constant is multiplied by unitScale and numberHeight, then passed through
            // ScaleToHeight. Assign writes into the nullable by ref.
            InterpreterRuntime.NullableAssigner.Assign(ref target, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249824) * unitScale * numberHeight));
            double? offset = null;
            InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(249832) * unitScale);
            // Only the third and sixth argument slots carry values here; every other slot is null.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, offset, null, null, target, null, null, null, null, null, null, null, null);

            // The offset becomes the negated engraving depth scaled by numberScale. For example,
            // depth 0.2 with numberScale 2 gives -0.4.
            InterpreterRuntime.NullableAssigner.Assign(ref offset, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref target, totalNumberWidth);
            // The depth goes in the seventh slot and totalNumberWidth in the thirteenth.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, offset, null, null, null, null, target, null, null, null);

            double? extra = null;
            InterpreterRuntime.NullableAssigner.Assign(ref target, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249840) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(249848) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref extra, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, offset, null, null, target, null, null, null, null, null, extra, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref extra, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249856) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(249864) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref target, NumberHeight);
            // The slots match the previous call, but the variables swap roles: extra now carries
            // the scaled height in the sixth slot, and target carries NumberHeight in the
            // thirteenth.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, offset, null, null, extra, null, null, null, null, null, target, null, null, null);

            // InitialValue goes in the first slot and closes the first group.
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // target is cleared before it is reused for the second group's opening move.
            target = null;
            InterpreterRuntime.NullableAssigner.Assign(ref target, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249872) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(249880) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, offset, null, null, target, null, null, null, null, null, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref offset, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref target, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, offset, null, null, null, null, target, null, null, null);

            // extra is cleared before it takes NumberHeight again.
            extra = null;
            InterpreterRuntime.NullableAssigner.Assign(ref target, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249888) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(249896) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref extra, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, offset, null, null, target, null, null, null, null, null, extra, null, null, null);

            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
