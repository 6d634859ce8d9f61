/*
 * Emits a fixed series of eight linear-move blocks for a numerical engraving cycle, one
 * LinearMoveWriter.Write call per block. Point values come from stored constants scaled by
 * unitScale; some are also multiplied by numberHeight2 and passed through ScaleToWidth. Feeds come
 * from feedRate or feedForPenetration. Three nullable locals are reused as scratch holders, so
 * what a name holds changes from block to block, and only its argument position in each Write call
 * decides how a value is used. Unused positions are passed as null.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	using Obnotec.TISIS.ISOAnalyzer.Macros;


#line hidden
#pragma warning disable 1591
		public partial class G973_PP_NumericalEngraving : MacroFunctionBase{
		/// <summary>
		/// The series runs twice: a scaled-point move, a move to -Depth * DepthFactor with
		/// BaseHeight, scaled-point moves at penetration feed, then a numberHeight move at
		/// feedRate.
		/// </summary>
		private void EmitEngravingBlocks(){
			double? primary = null;
			// For a stored constant c, this yields ScaleToWidth(c * unitScale * numberHeight2), so
			// doubling numberHeight2 doubles what ScaleToWidth receives. It goes in the sixth
			// value position, the unscaled point in the third, and the feed in the thirteenth.
			InterpreterRuntime.NullableAssigner.Assign(ref primary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157852) * unitScale * numberHeight2));
			double? secondary = null;
			InterpreterRuntime.NullableAssigner.Assign(ref secondary, InterpreterRuntime.NumericConstants.ReadDouble(157860) * unitScale);
			double? tertiary = null;
			InterpreterRuntime.NullableAssigner.Assign(ref tertiary, feedRate);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, secondary, null, null, primary, null, null, null, null, null, tertiary, null, null, null);

			// With Depth 0.5 and DepthFactor 2 this gives -1.0, sent in the seventh position,
			// while BaseHeight takes the thirteenth.
			InterpreterRuntime.NullableAssigner.Assign(ref tertiary, -Depth * DepthFactor);
			InterpreterRuntime.NullableAssigner.Assign(ref secondary, BaseHeight);
			primary = null;
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, tertiary, null, null, null, null, secondary, null, null, null);

			// The local names swap roles here, so the Write argument order is rearranged to keep
			// each value in the same position as the first block.
			InterpreterRuntime.NullableAssigner.Assign(ref secondary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157868) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref tertiary, InterpreterRuntime.NumericConstants.ReadDouble(157876) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref primary, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, tertiary, null, null, secondary, null, null, null, null, null, primary, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref primary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157884) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref tertiary, InterpreterRuntime.NumericConstants.ReadDouble(157892) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref secondary, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, tertiary, null, null, primary, null, null, null, null, null, secondary, null, null, null);

			// numberHeight goes in the first value position, and the feed is the only other value
			// sent.
			double? height = numberHeight;
			InterpreterRuntime.NullableAssigner.Assign(ref secondary, feedRate);
			tertiary = null;
			InterpreterRuntime.LinearMoveWriter.Write(this, height, null, null, null, null, null, null, null, null, null, null, secondary, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref secondary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157900) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref tertiary, InterpreterRuntime.NumericConstants.ReadDouble(157908) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref primary, feedRate);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, tertiary, null, null, secondary, null, null, null, null, null, primary, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref primary, -Depth * DepthFactor);
			InterpreterRuntime.NullableAssigner.Assign(ref tertiary, BaseHeight);
			secondary = null;
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, primary, null, null, null, null, tertiary, null, null, null);

			InterpreterRuntime.NullableAssigner.Assign(ref tertiary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157916) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.ReadDouble(157924) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref secondary, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, primary, null, null, tertiary, null, null, null, null, null, secondary, null, null, null);

			double? finalHeight = numberHeight;
			InterpreterRuntime.NullableAssigner.Assign(ref secondary, feedRate);
			InterpreterRuntime.LinearMoveWriter.Write(this, finalHeight, null, null, null, null, null, null, null, null, null, null, secondary, null, null, null);
		}
	}
}
	#pragma warning restore 1591
