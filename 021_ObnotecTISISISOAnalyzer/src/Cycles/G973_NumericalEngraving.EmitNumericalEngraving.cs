/*
 * Emits a fixed engraving path by writing a sequence of move commands for this instance: one
 * positioning move, one linear move carrying the depth, four linear segment moves and a closing
 * move. Each segment coordinate is read from the numeric constant table and scaled by unitScale,
 * with the first of each pair also scaled by numberHeight. The three nullable locals are reused as
 * scratch values, so their role changes from one write to the next.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Function G973 class.
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Private function

        /// <summary>
        /// Emits the moves of the numerical engraving.
        /// </summary>
        private void EmitNumericalEngraving()
        {
            // Each of u, v and w is assigned right before the write that reads it, so a value only
            // means something for that one write.
            double? u = null;
            double? v = null;
            double? w = null;

            // Start position
            InterpreterRuntime.NullableAssigner.Assign(ref u, InterpreterRuntime.NumericConstants.ReadDouble(248352) * unitScale * numberHeight);
            // The second coordinate is scaled by unitScale only, not by numberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref v, InterpreterRuntime.NumericConstants.ReadDouble(248360) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, u, v, null, null, null, null, null, null, null, null, default(int?), default(int?), null);

            // Engraving depth
            InterpreterRuntime.NullableAssigner.Assign(ref v, -engravingDepth * numberScale);
            // v now holds the negated, numberScale-scaled depth and u the total width, and both go
            // to other argument slots than in the positioning move; for example, engravingDepth
            // 0.2 and numberScale 2 give v = -0.4.
            InterpreterRuntime.NullableAssigner.Assign(ref u, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, v, null, null, null, null, u, default(int?), default(int?), null);

            // Segments
            InterpreterRuntime.NullableAssigner.Assign(ref u, InterpreterRuntime.NumericConstants.ReadDouble(248368) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref v, InterpreterRuntime.NumericConstants.ReadDouble(248376) * unitScale);
            // NumberHeight is a different member from the numberHeight used in the scaling above,
            // since C# names are case-sensitive.
            InterpreterRuntime.NullableAssigner.Assign(ref w, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, u, v, null, null, null, null, null, null, null, null, w, default(int?), default(int?), null);

            InterpreterRuntime.NullableAssigner.Assign(ref w, InterpreterRuntime.NumericConstants.ReadDouble(248384) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref v, InterpreterRuntime.NumericConstants.ReadDouble(248392) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref u, NumberHeight);
            // w and u swap roles against the previous segment: w fills the first coordinate slot,
            // and u, holding NumberHeight, fills the later slot.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, w, v, null, null, null, null, null, null, null, null, u, default(int?), default(int?), null);

            InterpreterRuntime.NullableAssigner.Assign(ref u, InterpreterRuntime.NumericConstants.ReadDouble(248400) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref v, InterpreterRuntime.NumericConstants.ReadDouble(248408) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref w, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, u, v, null, null, null, null, null, null, null, null, w, default(int?), default(int?), null);

            // This segment repeats the w-first layout with the next two constants, so the four
            // segments alternate between the u-first and w-first layouts.
            InterpreterRuntime.NullableAssigner.Assign(ref w, InterpreterRuntime.NumericConstants.ReadDouble(248416) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref v, InterpreterRuntime.NumericConstants.ReadDouble(248424) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref u, NumberHeight);
            // The write after this one passes only InitialValue and leaves every coordinate slot
            // null.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, w, v, null, null, null, null, null, null, null, null, u, default(int?), default(int?), null);

            // Back to the initial value
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, default(int?), default(int?), null);
        }

        #endregion
    }
}
