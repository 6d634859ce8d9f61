/*
 * Emits the tool path for the digit zero as a fixed sequence of interpreter moves. The sequence is
 * a positioning move, then a linear move that carries the negated engravingDepth and
 * totalNumberWidth, then two arc segments each followed by a linear move, and finally a move that
 * carries only FeedForPenetration. Coordinates come from NumericConstants keys scaled by the
 * unitScale, numberScale and numberHeight fields. Each arc is written through CircularMoveWriter
 * or ArcMoveWriter, depending on engravingType. Three nullable locals carry the optional word
 * values between writer calls.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Reads numberScale, unitScale, numberHeight, NumberHeight, engravingDepth,
        /// totalNumberWidth, engravingType and FeedForPenetration, but assigns none of them, so
        /// they must be set before it is called.
        /// </summary>
        private void EngraveDigitZero()
        {
            // These scratch values are shared by every writer call below. Each step reassigns the
            // locals it passes before writing.
            double? valueA = null;
            double? valueB = null;
            double? valueC = null;

            // The first coordinate scales with numberScale, unitScale and numberHeight, while the
            // second scales only with unitScale; for example, a constant of 0.5 with numberScale
            // 2, unitScale 1 and numberHeight 4 gives 4. Every later move scales its coordinates
            // the same way.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239440) * numberScale * unitScale * numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239448) * unitScale,
                null, null, null, null, null, null, null, null, null, null, null, null);

            // The depth is negated, so a positive engravingDepth such as 0.2 is passed as -0.2.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, -engravingDepth);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, totalNumberWidth);
            // This move passes no coordinates, only the depth and width words in their two slots.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, valueA, null, null, valueB, null, null, null);

            // Each arc compares engravingType with its own constant key, so the two arcs choose
            // their writer independently of each other.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(239456))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(239476) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(239484) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
                // NumberHeight sits in valueC here but in valueB in the else branch. The locals
                // are passed in swapped slots, so both writers still receive NumberHeight, the
                // height-scaled value and the unit-scaled value in the same three positions.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(239460) * numberScale * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(239468) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    valueC, null, valueB, valueA, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(239492) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(239512) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(239520) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, NumberHeight);
                // The trailing flag is true whenever the integer fetched for its key is non-zero.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(239496) * numberScale * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(239504) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    valueB, null, valueC, valueA, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(239528) != 0);
            }

            // Clearing valueA drops the arc's unit-scaled value. Only valueB, reset to
            // NumberHeight, travels with this linear move.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, NumberHeight);
            valueA = null;
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239532) * numberScale * unitScale * numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239540) * unitScale,
                null, null, null, null, null, null, null, null, null, valueB, null, null, null);

            // The second arc repeats the first arc's pattern with its own constant keys and again
            // chooses its writer by engravingType.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(239548))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(239568) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(239576) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(239552) * numberScale * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(239560) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    valueC, null, valueB, valueA, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(239584) != 0);
            }
            else
            {
                // This uses the same swapped slot layout as the first arc's else branch, so
                // ArcMoveWriter gets NumberHeight first.
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(239604) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(239612) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(239588) * numberScale * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(239596) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    valueB, null, valueC, valueA, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(239620) != 0);
            }

            // This is the same join as the one before the second arc, with NumberHeight as its
            // only extra word.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, NumberHeight);
            valueA = null;
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239624) * numberScale * unitScale * numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239632) * unitScale,
                null, null, null, null, null, null, null, null, null, valueB, null, null, null);

            // The closing move passes no coordinates, only FeedForPenetration in its third slot.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, FeedForPenetration);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, valueB, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
