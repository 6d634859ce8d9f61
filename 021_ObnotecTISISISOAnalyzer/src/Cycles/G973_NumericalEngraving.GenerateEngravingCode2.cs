/*
 * Writes the tool path for one engraved character as a fixed sequence of moves. It starts with a
 * positioning move, then a linear move whose seventh slot holds the negated, scaled engraving
 * depth. Three arc segments follow, each linked to the next by a straight line. For each arc,
 * engravingType decides whether CircularMoveWriter or ArcMoveWriter writes it. The path ends with
 * a move that passes InitialValue. Each coordinate is a stored constant times unitScale, and
 * Y-like slots are also multiplied by numberHeight, so the same shape scales to the chosen units
 * and character height.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_NumericalEngraving : MacroFunctionBase
	{
		private void GenerateEngravingCode2()
		{
			double? valueA = null;
			double? valueB = null;
			double? valueC = null;
			double? valueD = null;
			double? valueE = null;

			// The unit-only value goes in the third writer slot and the height-scaled value in the
			// second. For example, with unitScale 2 and numberHeight 0.5, a stored constant c
			// becomes 2c here and c on the next line.
			InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(245052) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(245060) * unitScale * numberHeight);
			InterpreterRuntime.MoveCommandWriter.Write(this, null, valueB, valueA, null, null, null, null, null, null, null, null, null, null, null);

			// A positive engravingDepth gives a negative value here. For example, depth 0.2 with
			// numberScale 1.5 gives -0.3, passed in the seventh slot.
			InterpreterRuntime.NullableAssigner.Assign(ref valueB, -engravingDepth * numberScale);
			// totalNumberWidth reuses valueA and is passed in the twelfth slot, where later moves
			// pass NumberHeight.
			InterpreterRuntime.NullableAssigner.Assign(ref valueA, totalNumberWidth);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, valueB, null, null, null, null, valueA, null, null, null);

			// This test, repeated before each arc, compares against a stored constant rather than
			// an enum. Any engravingType that differs from it takes the ArcMoveWriter branch.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(245068))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(245072) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(245080) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(245088) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(245096) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
				// Slot roles stay fixed even though the local names change: the second and
				// fifteenth slots take height-scaled values, the third and sixteenth take
				// unit-scaled values, and the twelfth takes NumberHeight.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, valueB, valueA, null, null, null, null, null, null, null, null, valueE, null, null, valueD, valueC, null, null,
					InterpreterRuntime.NumericConstants.GetInt(245104) != 0);
			}
			else
			{
				// The locals are filled in reverse order compared with the circular branch. The
				// call below therefore passes valueD and valueE in the second and third slots,
				// keeping the same slot roles as CircularMoveWriter.
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.GetDouble(245108) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(245116) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(245124) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(245132) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
				// The final boolean comes from a stored integer being nonzero, and it is read
				// separately for every arc call.
				InterpreterRuntime.ArcMoveWriter.Write(this, null, valueD, valueE, null, null, null, null, null, null, null, null, valueA, null, null, valueB, valueC, null, null,
					InterpreterRuntime.NumericConstants.GetInt(245140) != 0);
			}

			// The straight line between arcs uses the same slot layout as the opening positioning
			// move, plus NumberHeight in the twelfth slot.
			InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(245144) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(245152) * unitScale * numberHeight);
			InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
			// valueD is cleared here and is not passed to the linear move below.
			valueD = null;
			InterpreterRuntime.LinearMoveWriter.Write(this, null, valueB, valueA, null, null, null, null, null, null, null, null, valueC, null, null, null);

			// The second arc follows the same branch rule as the first, with its own set of stored
			// constants.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(245160))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(245164) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(245172) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(245180) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(245188) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
				// In this call valueC supplies the third slot and valueA the sixteenth, the
				// reverse of the first circular call. Swapping these locals would exchange the
				// unit-scaled coordinates.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, valueB, valueC, null, null, null, null, null, null, null, null, valueE, null, null, valueD, valueA, null, null,
					InterpreterRuntime.NumericConstants.GetInt(245196) != 0);
			}
			else
			{
				// valueA now holds a unit-scaled constant for the sixteenth slot, not
				// NumberHeight. NumberHeight moves to valueC for this call.
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.GetDouble(245200) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(245208) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(245216) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(245224) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, valueD, valueE, null, null, null, null, null, null, null, null, valueC, null, null, valueB, valueA, null, null,
					InterpreterRuntime.NumericConstants.GetInt(245232) != 0);
			}

			// valueC carries the unit-scaled coordinate for the third slot in this linear move.
			InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(245236) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(245244) * unitScale * numberHeight);
			InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
			valueD = null;
			InterpreterRuntime.LinearMoveWriter.Write(this, null, valueB, valueC, null, null, null, null, null, null, null, null, valueA, null, null, null);

			// The third and last arc uses the same branching and slot layout as the first arc.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(245252))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(245256) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(245264) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(245272) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(245280) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
				InterpreterRuntime.CircularMoveWriter.Write(this, null, valueB, valueA, null, null, null, null, null, null, null, null, valueE, null, null, valueD, valueC, null, null,
					InterpreterRuntime.NumericConstants.GetInt(245288) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.GetDouble(245292) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(245300) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(245308) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(245316) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
				// This is the last cutting move before the closing move.
				InterpreterRuntime.ArcMoveWriter.Write(this, null, valueD, valueE, null, null, null, null, null, null, null, null, valueA, null, null, valueB, valueC, null, null,
					InterpreterRuntime.NumericConstants.GetInt(245324) != 0);
			}

			// The closing move passes only InitialValue, in the first coordinate slot, leaving
			// every other slot null.
			InterpreterRuntime.MoveCommandWriter.Write(this, new double?(InitialValue), null, null, null, null, null, null, null, null, null, null, null, null, null);
		}
	}
}
