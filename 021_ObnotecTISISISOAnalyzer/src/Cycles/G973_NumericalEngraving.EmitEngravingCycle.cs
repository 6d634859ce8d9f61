/*
 * Emits one engraving pass as a fixed sequence of moves through the runtime's move writers. Each
 * point pairs two table constants. The first is scaled by numberScale, unitScale and numberHeight,
 * and the second by unitScale only. The nullable locals primary and secondary are reused from call
 * to call, so each one is reassigned or nulled before it is passed on. Each half of the sequence
 * starts with a positioning move, then makes linear moves that carry engravingDepth,
 * totalNumberWidth and NumberHeight. It ends with a move that carries only FeedForPenetration.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        private void EmitEngravingCycle()
        {
            // Reused argument holders. Whatever one of them holds is passed to every later write
            // that names it, until it is reassigned or set back to null.
            double? primary = null;
            double? secondary = null;

            // If the table value were 0.5 with numberScale 1, unitScale 2 and numberHeight 10, x1
            // would be 0.5·1·2·10 = 10.
            double? x1 = InterpreterRuntime.NumericConstants.ReadDouble(240228) * numberScale * unitScale * numberHeight;
            double? z1 = InterpreterRuntime.NumericConstants.ReadDouble(240236) * unitScale;
            InterpreterRuntime.MoveCommandWriter.Write(this, x1, z1,
                null, null, null, null, null, null, null, null, null,
                null, null, null);

            // The depth is negated before it is passed to the linear move.
            InterpreterRuntime.NullableAssigner.Assign(ref primary, -engravingDepth);
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                primary, null, null, secondary,
                null, null, null);

            double? x2 = InterpreterRuntime.NumericConstants.ReadDouble(240244) * numberScale * unitScale * numberHeight;
            double? z2 = InterpreterRuntime.NumericConstants.ReadDouble(240252) * unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, NumberHeight);
            // Clears the depth set above so that this write does not repeat it.
            primary = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, x2, z2,
                null, null, null, null, null, null, null, null,
                primary, secondary,
                null, null, null);

            double? x3 = InterpreterRuntime.NumericConstants.ReadDouble(240260) * numberScale * unitScale * numberHeight;
            double? z3 = InterpreterRuntime.NumericConstants.ReadDouble(240268) * unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, x3, z3,
                null, null, null, null, null, null, null, null, null,
                secondary,
                null, null, null);

            // This write passes only the penetration feed. Its point arguments are null.
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, FeedForPenetration);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, secondary,
                null, null, null, null, null, null, null, null,
                null, null, null);

            double? x4 = InterpreterRuntime.NumericConstants.ReadDouble(240276) * numberScale * unitScale * numberHeight;
            double? z4 = InterpreterRuntime.NumericConstants.ReadDouble(240284) * unitScale;
            // Drops the feed value from the previous write before this positioning move.
            secondary = null;
            InterpreterRuntime.MoveCommandWriter.Write(this, x4, z4,
                null, null, null, null, null, null, null, null, secondary,
                null, null, null);

            // From here on the two holders swap roles: secondary carries the depth and primary
            // carries the width, the reverse of the first half.
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, -engravingDepth);
            InterpreterRuntime.NullableAssigner.Assign(ref primary, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                secondary, null, null, primary,
                null, null, null);

            double? x5 = InterpreterRuntime.NumericConstants.ReadDouble(240292) * numberScale * unitScale * numberHeight;
            double? z5 = InterpreterRuntime.NumericConstants.ReadDouble(240300) * unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref primary, NumberHeight);
            // Clears the depth so that it is not passed again, or to the closing feed write.
            secondary = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, x5, z5,
                null, null, null, null, null, null, null, null,
                secondary, primary,
                null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref primary, FeedForPenetration);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, primary,
                null, null, null, null, null, null, null, secondary,
                null, null, null);
        }
    }
}
