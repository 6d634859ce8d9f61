/*
 * Emits the fixed motion sequence for one engraving cycle by writing move blocks through the
 * interpreter runtime's writers, in order. A run of nullable locals is reused from block to block.
 * Each value comes from a stored numeric constant scaled by unitScale, from numberHeight or
 * NumberHeight, or from the depth and width fields. The sequence opens with a positioning block
 * and then a plunge. Outline segments follow, two of which are chosen by engravingType. It closes
 * with a block that passes InitialValue.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Writes the blocks in a fixed order, so reordering the calls reorders the emitted
        /// program. It reads unitScale, numberHeight, numberScale, engravingDepth,
        /// totalNumberWidth, engravingType, NumberHeight and InitialValue, so these must be set
        /// before it runs.
        /// </summary>
        private void BuildCycleBlocks()
        {
            // The nullable locals are reused across calls and are not tied to one parameter, so
            // check which argument slot a local fills in each call rather than its name.
            double? first = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first,
                InterpreterRuntime.NumericConstants.GetDouble(251572) * unitScale);
            double? second = null;
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(251580) * unitScale) * numberHeight);
            // Opening block written through MoveCommandWriter with only the third and sixth value
            // slots filled.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, first, null, null, second,
                null, null, null, null, null, null, null, null);

            // With engravingDepth 0.5 and numberScale 2, second becomes -1.0, so a positive depth
            // always yields a negative value here.
            InterpreterRuntime.NullableAssigner.Assign(ref second, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, totalNumberWidth);
            // This block uses different slots than the outline moves: the scaled depth goes in the
            // seventh value slot and totalNumberWidth in the twelfth.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null,
                second, null, null, null, null, first, null, null, null);

            // In each outline segment the third slot gets a constant times unitScale, while the
            // sixth slot gets a constant times unitScale that is passed through ScaleToHeight and
            // then multiplied by numberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref first,
                InterpreterRuntime.NumericConstants.GetDouble(251588) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(251596) * unitScale) * numberHeight);
            double? third = null;
            // NumberHeight goes in the twelfth slot of every outline move and is read from the
            // property, whereas the scaling elsewhere uses the numberHeight field.
            InterpreterRuntime.NullableAssigner.Assign(ref third, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, first, null, null, second,
                null, null, null, null, null, third, null, null, null);

            double? fourth = null;
            double? fifth = null;
            // engravingType decides whether this segment is written by ArcMoveWriter or by
            // CircularMoveWriter, and each choice reads its own set of constants.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(251604))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref third,
                    InterpreterRuntime.NumericConstants.GetDouble(251608) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second,
                    ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(251616) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref first,
                    InterpreterRuntime.NumericConstants.GetDouble(251624) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth,
                    InterpreterRuntime.NumericConstants.GetDouble(251632) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, NumberHeight);
                // Beyond the outline slots, the arc block takes a fifteenth value, which is a
                // constant times unitScale times numberHeight with no ScaleToHeight. It also takes
                // a sixteenth value, a constant times unitScale, and a final flag that is true
                // when a stored integer constant is nonzero.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, third, null, null, second,
                    null, null, null, null, null, fifth, null, null, fourth, first, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(251640) != 0);
            }
            else
            {
                // Fills the same slots as the arc branch, only in different locals: fifth and
                // fourth carry the position pair and third carries NumberHeight.
                InterpreterRuntime.NullableAssigner.Assign(ref fifth,
                    InterpreterRuntime.NumericConstants.GetDouble(251644) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth,
                    ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(251652) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref first,
                    InterpreterRuntime.NumericConstants.GetDouble(251660) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second,
                    InterpreterRuntime.NumericConstants.GetDouble(251668) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref third, NumberHeight);
                // The circular block ends with the same trailing values and flag, taken from this
                // branch's own constants.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, fifth, null, null, fourth,
                    null, null, null, null, null, third, null, null, second, first, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(251676) != 0);
            }

            // After the first curved segment comes a straight move. Its three slots are filled in
            // the same way as the other outline moves.
            InterpreterRuntime.NullableAssigner.Assign(ref third,
                InterpreterRuntime.NumericConstants.GetDouble(251680) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(251688) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref first, NumberHeight);
            fourth = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, third, null, null, second,
                null, null, null, null, null, first, null, null, null);

            // engravingType is tested again against its own stored constant to choose the writer
            // for the second curved segment.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(251696))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first,
                    InterpreterRuntime.NumericConstants.GetDouble(251700) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second,
                    ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(251708) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref third,
                    InterpreterRuntime.NumericConstants.GetDouble(251716) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth,
                    InterpreterRuntime.NumericConstants.GetDouble(251724) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, first, null, null, second,
                    null, null, null, null, null, fifth, null, null, fourth, third, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(251732) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref fifth,
                    InterpreterRuntime.NumericConstants.GetDouble(251736) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth,
                    ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(251744) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref third,
                    InterpreterRuntime.NumericConstants.GetDouble(251752) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second,
                    InterpreterRuntime.NumericConstants.GetDouble(251760) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref first, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, fifth, null, null, fourth,
                    null, null, null, null, null, first, null, null, second, third, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(251768) != 0);
            }

            // The remaining straight moves differ only in their constant offsets, and each one
            // repeats the unitScale, ScaleToHeight and NumberHeight pattern.
            InterpreterRuntime.NullableAssigner.Assign(ref first,
                InterpreterRuntime.NumericConstants.GetDouble(251772) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(251780) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref third, NumberHeight);
            fourth = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, first, null, null, second,
                null, null, null, null, null, third, null, null, null);

            // The third, sixth and twelfth slots are filled from third, second and first here. The
            // slot positions stay the same as in the earlier moves even though the locals swap
            // roles.
            InterpreterRuntime.NullableAssigner.Assign(ref third,
                InterpreterRuntime.NumericConstants.GetDouble(251788) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(251796) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref first, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, third, null, null, second,
                null, null, null, null, null, first, null, null, null);

            // This is the last outline move, which is written before the closing block.
            InterpreterRuntime.NullableAssigner.Assign(ref first,
                InterpreterRuntime.NumericConstants.GetDouble(251804) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(251812) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref third, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, first, null, null, second,
                null, null, null, null, null, third, null, null, null);

            // The closing block is written through MoveCommandWriter with InitialValue in the
            // first slot and every other value slot left null.
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null,
                null, null, null, null, null, null, null, null);
        }
    }
}
