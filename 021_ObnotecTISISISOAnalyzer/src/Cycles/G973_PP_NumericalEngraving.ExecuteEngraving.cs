/*
 * Emits a fixed sequence of move commands for one engraved figure: a positioning move, a linear
 * move to depth, three segments that each pair a curved move with a linear move, and a final move
 * carrying numberHeight. Every in-plane coordinate is a stored constant scaled by unitScale, and
 * the second coordinate of each pair is also scaled by numberHeight2, so one stored shape can be
 * drawn at different sizes. The engravingType test chooses, for each curved segment, between the
 * arc writer and the circular writer. The five nullable locals are reused with changing roles, so
 * each write depends on the assignments just above it.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		#region metodos
		/// <summary>
		/// Reads unitScale, numberHeight2, numberHeight, Depth, DepthFactor, BaseHeight,
		/// feedForPenetration and engravingType from the instance and never changes them, so they
		/// must be set before this runs.
		/// </summary>
		private void ExecuteEngraving()
		{
			double? valueA = null;
			// A coordinate is a looked-up constant times the unit factor: with unitScale 2, a
			// constant k gives 2k.
			InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(153856) * unitScale);
			double? valueB = null;
			// The paired coordinate also takes the height factor: with unitScale 2 and
			// numberHeight2 3, the same k gives 2*3 = 6k, which stretches the figure along this
			// axis only.
			InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(153864) * unitScale * numberHeight2);
			// The height-scaled value goes in the second argument and the unit-scaled one in the
			// third, and every later coordinate write keeps this order.
			InterpreterRuntime.MoveCommandWriter.Write(this, null, valueB, valueA, null, null, null, null, null, null, null, null, null, null, null);

			// The depth is negated, so Depth 2 with DepthFactor 0.5 gives -1, while a negative
			// Depth would give a positive value.
			InterpreterRuntime.NullableAssigner.Assign(ref valueB, -Depth * DepthFactor);
			InterpreterRuntime.NullableAssigner.Assign(ref valueA, BaseHeight);
			// Depth and BaseHeight go in slots past the coordinate pair, and both coordinate slots
			// are left null.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, valueB, null, null, null, null, valueA, null, null, null);

			// Declared once and shared by all three curved segments, with each branch assigning
			// the values it passes before its write.
			double? valueC = null;
			double? valueD = null;
			double? valueE = null;

			// When engravingType equals the looked-up constant the arc writer is used, otherwise
			// the circular writer, and both fill the same argument slots with the locals in
			// different roles.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(153872))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(153876) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(153884) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(153892) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(153900) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, feedForPenetration);
				// Slots 15 and 16 carry a second height-scaled and unit-scaled pair, and the final
				// flag comes from an integer constant compared with zero.
				InterpreterRuntime.ArcMoveWriter.Write(this, null, valueB, valueA, null, null, null, null, null, null, null, null, valueE, null, null, valueD, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(153908) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.GetDouble(153912) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(153920) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(153928) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(153936) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
				// Same slot layout as the arc call, but here valueD and valueE hold the first pair
				// and valueA holds the feed.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, valueD, valueE, null, null, null, null, null, null, null, null, valueA, null, null, valueB, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(153944) != 0);
			}

			// Each linear move after a curve runs at penetration feed, and its coordinates come
			// from fresh constants, not from the curve's values.
			InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(153948) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(153956) * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref valueC, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, valueB, valueA, null, null, null, null, null, null, null, null, valueC, null, null, null);

			// Second of three segments with the same structure, where only the constant keys
			// differ.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(153964))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(153968) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(153976) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(153984) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(153992) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, valueB, valueC, null, null, null, null, null, null, null, null, valueE, null, null, valueD, valueA, null, null, InterpreterRuntime.NumericConstants.GetInt(154000) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.GetDouble(154004) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(154012) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(154020) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(154028) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, feedForPenetration);
				InterpreterRuntime.CircularMoveWriter.Write(this, null, valueD, valueE, null, null, null, null, null, null, null, null, valueC, null, null, valueB, valueA, null, null, InterpreterRuntime.NumericConstants.GetInt(154036) != 0);
			}

			InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(154040) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(154048) * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, valueB, valueC, null, null, null, null, null, null, null, null, valueA, null, null, null);

			// Third and last curved segment, chosen by the same engravingType test.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(154056))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(154060) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(154068) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(154076) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(154084) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, valueB, valueA, null, null, null, null, null, null, null, null, valueE, null, null, valueD, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(154092) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.GetDouble(154096) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(154104) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(154112) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(154120) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
				InterpreterRuntime.CircularMoveWriter.Write(this, null, valueD, valueE, null, null, null, null, null, null, null, null, valueA, null, null, valueB, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(154128) != 0);
			}

			// Only numberHeight is passed, in the first slot, with every other slot null.
			InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
		}
		#endregion
	}
}
