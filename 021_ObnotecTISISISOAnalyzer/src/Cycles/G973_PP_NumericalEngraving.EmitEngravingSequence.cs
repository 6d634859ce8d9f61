/*
 * Emits one engraving stroke as a fixed chain of writer calls: a positioning move, a move carrying
 * a depth value, then curved and straight segments in alternation, and a closing move. Each
 * coordinate is a numeric constant times unitScale, and coordinates in the second argument slot
 * are also multiplied by numberHeight2, so the shape stretches along that axis with numberHeight2
 * while the other axis does not. The engravingType field chooses, twice, between
 * CircularMoveWriter and ArcMoveWriter, which both receive the same slot layout. Five nullable
 * locals are reused across calls, so the slot a local feeds matters more than its name.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		/// <summary>
		/// Reads unitScale, numberHeight2, numberHeight, Depth, DepthFactor, BaseHeight,
		/// feedForPenetration and engravingType, returns nothing and assigns no field.
		/// </summary>
		private void EmitEngravingSequence()
		{
			double? first = null;
			// With unitScale 1 and numberHeight2 2, a constant of 3 yields 6 here.
			InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(154212) * unitScale * numberHeight2);
			double? second = null;
			// This coordinate is scaled by unitScale only, so it does not grow with numberHeight2.
			InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(154220) * unitScale);
			// Only the two slots after the first value slot carry values; every other slot is
			// null.
			InterpreterRuntime.MoveCommandWriter.Write(this, default(double?), first, second, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(int?), default(int?), null);
			// The second local is reused for a depth: with Depth 0.5 and DepthFactor 1 it holds
			// -0.5, so a positive Depth gives a negative value.
			InterpreterRuntime.NullableAssigner.Assign(ref second, -Depth * DepthFactor);
			InterpreterRuntime.NullableAssigner.Assign(ref first, BaseHeight);
			// The reused locals land in other slots here: second feeds the seventh value slot and
			// first the twelfth, the slot that later calls fill with feedForPenetration.
			InterpreterRuntime.LinearMoveWriter.Write(this, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), second, default(double?), default(double?), default(double?), default(double?), first, default(int?), default(int?), null);
			double? third = null;
			double? fourth = null;
			double? fifth = null;
			// This comparison picks the writer for the first curved segment; both branches compute
			// the same kinds of values but store them in different locals.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(154228))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(154232) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(154240) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(154248) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(154256) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref fifth, feedForPenetration);
				// Slots two and three take the height-scaled and unit-scaled coordinates, slot
				// twelve the feed, slots fifteen and sixteen the third and fourth locals; the flag
				// is a constant compared with zero.
				InterpreterRuntime.CircularMoveWriter.Write(this, default(double?), first, second, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), fifth, default(double?), default(double?), third, fourth, default(int?), default(int?), InterpreterRuntime.NumericConstants.GetInt(154264) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref fifth, InterpreterRuntime.NumericConstants.GetDouble(154268) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(154276) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(154284) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(154292) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref first, feedForPenetration);
				// Although fifth, fourth and first swap roles with the other branch, the values
				// reach the same slots as in the circular call.
				InterpreterRuntime.ArcMoveWriter.Write(this, default(double?), fifth, fourth, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), first, default(double?), default(double?), third, second, default(int?), default(int?), InterpreterRuntime.NumericConstants.GetInt(154300) != 0);
			}
			InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(154304) * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(154312) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref third, feedForPenetration);
			fourth = null;
			// Straight segment after the first curve; third now carries feedForPenetration in slot
			// twelve.
			InterpreterRuntime.LinearMoveWriter.Write(this, default(double?), first, second, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), third, default(int?), default(int?), null);
			// The second curved segment is chosen by its own comparison against a separate
			// constant, so the two curves can differ only if those constants do.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(154320))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(154324) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(154332) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(154340) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(154348) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref fifth, feedForPenetration);
				// The third local holds the height-scaled coordinate here and first the value for
				// slot fifteen, the reverse of the first curve.
				InterpreterRuntime.CircularMoveWriter.Write(this, default(double?), third, second, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), fifth, default(double?), default(double?), first, fourth, default(int?), default(int?), InterpreterRuntime.NumericConstants.GetInt(154356) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref fifth, InterpreterRuntime.NumericConstants.GetDouble(154360) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(154368) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(154376) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(154384) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref third, feedForPenetration);
				// Same slot layout as the circular call above, with third as the feed.
				InterpreterRuntime.ArcMoveWriter.Write(this, default(double?), fifth, fourth, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), third, default(double?), default(double?), first, second, default(int?), default(int?), InterpreterRuntime.NumericConstants.GetInt(154392) != 0);
			}
			InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(154396) * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(154404) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref first, feedForPenetration);
			fourth = null;
			// Last straight segment, with first reused as the feed in slot twelve.
			InterpreterRuntime.LinearMoveWriter.Write(this, default(double?), third, second, default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), first, default(int?), default(int?), null);
			// The closing move puts numberHeight itself, unscaled, in the first value slot and
			// leaves all others null.
			InterpreterRuntime.MoveCommandWriter.Write(this, new double?(numberHeight), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(double?), default(int?), default(int?), null);
		}
	}
}
