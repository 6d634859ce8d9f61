/*
 * Emits one fixed engraving stroke as a series of move commands. It first positions at a start
 * point, then plunges to a Z depth, then makes four linear moves through further points, and ends
 * with a command carrying only numberHeight. Each X comes from a constant table value scaled by
 * unitScale, and each Y is also scaled by numberHeight2. unitScale, numberHeight2, Depth,
 * DepthFactor, BaseHeight, feedForPenetration and numberHeight are all read from the partial
 * class's state, so they must be set before this runs.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		private void EmitEngravingMoves()
		{
			double? xDefined;
			double? yDefined;
			double? zDisPenDefined;
			double? fDefined;

			xDefined = InterpreterRuntime.NumericConstants.GetDouble(154132) * unitScale;
			// For example, a table value of 0.5 with unitScale 1 and numberHeight2 10 gives a Y of
			// 5.
			yDefined = InterpreterRuntime.NumericConstants.GetDouble(154140) * unitScale * numberHeight2;
			InterpreterRuntime.MoveCommandWriter.Write(this, null, yDefined, xDefined, null, null, null, null, null, null, null, null, null, null, null);

			// The negation turns a positive Depth into a downward target, so Depth 0.2 with
			// DepthFactor 1 gives Z -0.2. This plunge is fed at BaseHeight, not
			// feedForPenetration.
			zDisPenDefined = -Depth * DepthFactor;
			fDefined = BaseHeight;
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, zDisPenDefined, null, null, null, null, fDefined, null, null, null);

			// Each of the four moves from here changes only X and Y and reuses feedForPenetration.
			xDefined = InterpreterRuntime.NumericConstants.GetDouble(154148) * unitScale;
			yDefined = InterpreterRuntime.NumericConstants.GetDouble(154156) * unitScale * numberHeight2;
			fDefined = feedForPenetration;
			InterpreterRuntime.LinearMoveWriter.Write(this, null, yDefined, xDefined, null, null, null, null, null, null, null, null, fDefined, null, null, null);

			xDefined = InterpreterRuntime.NumericConstants.GetDouble(154164) * unitScale;
			yDefined = InterpreterRuntime.NumericConstants.GetDouble(154172) * unitScale * numberHeight2;
			fDefined = feedForPenetration;
			InterpreterRuntime.LinearMoveWriter.Write(this, null, yDefined, xDefined, null, null, null, null, null, null, null, null, fDefined, null, null, null);

			xDefined = InterpreterRuntime.NumericConstants.GetDouble(154180) * unitScale;
			yDefined = InterpreterRuntime.NumericConstants.GetDouble(154188) * unitScale * numberHeight2;
			fDefined = feedForPenetration;
			InterpreterRuntime.LinearMoveWriter.Write(this, null, yDefined, xDefined, null, null, null, null, null, null, null, null, fDefined, null, null, null);

			xDefined = InterpreterRuntime.NumericConstants.GetDouble(154196) * unitScale;
			yDefined = InterpreterRuntime.NumericConstants.GetDouble(154204) * unitScale * numberHeight2;
			fDefined = feedForPenetration;
			InterpreterRuntime.LinearMoveWriter.Write(this, null, yDefined, xDefined, null, null, null, null, null, null, null, null, fDefined, null, null, null);

			// Only the first value slot is set here, and every coordinate is left null.
			InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
		}
	}
}
