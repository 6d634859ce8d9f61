/*
 * Emits the motion blocks for one engraved figure in a fixed order: a positioning move to the
 * start point, a linear plunge to depth, then two curved strokes each followed by a straight
 * stroke, and finally a positioning move that passes InitialValue. Every coordinate is a table
 * constant read through NumericConstants and scaled by unitScale. Z values are also scaled by
 * numberHeight, so the path is fixed and only its size and depth follow the fields. For each
 * curved stroke separately, engravingType picks CircularMoveWriter or ArcMoveWriter, and each
 * branch reads its own table entries.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Decoding the command G973
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Writes every block through an InterpreterRuntime writer, passing this as the first
        /// argument. The order of the calls is the order of the emitted path, so reordering them
        /// changes the engraved shape.
        /// </summary>
        private void GenerateBlocks()
        {
            // The six nullable locals are reused by every step. A step reassigns only the values
            // it needs, and each writer call passes null in every slot it leaves out.
            double? x = null;
            double? z = null;
            double? depth = null;
            double? extent = null;
            double? offsetX = null;
            double? offsetZ = null;

            // Approach the start point of the figure
            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(250704) * unitScale);
            // Z values go through ScaleToHeight before being multiplied by numberHeight, while X
            // values use unitScale alone. For example, a table value of 2 with unitScale 0.5 gives
            // x = 1.
            InterpreterRuntime.NullableAssigner.Assign(ref z, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250712) * unitScale) * numberHeight);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, x, null, null, z, null, null, null, null, null, null, null, null);

            // Plunge to the engraving depth
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -engravingDepth * numberScale);
            // The extent slot carries totalNumberWidth for the plunge only; every later stroke
            // sets it to NumberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref extent, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, extent, null, null, null);

            // First curved stroke
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(250720))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(250724) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref z, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250732) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref offsetX, InterpreterRuntime.NumericConstants.ReadDouble(250740) * unitScale);
                // offsetZ is multiplied by numberHeight directly, without ScaleToHeight as z gets.
                // It is passed to the writer ahead of offsetX.
                InterpreterRuntime.NullableAssigner.Assign(ref offsetZ, InterpreterRuntime.NumericConstants.ReadDouble(250748) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref extent, NumberHeight);
                // The last argument is true only when its table integer is nonzero; each curved
                // branch reads its own entry for this flag.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, x, null, null, z, null, null, null, null, null, extent, null, null, offsetZ, offsetX, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250756) != 0);
            }
            else
            {
                // Reached whenever engravingType differs from the table value, so any other type
                // uses ArcMoveWriter with a separate set of table entries.
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(250760) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref z, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250768) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref offsetX, InterpreterRuntime.NumericConstants.ReadDouble(250776) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref offsetZ, InterpreterRuntime.NumericConstants.ReadDouble(250784) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref extent, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, x, null, null, z, null, null, null, null, null, extent, null, null, offsetZ, offsetX, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250792) != 0);
            }

            // Straight stroke
            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(250796) * unitScale);
            // Only x, z and extent are changed here. offsetX and offsetZ keep their values from
            // the curved stroke but are not passed to LinearMoveWriter.
            InterpreterRuntime.NullableAssigner.Assign(ref z, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250804) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref extent, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, x, null, null, z, null, null, null, null, null, extent, null, null, null);

            // Second curved stroke
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(250812))
            {
                // engravingType is tested again against a second table entry rather than reusing
                // the first test's result.
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(250816) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref z, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250824) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref offsetX, InterpreterRuntime.NumericConstants.ReadDouble(250832) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref offsetZ, InterpreterRuntime.NumericConstants.ReadDouble(250840) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref extent, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, x, null, null, z, null, null, null, null, null, extent, null, null, offsetZ, offsetX, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250848) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(250852) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref z, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250860) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref offsetX, InterpreterRuntime.NumericConstants.ReadDouble(250868) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref offsetZ, InterpreterRuntime.NumericConstants.ReadDouble(250876) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref extent, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, x, null, null, z, null, null, null, null, null, extent, null, null, offsetZ, offsetX, null, null, InterpreterRuntime.NumericConstants.ReadInt32(250884) != 0);
            }

            // Closing straight stroke
            InterpreterRuntime.NullableAssigner.Assign(ref x, InterpreterRuntime.NumericConstants.ReadDouble(250888) * unitScale);
            // The straight strokes scale z the same way as the curved strokes: ScaleToHeight
            // first, then numberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref z, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(250896) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref extent, NumberHeight);
            // This is the last cutting move. The positioning move after it passes InitialValue in
            // the second slot and null in every coordinate slot.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, x, null, null, z, null, null, null, null, null, extent, null, null, null);

            // Return to the initial position
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
