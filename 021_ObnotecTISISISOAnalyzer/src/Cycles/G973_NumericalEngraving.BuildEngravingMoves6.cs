/*
 * Emits one fixed stretch of engraving toolpath as a straight sequence of writer calls on this
 * macro instance. It opens with a positioning move, then a straight move that carries the depth
 * and the total number width. Next come three independent checks of engravingType; each picks
 * between two contour sequences built from ArcMoveWriter and CircularMoveWriter calls, with linear
 * moves joining them. It ends with a MoveCommandWriter call that passes only InitialValue. All
 * geometry comes from stored numeric constants scaled by the shared fields unitScale and
 * numberHeight and by ScaleToHeight, so the call order is the path order.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// <para><b>Fichero:G973_NumericalEngraving.WriteBlocks</b></para>
    /// <para>Clase con la implementación del G973.</para>
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region SpecificCode
        /// <summary>
        /// Genera los movimientos de grabado de un tramo del número.
        /// </summary>
        private void BuildEngravingMoves6()
        {
            // The five nullable locals are scratch slots that get reassigned throughout the
            // method. Their letters swap roles between blocks, so the writer argument position
            // decides each value's meaning, not the variable name.
            double? valueA = null;
            // Every stored double in this method is multiplied by unitScale before use. For
            // example, a stored 0.5 with unitScale 2 becomes 1.0.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(252176) * unitScale);
            double? valueB = null;
            // The value in the sixth writer slot always passes through ScaleToHeight first and is
            // then multiplied by numberHeight. This makes it grow with the number's size, while
            // the third-slot value does not.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252184) * unitScale) * numberHeight);
            // The positioning move fills only the third and sixth slots and leaves every other
            // slot null.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, null, null, null);

            // The depth is negated and multiplied by numberScale, not by unitScale, so it follows
            // a different scale from the contour coordinates.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, totalNumberWidth);
            // This linear move fills only the seventh slot (the depth from valueB) and the twelfth
            // slot (totalNumberWidth).
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, valueB, null, null, null, null, valueA, null, null, null);

            // These stay null until the first engravingType branch assigns them. Both branches set
            // all three before any writer reads them.
            double? valueC = null;
            double? valueD = null;
            double? valueE = null;

            // When engravingType matches, the contour runs arc, arc, circular. Otherwise it runs
            // circular, circular, arc. The three engravingType checks in this method compare
            // against separate stored constants and are evaluated independently of each other.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(252192))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(252196) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252204) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(252212) * unitScale);
                // The fifteenth-slot value is scaled by both unitScale and numberHeight but skips
                // ScaleToHeight. For example, stored 0.5, unitScale 2 and numberHeight 3 give 3.0.
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(252220) * unitScale * numberHeight);
                // NumberHeight goes in the twelfth slot of every arc and circular call here. It is
                // a different member from the numberHeight field used as a multiplier.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // Slot layout shared by every arc and circular call in this method: third and
                // sixth hold the endpoint, twelfth holds NumberHeight, fifteenth holds a
                // height-scaled value, sixteenth holds a unitScale-only value, and the final flag
                // is a stored integer tested for non-zero.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, valueE, null, null, valueD, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(252228) != 0);

                // The variables rotate here (valueE takes the third slot and valueA the twelfth),
                // but each value lands in the same slot as in the previous call.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.GetDouble(252232) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252240) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(252248) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(252256) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                // Same slot layout as the previous arc, with different stored constants.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueE, null, null, valueD, null, null, null, null, null, valueA, null, null, valueB, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(252264) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(252268) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252276) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(252284) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(252292) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // This closes the matching branch with CircularMoveWriter, using the same slot
                // layout as the arcs.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, valueE, null, null, valueD, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(252300) != 0);
            }
            else
            {
                // The non-matching branch reuses the same scaling formulas but reads its own block
                // of stored constants.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.GetDouble(252304) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252312) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(252320) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(252328) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                // The first of two circular moves in this branch.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueE, null, null, valueD, null, null, null, null, null, valueA, null, null, valueB, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(252336) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(252340) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252348) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(252356) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(252364) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, valueE, null, null, valueD, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(252372) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.GetDouble(252376) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252384) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(252392) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(252400) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                // The non-matching branch ends with an arc, the reverse of the matching branch's
                // order.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueE, null, null, valueD, null, null, null, null, null, valueA, null, null, valueB, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(252408) != 0);
            }

            // This join runs after either branch. It reassigns valueA, valueB and valueC, so
            // nothing set inside the branch carries into this move.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(252412) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252420) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
            // Unlike the opening linear move, this one fills the third and sixth slots with a
            // point and puts NumberHeight, not totalNumberWidth, in the twelfth slot.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, valueC, null, null, null);

            // The second engravingType check selects a single circular move on a match and a
            // single arc otherwise.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(252428))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(252432) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252440) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(252448) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(252456) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // Here valueC carries the third slot and valueA the sixteenth, swapped relative to
                // the earlier calls.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueC, null, null, valueB, null, null, null, null, null, valueE, null, null, valueD, valueA, null, null, InterpreterRuntime.NumericConstants.GetInt(252464) != 0);
            }
            else
            {
                // This assigns all five locals again, with values drawn from a separate run of
                // stored constants.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.GetDouble(252468) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252476) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(252484) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(252492) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueE, null, null, valueD, null, null, null, null, null, valueC, null, null, valueB, valueA, null, null, InterpreterRuntime.NumericConstants.GetInt(252500) != 0);
            }

            // This linear join precedes the third engravingType check and uses the same formulas
            // as the previous join.
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(252504) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252512) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, valueC, null, null, valueB, null, null, null, null, null, valueA, null, null, null);

            // The third check has the same single-move shape as the second: circular on a match,
            // arc otherwise.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(252520))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.GetDouble(252524) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252532) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(252540) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.GetDouble(252548) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, valueA, null, null, valueB, null, null, null, null, null, valueE, null, null, valueD, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(252556) != 0);
            }
            else
            {
                // The arc in this branch ends the contour before the final command.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.GetDouble(252560) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(252568) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.GetDouble(252576) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.GetDouble(252584) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, valueE, null, null, valueD, null, null, null, null, null, valueA, null, null, valueB, valueC, null, null, InterpreterRuntime.NumericConstants.GetInt(252592) != 0);
            }

            // The final command passes InitialValue in the first slot with every other slot null,
            // and this closes the stretch after the contour moves.
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        #endregion SpecificCode
    }
}
