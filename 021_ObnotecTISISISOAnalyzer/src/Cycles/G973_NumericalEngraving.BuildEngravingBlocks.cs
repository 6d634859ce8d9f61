/*
 * Builds the engraving blocks. It first writes a positioning move from two stored constants, then
 * a linear plunge, then four linear strokes through WriteScaledLine, and finally a move that
 * passes only InitialValue. The locals across and vertical are handed to the helper by ref, so
 * each stroke overwrites them before the next call.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_NumericalEngraving : MacroFunctionBase
	{
		private void BuildEngravingBlocks()
		{
			double? across = null;
			InterpreterRuntime.NullableAssigner.Assign(ref across, InterpreterRuntime.NumericConstants.ReadDouble(246104) * unitScale);
			double? vertical = null;
			// Only the vertical value is also multiplied by numberHeight; across is scaled by
			// unitScale alone.
			InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(246112) * unitScale * numberHeight);
			InterpreterRuntime.MoveCommandWriter.Write(this, null, vertical, across, null, null, null, null, null, null, null, null, null, null, null);

			// Plunge to engraving depth
			InterpreterRuntime.NullableAssigner.Assign(ref vertical, -engravingDepth * numberScale);
			InterpreterRuntime.NullableAssigner.Assign(ref across, totalNumberWidth);
			// totalNumberWidth goes into a different argument slot of LinearMoveWriter than across
			// uses in the strokes.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, vertical, null, null, null, null, across, null, null, null);

			// Engraving strokes
			double? lastValue = null;
			// Each call reads a pair of keys, across first and vertical at the next key 8 higher.
			WriteScaledLine(246120, 246128, ref across, ref vertical, ref lastValue);
			WriteScaledLine(246136, 246144, ref across, ref vertical, ref lastValue);
			WriteScaledLine(246152, 246160, ref across, ref vertical, ref lastValue);
			WriteScaledLine(246168, 246176, ref across, ref vertical, ref lastValue);

			InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
		}

		private void WriteScaledLine(int acrossKey, int verticalKey, ref double? across, ref double? vertical, ref double? lastValue)
		{
			InterpreterRuntime.NullableAssigner.Assign(ref across, InterpreterRuntime.NumericConstants.ReadDouble(acrossKey) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref vertical, InterpreterRuntime.NumericConstants.ReadDouble(verticalKey) * unitScale * numberHeight);
			// NumberHeight is a different member from the lowercase numberHeight used for scaling.
			InterpreterRuntime.NullableAssigner.Assign(ref lastValue, NumberHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, vertical, across, null, null, null, null, null, null, null, null, lastValue, null, null, null);
		}
	}
}
