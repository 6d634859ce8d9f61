/*
 * Emits one fixed sequence of tool moves for the numerical engraving cycle through the
 * InterpreterRuntime writers: an approach, a plunge to minus engravingDepth, a run of linear, arc
 * and circular segments, and a closing move that carries FeedForPenetration. Every coordinate
 * comes from an entry of InterpreterRuntime.NumericConstants, multiplied by the instance fields
 * numberScale, unitScale and numberHeight. The fields engravingType, engravingDepth and
 * totalNumberWidth, and the properties NumberHeight and FeedForPenetration, are read as they stand
 * when the method runs, so the rest of the partial class has to set them first. Three separate
 * comparisons on engravingType each choose between two variants of a curved stretch.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Writes the moves in program order and returns nothing, so the output depends only on the
        /// order of the writer calls and the values passed. Each writer takes this instance first,
        /// then a long positional list. Here only the slots shown with a variable are filled, and
        /// the rest are null.
        /// </summary>
        private void EmitEngravingMoves2()
        {
            // x is assigned directly, while the other values go through NullableAssigner.Assign by
            // reference. All of them are reused from one move to the next, and every value a call
            // receives is set again just before that call.
            double? x;
            double? zValue = null;
            double? iValue = null;
            double? kValue = null;
            double? fValue = null;
            double? plunge = null;

            // Approach
            x = InterpreterRuntime.NumericConstants.GetDouble(243160) * numberScale * unitScale * numberHeight;
            // Z uses unitScale alone, while X also multiplies by numberScale and numberHeight. For
            // example, with a table value of 0.5 for both, numberScale 2, unitScale 1 and
            // numberHeight 3, x is 0.5 * 2 * 1 * 3 = 3 and z is 0.5.
            InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243168) * unitScale);
            // The approach fills only the X and Z slots. fValue is still null here, and the feed
            // slot is not passed, unlike every later write.
            InterpreterRuntime.MoveCommandWriter.Write(this, x, null, null, null, null, zValue,
                null, null, null, null, null, null, null, null);

            // Plunge
            InterpreterRuntime.NullableAssigner.Assign(ref plunge, -engravingDepth);
            // The plunge feed comes from totalNumberWidth, whereas every cutting move after it
            // uses NumberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref fValue, totalNumberWidth);
            // The X and Z slots are null here, and the depth sits in the ninth value slot after
            // this, so only that slot and the feed are filled. plunge is the negated depth, so an
            // engravingDepth of 0.2 gives -0.2.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null,
                plunge, null, null, fValue, null, null, null);

            // First of three engravingType checks, each against its own table integer. On a match,
            // two ArcMoveWriter calls run and then one CircularMoveWriter call. Otherwise the else
            // branch runs two CircularMoveWriter calls and then one ArcMoveWriter call, so both
            // variants make three moves.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(243176))
            {
                x = InterpreterRuntime.NumericConstants.GetDouble(243180) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243188) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref iValue, InterpreterRuntime.NumericConstants.GetDouble(243196) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref kValue, InterpreterRuntime.NumericConstants.GetDouble(243204) * unitScale);
                // Every cutting move after the plunge takes NumberHeight as its feed, and it is
                // assigned again before each write.
                InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
                // The last argument is a table integer turned into a bool: any nonzero entry
                // passes true and zero passes false.
                InterpreterRuntime.ArcMoveWriter.Write(this, x, null, null, null, null, zValue,
                    null, null, null, null, null, fValue, null, iValue, kValue, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(243212) != 0);

                // Second arc of the matching variant. Its flag comes from a separate table entry,
                // so each move can carry its own flag value.
                x = InterpreterRuntime.NumericConstants.GetDouble(243216) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243224) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref iValue, InterpreterRuntime.NumericConstants.GetDouble(243232) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref kValue, InterpreterRuntime.NumericConstants.GetDouble(243240) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, x, null, null, null, null, zValue,
                    null, null, null, null, null, fValue, null, iValue, kValue, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(243248) != 0);

                x = InterpreterRuntime.NumericConstants.GetDouble(243252) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243260) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref iValue, InterpreterRuntime.NumericConstants.GetDouble(243268) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref kValue, InterpreterRuntime.NumericConstants.GetDouble(243276) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
                // This third move switches to CircularMoveWriter but keeps the same argument
                // layout as the two arcs before it.
                InterpreterRuntime.CircularMoveWriter.Write(this, x, null, null, null, null, zValue,
                    null, null, null, null, null, fValue, null, iValue, kValue, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(243284) != 0);
            }
            else
            {
                // The non-matching variant reads its own table entries for every value, so its
                // geometry shares no numbers with the matching branch above.
                x = InterpreterRuntime.NumericConstants.GetDouble(243288) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243296) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref iValue, InterpreterRuntime.NumericConstants.GetDouble(243304) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref kValue, InterpreterRuntime.NumericConstants.GetDouble(243312) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, x, null, null, null, null, zValue,
                    null, null, null, null, null, fValue, null, iValue, kValue, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(243320) != 0);

                x = InterpreterRuntime.NumericConstants.GetDouble(243324) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243332) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref iValue, InterpreterRuntime.NumericConstants.GetDouble(243340) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref kValue, InterpreterRuntime.NumericConstants.GetDouble(243348) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, x, null, null, null, null, zValue,
                    null, null, null, null, null, fValue, null, iValue, kValue, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(243356) != 0);

                x = InterpreterRuntime.NumericConstants.GetDouble(243360) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243368) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref iValue, InterpreterRuntime.NumericConstants.GetDouble(243376) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref kValue, InterpreterRuntime.NumericConstants.GetDouble(243384) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
                // Only the last move of this variant goes through ArcMoveWriter.
                InterpreterRuntime.ArcMoveWriter.Write(this, x, null, null, null, null, zValue,
                    null, null, null, null, null, fValue, null, iValue, kValue, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(243392) != 0);
            }

            x = InterpreterRuntime.NumericConstants.GetDouble(243396) * numberScale * unitScale * numberHeight;
            InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243404) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, x, null, null, null, null, zValue,
                null, null, null, null, null, fValue, null, null, null);

            // Second engravingType check, compared with its own table entry: a match gives one
            // circular move, otherwise one arc move.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(243412))
            {
                x = InterpreterRuntime.NumericConstants.GetDouble(243416) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243424) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref iValue, InterpreterRuntime.NumericConstants.GetDouble(243432) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref kValue, InterpreterRuntime.NumericConstants.GetDouble(243440) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, x, null, null, null, null, zValue,
                    null, null, null, null, null, fValue, null, iValue, kValue, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(243448) != 0);
            }
            else
            {
                x = InterpreterRuntime.NumericConstants.GetDouble(243452) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243460) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref iValue, InterpreterRuntime.NumericConstants.GetDouble(243468) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref kValue, InterpreterRuntime.NumericConstants.GetDouble(243476) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, x, null, null, null, null, zValue,
                    null, null, null, null, null, fValue, null, iValue, kValue, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(243484) != 0);
            }

            // A second straight segment, with the same layout as the one above and its own table
            // entries.
            x = InterpreterRuntime.NumericConstants.GetDouble(243488) * numberScale * unitScale * numberHeight;
            InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243496) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, x, null, null, null, null, zValue,
                null, null, null, null, null, fValue, null, null, null);

            // Third and last check, with the same pattern as the second: circular on a match, arc
            // otherwise.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(243504))
            {
                x = InterpreterRuntime.NumericConstants.GetDouble(243508) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243516) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref iValue, InterpreterRuntime.NumericConstants.GetDouble(243524) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref kValue, InterpreterRuntime.NumericConstants.GetDouble(243532) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, x, null, null, null, null, zValue,
                    null, null, null, null, null, fValue, null, iValue, kValue, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(243540) != 0);
            }
            else
            {
                // Like every branch, this one reassigns x, Z, I, K and the feed before its write,
                // so nothing from the circular alternative leaks into it.
                x = InterpreterRuntime.NumericConstants.GetDouble(243544) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref zValue, InterpreterRuntime.NumericConstants.GetDouble(243552) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref iValue, InterpreterRuntime.NumericConstants.GetDouble(243560) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref kValue, InterpreterRuntime.NumericConstants.GetDouble(243568) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fValue, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, x, null, null, null, null, zValue,
                    null, null, null, null, null, fValue, null, iValue, kValue, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(243576) != 0);
            }

            // Retract
            InterpreterRuntime.NullableAssigner.Assign(ref fValue, FeedForPenetration);
            // The closing write fills only the third value slot, with FeedForPenetration. Unlike
            // the approach, which used the same writer with X and Z, no coordinate slot is filled.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, fValue,
                null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
