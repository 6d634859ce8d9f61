/*
 * Emits the toolpath for one engraved stroke as a fixed series of moves, each written through one
 * of the runtime move writers with this macro instance and a row of nullable arguments. Both
 * methods follow the same order: a lateral move at feedRate, a plunge to -Depth * DepthFactor,
 * cutting moves at feedForPenetration, then a final move of numberHeight at feedRate. The
 * alternate pass adds one curved move and picks the circular or arc writer by engravingType.
 * Coordinates come from the constant table scaled by unitScale, and the offset values are also
 * scaled by numberHeight2 and passed through ScaleToWidth.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		/// <summary>
		/// The shape comes from fixed table entries, so only unitScale, numberHeight2,
		/// numberHeight, Depth, DepthFactor, BaseHeight and the two feed fields change the output.
		/// Each call sets feed again, so no move takes its feed from whatever the previous call
		/// left in this local.
		/// </summary>
		private void AppendMainPass()
		{
			double? offset = null;
			// Offset is scaled by numberHeight2 before ScaleToWidth, while position is scaled by
			// unitScale alone, so changing numberHeight2 stretches only the offset slot. For
			// example, a table value of 0.5 with unitScale 1 and numberHeight2 8 hands 4 to
			// ScaleToWidth.
			InterpreterRuntime.NullableAssigner.Assign(ref offset, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156660) * unitScale * numberHeight2));
			double? position = null;
			InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(156668) * unitScale);
			double? feed = null;
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, offset, null, null, null, null, null, feed, null, null, null);

			double? depth = null;
			InterpreterRuntime.NullableAssigner.Assign(ref depth, -Depth * DepthFactor);
			double? height = null;
			InterpreterRuntime.NullableAssigner.Assign(ref height, BaseHeight);
			// The plunge fills only the depth slot, and it passes BaseHeight in the slot that
			// holds feed in the other calls in this file.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, height, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref offset, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156676) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(156684) * unitScale);
			// From here the cutting moves switch to feedForPenetration.
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, offset, null, null, null, null, null, feed, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref offset, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156692) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(156700) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, offset, null, null, null, null, null, feed, null, null, null);

			double? start = new double?(numberHeight);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			// numberHeight goes in the first slot, unlike every other move here, and feed returns
			// to feedRate.
			InterpreterRuntime.LinearMoveWriter.Write(this, start, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
		}

		private void AppendAlternatePass()
		{
			double? offset = null;
			InterpreterRuntime.NullableAssigner.Assign(ref offset, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156708) * unitScale * numberHeight2));
			double? position = null;
			InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(156716) * unitScale);
			double? feed = null;
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, offset, null, null, null, null, null, feed, null, null, null);

			double? depth = null;
			InterpreterRuntime.NullableAssigner.Assign(ref depth, -Depth * DepthFactor);
			double? height = null;
			InterpreterRuntime.NullableAssigner.Assign(ref height, BaseHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, height, null, null, null);

			double? centerOffset = null;
			double? centerPosition = null;
			// The value compared against comes from the constant table, so which writer runs
			// depends on that entry and not on a literal in this file.
			if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(156724))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref offset, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156728) * unitScale * numberHeight2));
				InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(156736) * unitScale);
				// Center values are multiplied by numberHeight2 but are not passed through
				// ScaleToWidth, unlike the endpoint offset.
				InterpreterRuntime.NullableAssigner.Assign(ref centerOffset, InterpreterRuntime.NumericConstants.ReadDouble(156744) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.ReadDouble(156752) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				// The last argument is true when its table entry is nonzero.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, null, position, null, null, offset, null, null, null, null, null, feed, null, null, centerOffset, centerPosition, null, null, InterpreterRuntime.NumericConstants.ReadInt32(156760) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref offset, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156764) * unitScale * numberHeight2));
				InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(156772) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerOffset, InterpreterRuntime.NumericConstants.ReadDouble(156780) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerPosition, InterpreterRuntime.NumericConstants.ReadDouble(156788) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				// Same argument layout as the circular branch, but it uses its own table entries
				// and the arc writer.
				InterpreterRuntime.ArcMoveWriter.Write(this, null, null, position, null, null, offset, null, null, null, null, null, feed, null, null, centerOffset, centerPosition, null, null, InterpreterRuntime.NumericConstants.ReadInt32(156796) != 0);
			}

			// After the curve, both branches rejoin with two straight cutting moves at
			// feedForPenetration.
			InterpreterRuntime.NullableAssigner.Assign(ref offset, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156800) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(156808) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, offset, null, null, null, null, null, feed, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref offset, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156816) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(156824) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, offset, null, null, null, null, null, feed, null, null, null);

			double? start = new double?(numberHeight);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			// This is the same closing move as in the main pass.
			InterpreterRuntime.LinearMoveWriter.Write(this, start, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
		}
	}
}
