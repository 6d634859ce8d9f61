/*
 * Writes one fixed engraving path as a series of linear moves, each built from table constants
 * scaled by the current unit and height settings. The path has two strokes. Each stroke starts
 * with a positioning move at feedRate and a plunge to -Depth * DepthFactor. It then makes cutting
 * moves at feedForPenetration and ends with a move to numberHeight. The method reads the class's
 * scaling, depth and feed fields but changes none of them.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class	G973_PP_NumericalEngraving : MacroFunctionBase
	{
		private void BuildEngravingSequence5()
		{
			// These locals are reused from move to move. A slot that a move must leave empty gets
			// a literal null, so a value left over from an earlier move is never sent with a later
			// one.
			double? first = null;
			double? second = null;
			double? plunge = null;
			double? feed = null;

			// The third-slot value is a table constant times unitScale. The sixth-slot value is a
			// constant times unitScale, passed through ScaleToWidth, then multiplied by
			// numberHeight2.
			InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(160124) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160132) * unitScale) * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, first, null, null, second, null, null, null, null, null, feed, null, null, null);

			// Plunge example: with Depth 2 and DepthFactor 0.5, the seventh slot gets -1 while the
			// other coordinate slots stay null.
			InterpreterRuntime.NullableAssigner.Assign(ref plunge, -Depth * DepthFactor);
			// The plunge move uses BaseHeight in the feed slot instead of a feed field.
			InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, plunge, null, null, null, null, feed, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(160140) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160148) * unitScale) * numberHeight2);
			// Cutting moves after the plunge use feedForPenetration.
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, first, null, null, second, null, null, null, null, null, feed, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(160156) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160164) * unitScale) * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, first, null, null, second, null, null, null, null, null, feed, null, null, null);

			double? lift = new double?(numberHeight);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			// Only the second slot is set, so this move changes that coordinate alone, to
			// numberHeight, at feedRate.
			InterpreterRuntime.LinearMoveWriter.Write(this, lift, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(160172) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160180) * unitScale) * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, first, null, null, second, null, null, null, null, null, feed, null, null, null);

			// The second stroke repeats the same plunge depth and feed.
			InterpreterRuntime.NullableAssigner.Assign(ref plunge, -Depth * DepthFactor);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, plunge, null, null, null, null, feed, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(160188) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160196) * unitScale) * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, first, null, null, second, null, null, null, null, null, feed, null, null, null);

			// The path ends at numberHeight, as the first stroke does.
			lift = new double?(numberHeight);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			InterpreterRuntime.LinearMoveWriter.Write(this, lift, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
		}
	}
}
