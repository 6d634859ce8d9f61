/*
 * Emits the toolpath for one engraved figure as a fixed chain of motion commands: a move to a
 * start point, a linear plunge, four linear segments, and a closing move. Each point's coordinates
 * are tabled constants read by numeric key and scaled by this instance's fields. Because the
 * fields are nullable, a null factor gives a null coordinate.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        private void GenerateEngravingSegments()
        {
            // X is scaled by DepthFactor, unitScale and numberHeight2, so a constant 2 with
            // factors 1, 1 and 0.5 gives X = 1.
            double? pointX = InterpreterRuntime.NumericConstants.ReadDouble(149636) * DepthFactor * unitScale * numberHeight2;
            // Y is scaled only by unitScale, so the figure stretches along X alone when
            // DepthFactor or numberHeight2 change.
            double? pointY = InterpreterRuntime.NumericConstants.ReadDouble(149644) * unitScale;
            InterpreterRuntime.MoveCommandWriter.Write(this, pointX, pointY, null, null, null, null, null, null, null, null, null, null, null, null);

            double? plungeDepth = null;
            // The plunge target is the negated Depth, so a Depth of 0.3 gives -0.3.
            InterpreterRuntime.NullableAssigner.Assign(ref plungeDepth, -Depth);
            double? feed = null;
            // BaseHeight fills the slot that later segments fill with a feed value, and it applies
            // only to this plunge.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, plungeDepth, null, null, feed, null, null, null);

            // The keys rise by 8 per read and alternate X then Y, so each segment's endpoint uses
            // the next pair of constants.
            pointX = InterpreterRuntime.NumericConstants.ReadDouble(149652) * DepthFactor * unitScale * numberHeight2;
            pointY = InterpreterRuntime.NumericConstants.ReadDouble(149660) * unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, pointX, pointY, null, null, null, null, null, null, null, null, null, feed, null, null, null);

            pointX = InterpreterRuntime.NumericConstants.ReadDouble(149668) * DepthFactor * unitScale * numberHeight2;
            pointY = InterpreterRuntime.NumericConstants.ReadDouble(149676) * unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, pointX, pointY, null, null, null, null, null, null, null, null, null, feed, null, null, null);

            pointX = InterpreterRuntime.NumericConstants.ReadDouble(149684) * DepthFactor * unitScale * numberHeight2;
            pointY = InterpreterRuntime.NumericConstants.ReadDouble(149692) * unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, pointX, pointY, null, null, null, null, null, null, null, null, null, feed, null, null, null);

            pointX = InterpreterRuntime.NumericConstants.ReadDouble(149700) * DepthFactor * unitScale * numberHeight2;
            pointY = InterpreterRuntime.NumericConstants.ReadDouble(149708) * unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, pointX, pointY, null, null, null, null, null, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref feed, PenetrationFeed);
            // The closing move carries only PenetrationFeed in its third slot, with no
            // coordinates.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, feed, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
