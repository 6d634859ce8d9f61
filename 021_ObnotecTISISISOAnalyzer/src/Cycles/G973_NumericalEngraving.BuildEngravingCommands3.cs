/*
 * Emits one fixed engraving path as a chain of tool-move commands through the interpreter's
 * writers. Every coordinate comes from the shared numeric constant table and is scaled by this
 * instance's numberScale, unitScale and numberHeight fields, so the same shape grows or shrinks
 * with those settings. Three checks on engravingType choose between alternative arc and circle
 * segments, while the linear moves between them are common to both styles. Each writer is called
 * with this instance in a fixed sequence, so reordering the calls reorders the commands handed to
 * the writers.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_NumericalEngraving : MacroFunctionBase
	{
		/// <summary>
		/// Takes no arguments and returns nothing; every input is read from fields and properties
		/// of this instance, so those must be set before it runs.
		/// </summary>
		private void BuildEngravingCommands3()
		{
			// The first value is a table entry times numberScale, unitScale and numberHeight, and
			// the second is a table entry times unitScale only; for example, with all three
			// factors equal to 2 and a table entry of 0.5, the first value is 0.5 × 2 × 2 × 2 = 4
			// and the second is 0.5 × 2 = 1.
			InterpreterRuntime.MoveCommandWriter.Write(this,
				InterpreterRuntime.NumericConstants.GetDouble(240912) * numberScale * unitScale * numberHeight,
				InterpreterRuntime.NumericConstants.GetDouble(240920) * unitScale,
				null, null, null, null, null, null, null, null, null,
				null, null, null);

			// Passes the negated engravingDepth and totalNumberWidth in their own argument slots
			// and leaves the scaled pair empty, so this move carries no table-derived position.
			InterpreterRuntime.LinearMoveWriter.Write(this,
				null, null, null, null, null, null, null, null,
				-engravingDepth, null, null, totalNumberWidth,
				null, null, null);

			// Compares engravingType with a table integer: a match emits arc, arc, circle, and any
			// other value emits circle, circle, arc, so both branches write three segments.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(240928))
			{
				// Each arc or circle call adds a third value scaled by unitScale and numberHeight
				// but not numberScale, and a fourth scaled by unitScale alone. It also passes
				// NumberHeight in its own slot, and the final flag is true when its table integer
				// is non-zero.
				InterpreterRuntime.ArcMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(240932) * numberScale * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(240940) * unitScale,
					null, null, null, null, null, null, null, null, null,
					NumberHeight, null,
					InterpreterRuntime.NumericConstants.GetDouble(240948) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(240956) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(240964) != 0);

				InterpreterRuntime.ArcMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(240968) * numberScale * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(240976) * unitScale,
					null, null, null, null, null, null, null, null, null,
					NumberHeight, null,
					InterpreterRuntime.NumericConstants.GetDouble(240984) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(240992) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(241000) != 0);

				InterpreterRuntime.CircularMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(241004) * numberScale * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241012) * unitScale,
					null, null, null, null, null, null, null, null, null,
					NumberHeight, null,
					InterpreterRuntime.NumericConstants.GetDouble(241020) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241028) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(241036) != 0);
			}
			else
			{
				// Uses the same argument layout as the matching branch, so only the table entries
				// and the writer kind differ between the two styles.
				InterpreterRuntime.CircularMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(241040) * numberScale * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241048) * unitScale,
					null, null, null, null, null, null, null, null, null,
					NumberHeight, null,
					InterpreterRuntime.NumericConstants.GetDouble(241056) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241064) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(241072) != 0);

				InterpreterRuntime.CircularMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(241076) * numberScale * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241084) * unitScale,
					null, null, null, null, null, null, null, null, null,
					NumberHeight, null,
					InterpreterRuntime.NumericConstants.GetDouble(241092) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241100) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(241108) != 0);

				InterpreterRuntime.ArcMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(241112) * numberScale * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241120) * unitScale,
					null, null, null, null, null, null, null, null, null,
					NumberHeight, null,
					InterpreterRuntime.NumericConstants.GetDouble(241128) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241136) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(241144) != 0);
			}

			// This linear move is shared by both engraving types and sits between two checks, so
			// each style rejoins the same path before the next choice.
			InterpreterRuntime.LinearMoveWriter.Write(this,
				InterpreterRuntime.NumericConstants.GetDouble(241148) * numberScale * unitScale * numberHeight,
				InterpreterRuntime.NumericConstants.GetDouble(241156) * unitScale,
				null, null, null, null, null, null, null, null, null,
				NumberHeight,
				null, null, null);

			// A match with this table integer emits one circle segment, and any other
			// engravingType emits one arc segment.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(241164))
			{
				InterpreterRuntime.CircularMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(241168) * numberScale * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241176) * unitScale,
					null, null, null, null, null, null, null, null, null,
					NumberHeight, null,
					InterpreterRuntime.NumericConstants.GetDouble(241184) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241192) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(241200) != 0);
			}
			else
			{
				InterpreterRuntime.ArcMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(241204) * numberScale * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241212) * unitScale,
					null, null, null, null, null, null, null, null, null,
					NumberHeight, null,
					InterpreterRuntime.NumericConstants.GetDouble(241220) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241228) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(241236) != 0);
			}

			// Another shared linear move that passes NumberHeight, scaled the same way as the
			// linear move above.
			InterpreterRuntime.LinearMoveWriter.Write(this,
				InterpreterRuntime.NumericConstants.GetDouble(241240) * numberScale * unitScale * numberHeight,
				InterpreterRuntime.NumericConstants.GetDouble(241248) * unitScale,
				null, null, null, null, null, null, null, null, null,
				NumberHeight,
				null, null, null);

			// Last check, with the same one-segment circle-or-arc choice as the one above, each
			// segment drawn from its own table entries.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(241256))
			{
				InterpreterRuntime.CircularMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(241260) * numberScale * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241268) * unitScale,
					null, null, null, null, null, null, null, null, null,
					NumberHeight, null,
					InterpreterRuntime.NumericConstants.GetDouble(241276) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241284) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(241292) != 0);
			}
			else
			{
				InterpreterRuntime.ArcMoveWriter.Write(this,
					InterpreterRuntime.NumericConstants.GetDouble(241296) * numberScale * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241304) * unitScale,
					null, null, null, null, null, null, null, null, null,
					NumberHeight, null,
					InterpreterRuntime.NumericConstants.GetDouble(241312) * unitScale * numberHeight,
					InterpreterRuntime.NumericConstants.GetDouble(241320) * unitScale,
					null, null, null,
					InterpreterRuntime.NumericConstants.GetInt(241328) != 0);
			}

			// Closes the sequence with a move command that sets only FeedForPenetration in its
			// third slot and carries no coordinates.
			InterpreterRuntime.MoveCommandWriter.Write(this,
				null, null, FeedForPenetration,
				null, null, null, null, null, null, null, null,
				null, null, null);
		}
	}
}
