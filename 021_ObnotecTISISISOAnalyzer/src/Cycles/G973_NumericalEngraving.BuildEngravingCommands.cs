/*
 * Emits a fixed sequence of motion commands that traces one shape as two separate strokes. Each
 * stroke opens with a positioning move and a plunge, and closes with a move carrying
 * FeedForPenetration. Every endpoint is a constant from InterpreterRuntime.NumericConstants scaled
 * by numberScale, unitScale and numberHeight, so the path keeps its shape while its size follows
 * those fields. Each curved segment goes to CircularMoveWriter or ArcMoveWriter, depending on
 * whether engravingType equals a per-segment constant. Commands are written in call order with
 * this instance passed to every writer, so reordering calls changes the emitted path.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : Macros.MacroFunctionBase
    {
        /// <summary>
        /// Returns nothing; its result is the sequence of writer calls. It reads numberScale,
        /// unitScale, numberHeight, NumberHeight, engravingDepth, totalNumberWidth,
        /// FeedForPenetration and engravingType, so these must hold their final values before the
        /// call. The first stroke runs line, curve, line, curve, line; the second runs curve, line,
        /// curve, line.
        /// </summary>
        private void BuildEngravingCommands()
        {
            // These locals are filled through NullableAssigner.Assign and are never set back to
            // null, so each keeps its last value. A value reaches a command only when its variable
            // is passed in that call.
            double? depth = null;
            double? feed = null;
            double? arcI = null;
            double? arcJ = null;
            double? penetration = null;

            // Approach the start of the first stroke
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239812) * this.numberScale * this.unitScale * this.numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239820) * this.unitScale,
                null, null, null, null, null, null, null, null, null, null, null, null);

            // Plunge to engraving depth
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -this.engravingDepth);
            // The plunge takes totalNumberWidth as its feed, while every contour move that follows
            // takes NumberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, this.totalNumberWidth);
            // Every argument but depth and feed is null here. Depth is the negated engravingDepth,
            // so an engravingDepth of 2 is written as -2.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, depth, null, null, feed, null, null, null);

            // feed is reassigned before each contour move even when it already holds NumberHeight,
            // so no segment depends on what the previous step left in the variable.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
            // This endpoint pattern holds for every move in this method. The first coordinate is a
            // constant times numberScale, unitScale and numberHeight; the second is a constant
            // times unitScale only. With numberScale 2, unitScale 1 and numberHeight 5, a constant
            // of 0.5 yields 5 for the first coordinate but 0.5 for the second.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239828) * this.numberScale * this.unitScale * this.numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239836) * this.unitScale,
                null, null, null, null, null, null, null, null, null, feed, null, null, null);

            // The curve writer is chosen per segment. When engravingType equals this constant the
            // segment goes to CircularMoveWriter, otherwise to ArcMoveWriter. Both get the same
            // argument layout but read their constants from different keys.
            if (this.engravingType == InterpreterRuntime.NumericConstants.GetInt(239844))
            {
                // The arc offsets scale differently from the endpoints. arcI is multiplied by
                // unitScale and numberHeight but not numberScale, and arcJ by unitScale only. With
                // unitScale 1, numberHeight 5 and numberScale 2, a constant of 0.5 gives arcI 2.5,
                // but as a first coordinate it gives 5.
                InterpreterRuntime.NullableAssigner.Assign(ref arcI, InterpreterRuntime.NumericConstants.GetDouble(239864) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcJ, InterpreterRuntime.NumericConstants.GetDouble(239872) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
                // The trailing boolean comes from an integer constant: true for any nonzero value,
                // false for zero.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(239848) * this.numberScale * this.unitScale * this.numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(239856) * this.unitScale,
                    null, null, null, null, null, null, null, null, null, feed, null, arcI, arcJ, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(239880) != 0);
            }
            else
            {
                // Same arc layout as the branch above, but every constant has its own key, so
                // editing one branch's geometry leaves the other unchanged.
                InterpreterRuntime.NullableAssigner.Assign(ref arcI, InterpreterRuntime.NumericConstants.GetDouble(239900) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcJ, InterpreterRuntime.NumericConstants.GetDouble(239908) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(239884) * this.numberScale * this.unitScale * this.numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(239892) * this.unitScale,
                    null, null, null, null, null, null, null, null, null, feed, null, arcI, arcJ, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(239916) != 0);
            }

            // Straight segment joining the first curve of this stroke to the second, scaled like
            // the earlier line.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239920) * this.numberScale * this.unitScale * this.numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239928) * this.unitScale,
                null, null, null, null, null, null, null, null, null, feed, null, null, null);

            // Second curve of the first stroke, tested against engravingType with its own constant
            // key.
            if (this.engravingType == InterpreterRuntime.NumericConstants.GetInt(239936))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref arcI, InterpreterRuntime.NumericConstants.GetDouble(239956) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcJ, InterpreterRuntime.NumericConstants.GetDouble(239964) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(239940) * this.numberScale * this.unitScale * this.numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(239948) * this.unitScale,
                    null, null, null, null, null, null, null, null, null, feed, null, arcI, arcJ, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(239972) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref arcI, InterpreterRuntime.NumericConstants.GetDouble(239992) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcJ, InterpreterRuntime.NumericConstants.GetDouble(240000) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(239976) * this.numberScale * this.unitScale * this.numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(239984) * this.unitScale,
                    null, null, null, null, null, null, null, null, null, feed, null, arcI, arcJ, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(240008) != 0);
            }

            // Last straight segment of the first stroke; it has to come before the penetration
            // move so the stroke is complete when that command is written.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(240012) * this.numberScale * this.unitScale * this.numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(240020) * this.unitScale,
                null, null, null, null, null, null, null, null, null, feed, null, null, null);

            // Retract before the second stroke
            InterpreterRuntime.NullableAssigner.Assign(ref penetration, this.FeedForPenetration);
            // Only the third argument is supplied, set from FeedForPenetration; both penetration
            // moves in this method use this form.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, penetration, null, null, null, null, null, null, null, null, null, null, null);

            // Positioning move to the start of the second stroke; like the opening move, it
            // supplies only the two scaled coordinates.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(240028) * this.numberScale * this.unitScale * this.numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(240036) * this.unitScale,
                null, null, null, null, null, null, null, null, null, null, null, null);

            // feed holds NumberHeight at this point and must be set back to totalNumberWidth
            // before the second plunge. depth is reassigned too, so this plunge does not rely on
            // earlier state.
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -this.engravingDepth);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, this.totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, depth, null, null, feed, null, null, null);

            // Unlike the first stroke, this one begins with a curve right after the plunge, with
            // no straight segment between them.
            if (this.engravingType == InterpreterRuntime.NumericConstants.GetInt(240044))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref arcI, InterpreterRuntime.NumericConstants.GetDouble(240064) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcJ, InterpreterRuntime.NumericConstants.GetDouble(240072) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(240048) * this.numberScale * this.unitScale * this.numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(240056) * this.unitScale,
                    null, null, null, null, null, null, null, null, null, feed, null, arcI, arcJ, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(240080) != 0);
            }
            else
            {
                // Writer used for this curve when engravingType differs from the constant tested
                // above.
                InterpreterRuntime.NullableAssigner.Assign(ref arcI, InterpreterRuntime.NumericConstants.GetDouble(240100) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcJ, InterpreterRuntime.NumericConstants.GetDouble(240108) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(240084) * this.numberScale * this.unitScale * this.numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(240092) * this.unitScale,
                    null, null, null, null, null, null, null, null, null, feed, null, arcI, arcJ, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(240116) != 0);
            }

            // Straight segment between the two curves of the second stroke.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(240120) * this.numberScale * this.unitScale * this.numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(240128) * this.unitScale,
                null, null, null, null, null, null, null, null, null, feed, null, null, null);

            // Second and last curve of the second stroke, again choosing its writer from
            // engravingType.
            if (this.engravingType == InterpreterRuntime.NumericConstants.GetInt(240136))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref arcI, InterpreterRuntime.NumericConstants.GetDouble(240156) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcJ, InterpreterRuntime.NumericConstants.GetDouble(240164) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(240140) * this.numberScale * this.unitScale * this.numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(240148) * this.unitScale,
                    null, null, null, null, null, null, null, null, null, feed, null, arcI, arcJ, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(240172) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref arcI, InterpreterRuntime.NumericConstants.GetDouble(240192) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcJ, InterpreterRuntime.NumericConstants.GetDouble(240200) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(240176) * this.numberScale * this.unitScale * this.numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(240184) * this.unitScale,
                    null, null, null, null, null, null, null, null, null, feed, null, arcI, arcJ, null, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(240208) != 0);
            }

            // Closing straight segment of the second stroke.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(240212) * this.numberScale * this.unitScale * this.numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(240220) * this.unitScale,
                null, null, null, null, null, null, null, null, null, feed, null, null, null);

            // Ends the second stroke the same way the first ended; nothing is written after this
            // command.
            InterpreterRuntime.NullableAssigner.Assign(ref penetration, this.FeedForPenetration);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, penetration, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
