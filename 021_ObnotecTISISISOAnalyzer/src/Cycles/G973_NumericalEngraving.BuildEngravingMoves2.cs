/*
 * Emits one fixed run of writer calls for the engraving cycle, in two halves with the same shape
 * that read different NumericConstants entries. Each half makes a MoveCommandWriter call, a
 * LinearMoveWriter call with depth and width, then alternating straight and curved segments, and
 * ends with a MoveCommandWriter call carrying InitialValue. Coordinates are table values times
 * unitScale; the sixth-position ones also pass through ScaleToHeight and are multiplied by
 * numberHeight. So one table can be drawn at any size and unit. Fields unitScale, numberHeight,
 * numberScale, engravingDepth, totalNumberWidth, NumberHeight and engravingType must hold their
 * values before this runs.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its whole effect is the writer calls it makes,
        /// in this order, so moving, dropping or duplicating a block changes the emitted path.
        /// </summary>
        private void BuildEngravingMoves2()
        {
            // Five scratch slots reused by every block. A slot's letter is not tied to an argument
            // position: the third-position coordinate sits in valueA for the opening call but in
            // valueC for the first circular call.
            double? valueA = null;
            double? valueB = null;
            double? valueC = null;
            double? valueD = null;
            double? valueE = null;

            // Every table coordinate is multiplied by unitScale first; a table value of 0.5 gives
            // 0.5 with unitScale 1 and 1.0 with unitScale 2.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(251076) * unitScale);
            // ScaleToHeight receives the already unit-scaled value, and numberHeight multiplies
            // its result, so numberHeight is applied outside that function, not inside it.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251084) * unitScale) * numberHeight);
            // Only the third and sixth argument positions carry values here; all other positions
            // are passed as null.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, null, null, null);

            // Depth is negated and scaled by numberScale instead of unitScale: engravingDepth 0.5
            // with numberScale 2 gives -1.0, passed in the seventh position.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, -engravingDepth * numberScale);
            // totalNumberWidth is passed as stored, with no scaling, in the twelfth position of
            // this linear call.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, valueB, null, null, null, null, valueA, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(251092) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251100) * unitScale) * numberHeight);
            // NumberHeight, which is separate from the numberHeight field used in the
            // multiplications, is passed as the thirteenth argument of each later linear and
            // curved segment.
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, valueC, null, null, null);

            // Each curved segment picks its writer anew. Equality with this table value selects
            // CircularMoveWriter, and any other engravingType selects ArcMoveWriter. Each test
            // reads its own table entry, so the four tests are not tied to one another by this
            // code.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(251108))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(251112) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251120) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(251128) * unitScale);
                // Unlike the sixth-position value, this one skips ScaleToHeight and is multiplied
                // by numberHeight directly: table value 0.25, unitScale 1 and numberHeight 10 give
                // 2.5.
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(251136) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // The final flag is true for any nonzero table value and false only for zero.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueC, null, null, valueB, null, null, null, null, null, valueE, null, null, valueD, valueA, null, null, InterpreterRuntime.NumericConstants.ReadInt32(251144) != 0);
            }
            else
            {
                // Fills the slots in a different letter order than the circular branch, but each
                // formula still lands in the same argument position.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(251148) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251156) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(251164) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(251172) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
                // Same layout as the circular branch: third, sixth, thirteenth, sixteenth and
                // seventeenth positions plus the flag. So the branch changes only which writer
                // receives the values and which table entries feed them.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueE, null, null, valueD, null, null, null, null, null, valueC, null, null, valueB, valueA, null, null, InterpreterRuntime.NumericConstants.ReadInt32(251180) != 0);
            }

            // Straight segment between the two curved segments of this half, with the same third,
            // sixth and thirteenth layout as the earlier straight segment.
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(251184) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251192) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
            valueD = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, valueC, null, null, valueB, null, null, null, null, null, valueA, null, null, null);

            // Second curved segment of the first half, chosen by the same rule against its own
            // comparison entry.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(251200))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(251204) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251212) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(251220) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(251228) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // The sixteenth position again takes the table value times unitScale times
                // numberHeight, with no ScaleToHeight, matching the first curved segment.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, valueE, null, null, valueD, valueC, null, null, InterpreterRuntime.NumericConstants.ReadInt32(251236) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(251240) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251248) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(251256) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(251264) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                // The arc form of the second curved segment. NumberHeight comes from valueA here,
                // where the circular form takes it from valueE.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueE, null, null, valueD, null, null, null, null, null, valueA, null, null, valueB, valueC, null, null, InterpreterRuntime.NumericConstants.ReadInt32(251272) != 0);
            }

            // Closing straight segment of the first half, leading into the InitialValue call
            // below.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(251276) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251284) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
            valueD = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, valueC, null, null, null);

            valueC = null;
            // InitialValue goes in the first position with every coordinate null, which ends the
            // first half before the second begins.
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // The second half starts with the same kind of two-value MoveCommandWriter call as the
            // first, reading new table entries for both coordinates.
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(251292) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251300) * unitScale) * numberHeight);
            valueA = null;
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, valueC, null, null, valueB, null, null, null, null, null, null, null, null);

            // Depth and width repeat the first half's values exactly, because they come from
            // fields rather than from the table; a change to engravingDepth, numberScale or
            // totalNumberWidth affects both halves.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, valueB, null, null, null, null, valueC, null, null, null);

            // First curved segment of the second half, chosen by its own comparison entry and
            // built with the same formulas as the first half.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(251308))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(251312) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251320) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(251328) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(251336) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueC, null, null, valueB, null, null, null, null, null, valueE, null, null, valueD, valueA, null, null, InterpreterRuntime.NumericConstants.ReadInt32(251344) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(251348) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251356) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(251364) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(251372) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
                // Arc form with the same five-value layout and a flag that is true for any nonzero
                // table value.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueE, null, null, valueD, null, null, null, null, null, valueC, null, null, valueB, valueA, null, null, InterpreterRuntime.NumericConstants.ReadInt32(251380) != 0);
            }

            // Straight segment between the two curved segments of the second half.
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(251384) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251392) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
            valueD = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, valueC, null, null, valueB, null, null, null, null, null, valueA, null, null, null);

            // Last curved segment of the method, chosen by the same equality rule against its own
            // entry.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(251400))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(251404) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251412) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(251420) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(251428) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // Circular form: third and seventeenth positions unit-scaled, sixth through
                // ScaleToHeight, sixteenth multiplied by numberHeight directly.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, valueE, null, null, valueD, valueC, null, null, InterpreterRuntime.NumericConstants.ReadInt32(251436) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(251440) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251448) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(251456) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(251464) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                // Arc form of the last curved segment; the letter order of its slots matches the
                // arc branch of the first half's second curve.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueE, null, null, valueD, null, null, null, null, null, valueA, null, null, valueB, valueC, null, null, InterpreterRuntime.NumericConstants.ReadInt32(251472) != 0);
            }

            // Closing straight segment of the second half, with the same three-value layout as the
            // first half's closing segment.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(251476) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251484) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
            valueD = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, valueC, null, null, null);

            // Final call of the method, the same InitialValue-only MoveCommandWriter call that
            // ended the first half.
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
