/*
 * Emits one fixed toolpath for the G973 numerical engraving cycle as a chain of motion blocks,
 * each written through a runtime writer that takes this macro as its first argument. An opening
 * positioning move and a linear move to the negated engravingDepth start the path. Three arc
 * blocks then alternate with two linear blocks, and a final MoveCommandWriter call with
 * InitialValue closes it. Every coordinate is a NumericConstants table value scaled by unitScale,
 * and some also by numberHeight, so the shape grows with numberHeight. The method reads unitScale,
 * numberHeight, NumberHeight, numberScale, engravingDepth, totalNumberWidth and engravingType, so
 * these must be set before it is called.
 */
#region Using directives

using Obnotec.TISIS.ISOAnalyzer.Macros;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// G973 Numerical engraving
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Protected methods

        /// <summary>
        /// The five nullable locals are reused slots rather than named coordinates. Each block
        /// reassigns the ones it needs and passes them by position, so a value's meaning comes from
        /// its argument position in the writer call, not from the variable's name.
        /// </summary>
        private void GenerateEngravingBlocks2()
        {
            double? first = null;
            // Coordinates come in pairs: the first is table value × unitScale × numberHeight, the
            // second is table value × unitScale only. For example, table values 0.5 and 2 with
            // unitScale 1 and numberHeight 10 would give 5 and 2.
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(247300) * unitScale * numberHeight);
            double? second = null;
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(247308) * unitScale);
            double? third = null;
            // third, fourth and fifth stay null until the first arc block, because the opening
            // move passes only first and second.
            double? fourth = null;
            double? fifth = null;
            // Null arguments leave those slots empty. The null in the second position is the slot
            // the closing call fills with InitialValue.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, null, null, null);

            // Negated scaled depth: an engravingDepth of 2 with numberScale 1.5 gives -3. second
            // and first now hold the depth and totalNumberWidth, no longer the coordinates of the
            // move above.
            InterpreterRuntime.NullableAssigner.Assign(ref second, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            // engravingType selects the writer for this arc. A match with the table constant uses
            // CircularMoveWriter, and any other value uses ArcMoveWriter. The same test is
            // repeated before each of the three arcs, each time with its own constant id.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(247316))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(247320) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(247328) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(247336) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(247344) * unitScale);
                // NumberHeight is a separate member from the lowercase numberHeight used in the
                // scaling above.
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, NumberHeight);
                // The last argument turns a table integer into a bool, which is true for any
                // non-zero value.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, fifth, null, null, third, fourth, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(247352) != 0);
            }
            else
            {
                // The locals are filled in a different order here, but they are passed so that
                // each argument position gets the same kind of value as in the if branch. Only the
                // writer and the constant ids differ between the branches.
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, InterpreterRuntime.NumericConstants.GetDouble(247356) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(247364) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(247372) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(247380) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, fifth, fourth, null, null, null, null, null, null, null, null, first, null, null, third, second, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(247388) != 0);
            }

            // This linear block between arcs carries one scaled pair plus NumberHeight, placed in
            // the same slot the arc writers use for it.
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(247392) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(247400) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref third, NumberHeight);
            fourth = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, third, null, null, null);

            // The second arc follows the same pattern, but the locals are rotated: third now
            // carries the first height-scaled coordinate and first carries the second one.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(247408))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(247412) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(247420) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(247428) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(247436) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, NumberHeight);
                // The argument positions match the first arc's call, so only the constants change
                // the geometry.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, third, second, null, null, null, null, null, null, null, null, fifth, null, null, first, fourth, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(247444) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, InterpreterRuntime.NumericConstants.GetDouble(247448) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(247456) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(247464) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(247472) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, fifth, fourth, null, null, null, null, null, null, null, null, third, null, null, first, second, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(247480) != 0);
            }

            // The second linear block between arcs uses the same layout as the first, with third
            // and first holding the pair and NumberHeight respectively.
            InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(247484) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(247492) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, NumberHeight);
            fourth = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, third, second, null, null, null, null, null, null, null, null, first, null, null, null);

            // The third and last arc uses the same branch choice and argument layout as the first
            // arc, with its own constant ids.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(247500))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(247504) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(247512) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(247520) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(247528) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, fifth, null, null, third, fourth, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(247536) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, InterpreterRuntime.NumericConstants.GetDouble(247540) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(247548) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(247556) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(247564) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, fifth, fourth, null, null, null, null, null, null, null, null, first, null, null, third, second, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(247572) != 0);
            }

            // The closing call passes InitialValue in the slot that the opening move left null,
            // and supplies no coordinates.
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        #endregion
    }
}
