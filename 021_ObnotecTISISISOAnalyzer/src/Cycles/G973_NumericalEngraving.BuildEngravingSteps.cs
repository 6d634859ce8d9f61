/*
 * Emits the tool path for one engraved figure as a fixed chain of motion commands sent through the
 * interpreter runtime's writers. BuildEngravingSteps only reads the cycle's instance state
 * (unitScale, numberHeight, NumberHeight, numberScale, engravingDepth, totalNumberWidth,
 * engravingType, InitialValue). From it, the method writes a positioning move, a linear move
 * carrying the negated depth, and two curved segments joined by linear moves. It ends with a move
 * that carries InitialValue. At each curved segment, engravingType chooses between
 * CircularMoveWriter and ArcMoveWriter.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles {
	#region MacroCycle - Mandos i parametritzacions per a l'usuari
	#region MacroCycle - Fucions i Macros, següèn com surten al ISOAnalyzer
	public partial class G973_NumericalEngraving : MacroFunctionBase {
		/// <summary>
		/// Results go out only through the writers, in call order, so reordering the Write calls
		/// reorders the emitted path. The five nullable locals are scratch slots reused across
		/// calls, and each Write sees whatever they hold at that moment.
		/// </summary>
		private void BuildEngravingSteps() {
			double? value1 = null;
			// One coordinate is a constant times unitScale. The paired coordinate is also
			// multiplied by numberHeight, so the figure scales with its height: a constant of 0.5
			// with unitScale 1 and numberHeight 10 yields 5.
			InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(243936) * unitScale);
			double? value2 = null;
			InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(243944) * unitScale * numberHeight);
			InterpreterRuntime.MoveCommandWriter.Write(this, null, value2, value1, null, null, null, null, null, null, null, null, null, null, null);

			// Depth is negated and scaled by numberScale rather than unitScale, so engravingDepth
			// 0.2 with numberScale 1 gives -0.2. totalNumberWidth is passed unscaled in a later
			// argument slot.
			InterpreterRuntime.NullableAssigner.Assign(ref value2, -engravingDepth * numberScale);
			InterpreterRuntime.NullableAssigner.Assign(ref value1, totalNumberWidth);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, value2, null, null, null, null, value1, null, null, null);

			// value3 to value5 start as null, but both branches below assign all five locals
			// before their curved write.
			double? value3 = null, value4 = null, value5 = null;
			// The same engravingType test picks the writer here and again at the second curved
			// segment. In the else branch the constants land in different locals, and the locals
			// go to different argument slots, so the branches differ by more than the writer.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(243952)) {
				InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(243956) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(243964) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(243972) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(243980) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref value5, NumberHeight);
				// The last argument turns an integer constant into a flag, and any nonzero value
				// gives true.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, value2, value1, null, null, null, null, null, null, null, null, value5, null, null, value4, value3, null, null, InterpreterRuntime.NumericConstants.GetInt(243988) != 0);
			} else {
				InterpreterRuntime.NullableAssigner.Assign(ref value5, InterpreterRuntime.NumericConstants.GetDouble(243992) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(244000) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(244008) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(244016) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref value1, NumberHeight);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, value4, value5, null, null, null, null, null, null, null, null, value1, null, null, value2, value3, null, null, InterpreterRuntime.NumericConstants.GetInt(244024) != 0);
			}

			// This linear move joins the two curved segments. It puts NumberHeight in the same
			// argument position the curved writes used for it.
			InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(244028) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(244036) * unitScale * numberHeight);
			InterpreterRuntime.NullableAssigner.Assign(ref value3, NumberHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, value2, value1, null, null, null, null, null, null, null, null, value3, null, null, null);

			// If engravingType changes between the two tests, the two segments can use different
			// writers. Nothing in this method changes it.
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(244044)) {
				InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(244048) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(244056) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(244064) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(244072) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref value5, NumberHeight);
				InterpreterRuntime.CircularMoveWriter.Write(this, null, value2, value3, null, null, null, null, null, null, null, null, value5, null, null, value4, value1, null, null, InterpreterRuntime.NumericConstants.GetInt(244080) != 0);
			} else {
				InterpreterRuntime.NullableAssigner.Assign(ref value5, InterpreterRuntime.NumericConstants.GetDouble(244084) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(244092) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(244100) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(244108) * unitScale * numberHeight);
				InterpreterRuntime.NullableAssigner.Assign(ref value3, NumberHeight);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, value4, value5, null, null, null, null, null, null, null, null, value3, null, null, value2, value1, null, null, InterpreterRuntime.NumericConstants.GetInt(244116) != 0);
			}

			// In this final linear segment, value1 now carries NumberHeight and value3 carries a
			// scaled coordinate, the reverse of the earlier linear move.
			InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(244120) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(244128) * unitScale * numberHeight);
			InterpreterRuntime.NullableAssigner.Assign(ref value1, NumberHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, value2, value3, null, null, null, null, null, null, null, null, value1, null, null, null);

			// The closing command passes InitialValue in the first slot with every other slot
			// null. It is emitted only after the whole path above.
			InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
		}
	}
	#endregion MacroCycle - Fucions i Macros, següèn com surten al ISOAnalyzer
	#endregion MacroCycle - Mandos i parametritzacions per a l'usuari
}
