/*
 * Emits the move sequence of Dig for G973_NumericalEngraving through the interpreter's writer
 * objects, passing this macro plus a fixed-position argument list in which null fills each slot a
 * call does not set. Numeric values come from InterpreterRuntime.NumericConstants by integer key
 * and are scaled by the instance fields numberScale, unitScale and numberHeight. The calls run in
 * a fixed order: one MoveCommandWriter call, one LinearMoveWriter call, then three arc-or-circular
 * moves separated by two linear moves, and a closing MoveCommandWriter call that carries
 * FeedForPenetration.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_NumericalEngraving : MacroFunctionBase
	{
		/// <summary>
		/// Has no return value and reads only instance state, so its whole effect is the writer
		/// calls in the order listed; moving a call changes the sequence handed to the writers.
		/// </summary>
		private void Dig()
		{
			// The first slot multiplies a fetched constant v by numberScale, unitScale and
			// numberHeight, so with numberScale 2, unitScale 1 and numberHeight 5 it becomes 10v.
			// The sixth slot is scaled by unitScale alone, so it does not grow with numberHeight.
			InterpreterRuntime.MoveCommandWriter.Write(this,
				InterpreterRuntime.NumericConstants.GetDouble(243580) * numberScale * unitScale * numberHeight,
				null, null, null, null,
				InterpreterRuntime.NumericConstants.GetDouble(243588) * unitScale,
				null, null, null, null, null,
				null, null, null);

			// engravingDepth, negated, and totalNumberWidth are passed without unitScale, unlike
			// the constant-based slots in the other calls.
			InterpreterRuntime.LinearMoveWriter.Write(this,
				null, null, null, null, null, null, null, null,
				-engravingDepth,
				null, null,
				totalNumberWidth,
				null, null, null);

			// Each of the three curve moves re-reads its own comparison constant (keys 243596,
			// 243688, 243780), so the choice between ArcMoveWriter and CircularMoveWriter is made
			// separately each time.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(243596))
			{
				// Both branches fill the same slots the same way: two height-scaled constants, two
				// unitScale-only constants, NumberHeight in the twelfth slot, and a final flag
				// that is true for any nonzero fetched integer.
				InterpreterRuntime.ArcMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(243600) * numberScale * unitScale * numberHeight,
					null, null, null, null,
					InterpreterRuntime.NumericConstants.GetDouble(243608) * unitScale,
					null, null, null, null, null,
					NumberHeight,
					null,
					InterpreterRuntime.NumericConstants.GetDouble(243616) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(243624) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(243632) != 0);
			}
			else
			{
				InterpreterRuntime.CircularMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(243636) * numberScale * unitScale * numberHeight,
					null, null, null, null,
					InterpreterRuntime.NumericConstants.GetDouble(243644) * unitScale,
					null, null, null, null, null,
					NumberHeight,
					null,
					InterpreterRuntime.NumericConstants.GetDouble(243652) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(243660) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(243668) != 0);
			}

			// This linear move sits between the first and second curve moves. It scales its slots
			// like the opening call and adds NumberHeight in the twelfth slot.
			InterpreterRuntime.LinearMoveWriter.Write(this,
				InterpreterRuntime.NumericConstants.GetDouble(243672) * numberScale * unitScale * numberHeight,
				null, null, null, null,
				InterpreterRuntime.NumericConstants.GetDouble(243680) * unitScale,
				null, null, null, null, null,
				NumberHeight,
				null, null, null);

			// This is the second curve move, with the same branching as the first but its own
			// constant keys.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(243688))
			{
				InterpreterRuntime.ArcMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(243692) * numberScale * unitScale * numberHeight,
					null, null, null, null,
					InterpreterRuntime.NumericConstants.GetDouble(243700) * unitScale,
					null, null, null, null, null,
					NumberHeight,
					null,
					InterpreterRuntime.NumericConstants.GetDouble(243708) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(243716) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(243724) != 0);
			}
			else
			{
				InterpreterRuntime.CircularMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(243728) * numberScale * unitScale * numberHeight,
					null, null, null, null,
					InterpreterRuntime.NumericConstants.GetDouble(243736) * unitScale,
					null, null, null, null, null,
					NumberHeight,
					null,
					InterpreterRuntime.NumericConstants.GetDouble(243744) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(243752) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(243760) != 0);
			}

			// This linear move comes before the third and last curve move.
			InterpreterRuntime.LinearMoveWriter.Write(this,
				InterpreterRuntime.NumericConstants.GetDouble(243764) * numberScale * unitScale * numberHeight,
				null, null, null, null,
				InterpreterRuntime.NumericConstants.GetDouble(243772) * unitScale,
				null, null, null, null, null,
				NumberHeight,
				null, null, null);

			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(243780))
			{
				InterpreterRuntime.ArcMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(243784) * numberScale * unitScale * numberHeight,
					null, null, null, null,
					InterpreterRuntime.NumericConstants.GetDouble(243792) * unitScale,
					null, null, null, null, null,
					NumberHeight,
					null,
					InterpreterRuntime.NumericConstants.GetDouble(243800) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(243808) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(243816) != 0);
			}
			else
			{
				InterpreterRuntime.CircularMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(243820) * numberScale * unitScale * numberHeight,
					null, null, null, null,
					InterpreterRuntime.NumericConstants.GetDouble(243828) * unitScale,
					null, null, null, null, null,
					NumberHeight,
					null,
					InterpreterRuntime.NumericConstants.GetDouble(243836) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(243844) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(243852) != 0);
			}

			// This call closes the sequence and sets only the third slot, to FeedForPenetration.
			InterpreterRuntime.MoveCommandWriter.Write(this,
				null, null,
				FeedForPenetration,
				null, null, null, null, null, null, null, null,
				null, null, null);
		}
	}
}
