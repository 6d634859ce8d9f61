/*
 * Writes the toolpath of one engraved number as two strokes, each sent through InterpreterRuntime
 * move writers with this instance as the first argument. Every coordinate comes from a keyed
 * numeric constant scaled by unitScale. Second-axis coordinates and curve centers are also scaled
 * by numberHeight2, so the shape stretches along that axis only. Each stroke starts with a
 * positioning move and a depth move of -Depth * DepthFactor. It then alternates straight segments
 * with two curves, whose writer, circular or arc, depends on engravingType, and ends with a move
 * that puts numberHeight in the first coordinate slot.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		#region Methods

		/// <summary>
		/// Writes the approach, engraving and retract moves of the number.
		/// </summary>
		private void GenerateEngravingSequence()
		{
			// Nullable buffers filled through NullableAssigner just before each Write: second and
			// third carry the end point, and centerSecond and centerThird carry a curve center.
			// Any slot a call should leave empty gets a literal null rather than one of these
			// buffers.
			double?		second			= null;
			double?		third			= null;
			double?		centerSecond	= null;
			double?		centerThird		= null;
			double?		feed			= null;
			// depthOffset and baseLevel are used only by the two depth moves, one per stroke.
			double?		depthOffset		= null;
			double?		baseLevel		= null;

			// Third-axis values are scaled only by unitScale, while second-axis values are also
			// scaled by numberHeight2. With a constant of 2, unitScale 1 and numberHeight2 3,
			// third becomes 2 and second becomes 6.
			InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152336) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152344) * unitScale * numberHeight2);
			// Positions at the start of the first stroke with MoveCommandWriter, which, unlike the
			// LinearMoveWriter calls below, is given no feed argument.
			InterpreterRuntime.MoveCommandWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, null, null, null);

			// The sign makes the offset the negative of the scaled depth: Depth 0.5 with
			// DepthFactor 2 gives -1.
			InterpreterRuntime.NullableAssigner.Assign(ref depthOffset, -Depth * DepthFactor);
			InterpreterRuntime.NullableAssigner.Assign(ref baseLevel, BaseHeight);
			// Only depthOffset, in the seventh slot after this, and baseLevel, in the twelfth, are
			// passed. The second and third slots stay null, so this call carries no second or
			// third coordinate.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depthOffset, null, null, null, null, baseLevel, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152352) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152360) * unitScale * numberHeight2);
			// feed is set to feedForPenetration again before every feed move, so each call reads
			// the field's current value instead of whatever the buffer held.
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, null);

			// engravingType picks the curve writer: a value equal to this constant selects
			// CircularMoveWriter, and any other value selects ArcMoveWriter. Both branches fill
			// the same four buffers and feed before their call.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(152368))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152372) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152380) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerThird, InterpreterRuntime.NumericConstants.GetDouble(152388) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(152396) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				// The last argument is a flag that is true when its integer constant is nonzero.
				// The center buffers follow the three nulls that end the linear call's argument
				// list.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, centerSecond, centerThird, null, null, InterpreterRuntime.NumericConstants.GetInt(152404) != 0);
			}
			else
			{
				// This branch reads its own constants, so the end point and center can differ from
				// the circular branch, not only the writer.
				InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152408) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152416) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerThird, InterpreterRuntime.NumericConstants.GetDouble(152424) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(152432) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, centerSecond, centerThird, null, null, InterpreterRuntime.NumericConstants.GetInt(152440) != 0);
			}

			// Straight segment joining the two curves of the first stroke.
			InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152444) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152452) * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, null);

			// Second curve of the first stroke, chosen by the same kind of engravingType test
			// against its own constant key.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(152460))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152464) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152472) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerThird, InterpreterRuntime.NumericConstants.GetDouble(152480) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(152488) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				// As with the first curve, the direction flag comes from a constant compared with
				// zero, not from engravingType.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, centerSecond, centerThird, null, null, InterpreterRuntime.NumericConstants.GetInt(152496) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152500) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152508) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerThird, InterpreterRuntime.NumericConstants.GetDouble(152516) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(152524) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, centerSecond, centerThird, null, null, InterpreterRuntime.NumericConstants.GetInt(152532) != 0);
			}

			// Last straight segment of the first stroke, still at feedForPenetration.
			InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152536) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152544) * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, null);

			// Ends the first stroke by putting numberHeight in the first coordinate slot, which
			// every other call leaves null. Unlike the coordinates above, numberHeight is not
			// multiplied by unitScale here.
			InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);

			// The second stroke repeats the first stroke's pattern: positioning move, depth move,
			// line, curve, line, curve, line, then the numberHeight move. Every point is read from
			// new constant keys.
			InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152552) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152560) * unitScale * numberHeight2);
			InterpreterRuntime.MoveCommandWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, null, null, null);

			// depthOffset is computed again from Depth and DepthFactor instead of being reused. It
			// matches the first stroke's value unless those members change between the two calls.
			InterpreterRuntime.NullableAssigner.Assign(ref depthOffset, -Depth * DepthFactor);
			InterpreterRuntime.NullableAssigner.Assign(ref baseLevel, BaseHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depthOffset, null, null, null, null, baseLevel, null, null, null);

			// First curve of the second stroke. It uses the same circular-or-arc choice, again
			// driven by its own constant key.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(152568))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152572) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152580) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerThird, InterpreterRuntime.NumericConstants.GetDouble(152588) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(152596) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				// The center and end point are both scaled exactly as in the first stroke: third
				// and centerThird by unitScale, and second and centerSecond also by numberHeight2.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, centerSecond, centerThird, null, null, InterpreterRuntime.NumericConstants.GetInt(152604) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152608) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152616) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerThird, InterpreterRuntime.NumericConstants.GetDouble(152624) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(152632) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, centerSecond, centerThird, null, null, InterpreterRuntime.NumericConstants.GetInt(152640) != 0);
			}

			// Straight segment joining the two curves of the second stroke.
			InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152644) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152652) * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, null);

			// Second curve of the second stroke. Because each curve makes its own test, the
			// writers chosen can differ between curves only if the constants behind these keys
			// differ.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(152660))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152664) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152672) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerThird, InterpreterRuntime.NumericConstants.GetDouble(152680) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(152688) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.CircularMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, centerSecond, centerThird, null, null, InterpreterRuntime.NumericConstants.GetInt(152696) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152700) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152708) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerThird, InterpreterRuntime.NumericConstants.GetDouble(152716) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(152724) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, centerSecond, centerThird, null, null, InterpreterRuntime.NumericConstants.GetInt(152732) != 0);
			}

			// Closing straight segment of the second stroke, written before the final numberHeight
			// move.
			InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152736) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152744) * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, feed, null, null, null);

			// Same first-slot numberHeight move that closes the first stroke, so the method ends
			// the way each stroke ends.
			InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
		}

		#endregion
	}
}
