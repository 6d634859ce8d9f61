/*
 * Builds one fixed sequence of move commands for the engraving macro by calling the
 * InterpreterRuntime writers in order: MoveCommandWriter, LinearMoveWriter and, at each branch,
 * either CircularMoveWriter or ArcMoveWriter depending on engravingType. Every coordinate comes
 * from NumericConstants by key and is scaled by unitScale. Positions are also scaled by
 * DepthFactor and numberHeight2. The sequence has two blocks of similar shape, each opened by a
 * positioning MoveCommandWriter call and closed by one that passes only PenetrationFeed. The
 * fields it reads must hold their values before it runs, because it only reads them and changes
 * nothing but its own locals.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	using ISIS.ISOAnalyzer.Data.Functions;
	using TISIS.ISOAnalyzer.Macros;

	/// <summary>
	/// ISOAnalyzerNumericalEngravingName
	/// </summary>
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		/// <summary>
		/// Makes 15 writer calls in all, 8 in the first block and 7 in the second. The order of the
		/// Write calls is the order of the moves, so moving or dropping a call changes every move
		/// after it.
		/// </summary>
		private void WriteEngravingCommands()
		{
			// Recomputed with its own key before each write that passes it. Writes that pass null
			// in that slot ignore whatever it held.
			double? position;
			// The four axis locals are reused scratch holders, not fixed axes. The argument slot a
			// local lands in decides its meaning, not its name. Counting this as slot 0, axisA
			// goes to slot 6 in the first call, slot 9 in the second and slot 12 in the third.
			double? axisA = null;
			double? axisB = null;
			double? axisC = null;
			double? axisD = null;

			// Each position is a constant times DepthFactor times unitScale times numberHeight2.
			// For example, a constant of 2 with DepthFactor 0.5, unitScale 10 and numberHeight2 3
			// gives 2 × 0.5 × 10 × 3 = 30.
			position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150088) * DepthFactor * unitScale * numberHeight2);
			// Slot 6 values are scaled by unitScale only, so DepthFactor and numberHeight2 do not
			// change them.
			InterpreterRuntime.NullableAssigner.Assign(ref axisA, InterpreterRuntime.NumericConstants.GetDouble(150096) * unitScale);
			InterpreterRuntime.MoveCommandWriter.Write(this, position, null, null, null, null, axisA, null, null, null, null, null, null, null, null);

			// This move passes no position. Slot 9 gets the negated Depth, so a Depth of 1.5 sends
			// -1.5. Slot 12 gets BaseHeight. The only other write that puts something other than
			// feedForPenetration in slot 12 is the matching move in the second block.
			InterpreterRuntime.NullableAssigner.Assign(ref axisA, -Depth);
			InterpreterRuntime.NullableAssigner.Assign(ref axisB, BaseHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, axisA, null, null, axisB, null, null, null);

			position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150104) * DepthFactor * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref axisB, InterpreterRuntime.NumericConstants.GetDouble(150112) * unitScale);
			// feedForPenetration fills slot 12 of this and every later linear, circular and arc
			// write that carries a position.
			InterpreterRuntime.NullableAssigner.Assign(ref axisA, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, position, null, null, null, null, axisB, null, null, null, null, null, axisA, null, null, null);

			// Each of the four branches compares engravingType with its own constant key, so the
			// tests need not agree. A match calls CircularMoveWriter; any other value calls
			// ArcMoveWriter. Both use one slot layout: slot 6 scaled by unitScale, slot 12 the
			// feed, slot 14 scaled by unitScale and numberHeight2, and slot 15 scaled by unitScale
			// only.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(150120))
			{
				position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150124) * DepthFactor * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisA, InterpreterRuntime.NumericConstants.GetDouble(150132) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisB, InterpreterRuntime.NumericConstants.GetDouble(150140) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisC, InterpreterRuntime.NumericConstants.GetDouble(150148) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisD, feedForPenetration);
				// The final flag is true exactly when the constant returned by GetInt is nonzero.
				// Each call site reads its own key for it.
				InterpreterRuntime.CircularMoveWriter.Write(this, position, null, null, null, null, axisA, null, null, null, null, null, axisD, null, axisB, axisC, null, null, null, InterpreterRuntime.NumericConstants.GetInt(150156) != 0);
			}
			else
			{
				// The slots are the same as in the circular case, but the locals trade roles. Here
				// axisD carries the slot 6 value and axisA the feed, which axisA and axisD carry
				// above.
				position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150160) * DepthFactor * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisD, InterpreterRuntime.NumericConstants.GetDouble(150168) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisC, InterpreterRuntime.NumericConstants.GetDouble(150176) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisB, InterpreterRuntime.NumericConstants.GetDouble(150184) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisA, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, position, null, null, null, null, axisD, null, null, null, null, null, axisA, null, axisC, axisB, null, null, null, InterpreterRuntime.NumericConstants.GetInt(150192) != 0);
			}

			// A linear move with position, a slot 6 value and the feed links the first branch to
			// the second.
			position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150196) * DepthFactor * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref axisA, InterpreterRuntime.NumericConstants.GetDouble(150204) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref axisB, feedForPenetration);
			axisC = null;
			InterpreterRuntime.LinearMoveWriter.Write(this, position, null, null, null, null, axisA, null, null, null, null, null, axisB, null, null, null);

			// The second branch of the first block follows the same circular-or-arc pattern with
			// fresh keys.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(150212))
			{
				position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150216) * DepthFactor * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisB, InterpreterRuntime.NumericConstants.GetDouble(150224) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisA, InterpreterRuntime.NumericConstants.GetDouble(150232) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisC, InterpreterRuntime.NumericConstants.GetDouble(150240) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisD, feedForPenetration);
				InterpreterRuntime.CircularMoveWriter.Write(this, position, null, null, null, null, axisB, null, null, null, null, null, axisD, null, axisA, axisC, null, null, null, InterpreterRuntime.NumericConstants.GetInt(150248) != 0);
			}
			else
			{
				position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150252) * DepthFactor * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisD, InterpreterRuntime.NumericConstants.GetDouble(150260) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisC, InterpreterRuntime.NumericConstants.GetDouble(150268) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisA, InterpreterRuntime.NumericConstants.GetDouble(150276) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisB, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, position, null, null, null, null, axisD, null, null, null, null, null, axisB, null, axisC, axisA, null, null, null, InterpreterRuntime.NumericConstants.GetInt(150284) != 0);
			}

			// This linear move ends the curved part of the first block before the feed-only call.
			position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150288) * DepthFactor * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref axisB, InterpreterRuntime.NumericConstants.GetDouble(150296) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref axisA, feedForPenetration);
			axisC = null;
			InterpreterRuntime.LinearMoveWriter.Write(this, position, null, null, null, null, axisB, null, null, null, null, null, axisA, null, null, null);

			// Closes the first block. MoveCommandWriter gets only PenetrationFeed, in slot 3, with
			// no position or coordinate.
			InterpreterRuntime.NullableAssigner.Assign(ref axisA, PenetrationFeed);
			axisB = null;
			InterpreterRuntime.MoveCommandWriter.Write(this, null, null, axisA, null, null, null, null, null, null, null, null, null, null, null);

			// The second block opens like the first, with a positioning call and then the -Depth
			// and BaseHeight move. It then goes straight to its first branch, without the extra
			// linear move the first block makes there.
			position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150304) * DepthFactor * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref axisA, InterpreterRuntime.NumericConstants.GetDouble(150312) * unitScale);
			InterpreterRuntime.MoveCommandWriter.Write(this, position, null, null, null, null, axisA, null, null, null, null, null, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref axisA, -Depth);
			InterpreterRuntime.NullableAssigner.Assign(ref axisB, BaseHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, axisA, null, null, axisB, null, null, null);

			// With two possible writers at each of the four branches, 16 call sequences can
			// result. They all have the same number of calls and the same slot layout, so only the
			// writer chosen and its final flag differ.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(150320))
			{
				position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150324) * DepthFactor * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisB, InterpreterRuntime.NumericConstants.GetDouble(150332) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisA, InterpreterRuntime.NumericConstants.GetDouble(150340) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisC, InterpreterRuntime.NumericConstants.GetDouble(150348) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisD, feedForPenetration);
				InterpreterRuntime.CircularMoveWriter.Write(this, position, null, null, null, null, axisB, null, null, null, null, null, axisD, null, axisA, axisC, null, null, null, InterpreterRuntime.NumericConstants.GetInt(150356) != 0);
			}
			else
			{
				position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150360) * DepthFactor * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisD, InterpreterRuntime.NumericConstants.GetDouble(150368) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisC, InterpreterRuntime.NumericConstants.GetDouble(150376) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisA, InterpreterRuntime.NumericConstants.GetDouble(150384) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisB, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, position, null, null, null, null, axisD, null, null, null, null, null, axisB, null, axisC, axisA, null, null, null, InterpreterRuntime.NumericConstants.GetInt(150392) != 0);
			}

			// A linear move links the two branches of the second block, as in the first block.
			position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150396) * DepthFactor * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref axisB, InterpreterRuntime.NumericConstants.GetDouble(150404) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref axisA, feedForPenetration);
			axisC = null;
			InterpreterRuntime.LinearMoveWriter.Write(this, position, null, null, null, null, axisB, null, null, null, null, null, axisA, null, null, null);

			// This is the last branch of the sequence, with the same choice rule and slot layout
			// as the other three.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(150412))
			{
				position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150416) * DepthFactor * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisA, InterpreterRuntime.NumericConstants.GetDouble(150424) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisB, InterpreterRuntime.NumericConstants.GetDouble(150432) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisC, InterpreterRuntime.NumericConstants.GetDouble(150440) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisD, feedForPenetration);
				InterpreterRuntime.CircularMoveWriter.Write(this, position, null, null, null, null, axisA, null, null, null, null, null, axisD, null, axisB, axisC, null, null, null, InterpreterRuntime.NumericConstants.GetInt(150448) != 0);
			}
			else
			{
				position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150452) * DepthFactor * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisD, InterpreterRuntime.NumericConstants.GetDouble(150460) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisC, InterpreterRuntime.NumericConstants.GetDouble(150468) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref axisB, InterpreterRuntime.NumericConstants.GetDouble(150476) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref axisA, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, position, null, null, null, null, axisD, null, null, null, null, null, axisA, null, axisC, axisB, null, null, null, InterpreterRuntime.NumericConstants.GetInt(150484) != 0);
			}

			// This is the last positioned move. Its slot 6 value and feed are set just before the
			// call.
			position = new double?(InterpreterRuntime.NumericConstants.GetDouble(150488) * DepthFactor * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref axisA, InterpreterRuntime.NumericConstants.GetDouble(150496) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref axisB, feedForPenetration);
			axisC = null;
			InterpreterRuntime.LinearMoveWriter.Write(this, position, null, null, null, null, axisA, null, null, null, null, null, axisB, null, null, null);

			// Ends the sequence with the same PenetrationFeed-only call that closed the first
			// block, here passed through axisB instead of axisA.
			InterpreterRuntime.NullableAssigner.Assign(ref axisB, PenetrationFeed);
			axisA = null;
			InterpreterRuntime.MoveCommandWriter.Write(this, null, null, axisB, null, null, null, null, null, null, null, null, null, null, null);
		}
	}
}
