/*
 * Builds one fixed toolpath by writing a series of moves in order through the interpreter's
 * writers. It starts with a positioning move and a linear move that carries the plunge depth and
 * total width. Three curved segments follow, with a straight move between each pair. The final
 * move passes the penetration feed. All geometry comes from numeric constants scaled by the
 * instance fields `numberScale`, `unitScale` and `numberHeight`. `engravingType` picks, for each
 * curved segment separately, whether `ArcMoveWriter` or `CircularMoveWriter` emits it.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Reads only instance state, so `engravingDepth`, `totalNumberWidth`, `engravingType`,
        /// `NumberHeight`, `FeedForPenetration` and the scale fields must be set before it runs.
        /// Writers are called in source order, so reordering blocks changes the emitted path.
        /// </summary>
        private void BuildEngravingSequence()
        {
            // X-type values are scaled by `numberScale`, `unitScale` and `numberHeight`, while
            // Y-type values use `unitScale` alone. For example, a constant of 2 with `numberScale`
            // 1.5, `unitScale` 1 and `numberHeight` 5 gives 15.
            double? firstCoordinate = InterpreterRuntime.NumericConstants.GetDouble(241332) * numberScale * unitScale * numberHeight;
            double? secondCoordinate = InterpreterRuntime.NumericConstants.GetDouble(241340) * unitScale;
            // Only the first two positional slots get values and every other slot is passed as
            // null, so this move carries just the two coordinates.
            InterpreterRuntime.MoveCommandWriter.Write(this, firstCoordinate, secondCoordinate,
                null, null, null, null, null, null, null, null, null,
                null, null, null);

            double? plunge = null;
            // The depth is negated before it is passed. A positive `engravingDepth` of 0.3 becomes
            // -0.3 here.
            InterpreterRuntime.NullableAssigner.Assign(ref plunge, -engravingDepth);
            double? width = null;
            InterpreterRuntime.NullableAssigner.Assign(ref width, totalNumberWidth);
            // The plunge and the width go in the ninth and twelfth positional slots. The
            // coordinate slots stay null.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                plunge, null, null, width,
                null, null, null);

            // The segment type is chosen per segment by comparing `engravingType` with a constant.
            // Each of the three curved segments makes its own comparison against its own constant.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(241348))
            {
                // Like the other X values, this offset scales with both `numberScale` and
                // `numberHeight`.
                double? arcX = InterpreterRuntime.NumericConstants.GetDouble(241352) * numberScale * unitScale * numberHeight;
                double? arcY = InterpreterRuntime.NumericConstants.GetDouble(241360) * unitScale;
                double? arcOffset = null;
                // The offset scales with `unitScale` and `numberHeight` but not `numberScale`. The
                // step on the next assignment scales with `unitScale` only.
                InterpreterRuntime.NullableAssigner.Assign(ref arcOffset, InterpreterRuntime.NumericConstants.GetDouble(241368) * unitScale * numberHeight);
                double? arcStep = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcStep, InterpreterRuntime.NumericConstants.GetDouble(241376) * unitScale);
                double? arcHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcHeight, NumberHeight);
                // Height, offset and step fill the same positional slots in both writers. The
                // final boolean comes from an integer constant and is true for any non-zero value.
                InterpreterRuntime.ArcMoveWriter.Write(this, arcX, arcY,
                    null, null, null, null, null, null, null, null, null,
                    arcHeight, null, arcOffset, arcStep, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(241384) != 0);
            }
            else
            {
                // This is the same layout as the `ArcMoveWriter` branch, with its own constants,
                // so the two branches can produce different geometry.
                double? arcX = InterpreterRuntime.NumericConstants.GetDouble(241388) * numberScale * unitScale * numberHeight;
                double? arcY = InterpreterRuntime.NumericConstants.GetDouble(241396) * unitScale;
                double? arcOffset = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcOffset, InterpreterRuntime.NumericConstants.GetDouble(241404) * unitScale * numberHeight);
                double? arcStep = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcStep, InterpreterRuntime.NumericConstants.GetDouble(241412) * unitScale);
                double? arcHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcHeight, NumberHeight);
                // `CircularMoveWriter` takes the same argument order as `ArcMoveWriter`, so the
                // shared slot layout has to stay aligned if either call is edited.
                InterpreterRuntime.CircularMoveWriter.Write(this, arcX, arcY,
                    null, null, null, null, null, null, null, null, null,
                    arcHeight, null, arcOffset, arcStep, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(241420) != 0);
            }

            // The first straight segment between curved segments uses the same coordinate scaling
            // as the positioning move, plus `NumberHeight` in the twelfth slot.
            double? lineX = InterpreterRuntime.NumericConstants.GetDouble(241424) * numberScale * unitScale * numberHeight;
            double? lineY = InterpreterRuntime.NumericConstants.GetDouble(241432) * unitScale;
            double? lineHeight = null;
            InterpreterRuntime.NullableAssigner.Assign(ref lineHeight, NumberHeight);
            // This straight move carries coordinates and the height. The plunge slot stays null.
            InterpreterRuntime.LinearMoveWriter.Write(this, lineX, lineY,
                null, null, null, null, null, null, null, null,
                null, lineHeight,
                null, null, null);

            // The second curved segment repeats the arc-or-circle choice with its own set of
            // constants.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(241440))
            {
                double? arcX = InterpreterRuntime.NumericConstants.GetDouble(241444) * numberScale * unitScale * numberHeight;
                double? arcY = InterpreterRuntime.NumericConstants.GetDouble(241452) * unitScale;
                double? arcOffset = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcOffset, InterpreterRuntime.NumericConstants.GetDouble(241460) * unitScale * numberHeight);
                double? arcStep = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcStep, InterpreterRuntime.NumericConstants.GetDouble(241468) * unitScale);
                double? arcHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcHeight, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, arcX, arcY,
                    null, null, null, null, null, null, null, null, null,
                    arcHeight, null, arcOffset, arcStep, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(241476) != 0);
            }
            else
            {
                double? arcX = InterpreterRuntime.NumericConstants.GetDouble(241480) * numberScale * unitScale * numberHeight;
                double? arcY = InterpreterRuntime.NumericConstants.GetDouble(241488) * unitScale;
                double? arcOffset = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcOffset, InterpreterRuntime.NumericConstants.GetDouble(241496) * unitScale * numberHeight);
                double? arcStep = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcStep, InterpreterRuntime.NumericConstants.GetDouble(241504) * unitScale);
                double? arcHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcHeight, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, arcX, arcY,
                    null, null, null, null, null, null, null, null, null,
                    arcHeight, null, arcOffset, arcStep, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(241512) != 0);
            }

            // `lineX`, `lineY` and `lineHeight` are reused from the first straight move and
            // overwritten here with new constants.
            lineX = InterpreterRuntime.NumericConstants.GetDouble(241516) * numberScale * unitScale * numberHeight;
            lineY = InterpreterRuntime.NumericConstants.GetDouble(241524) * unitScale;
            // `NumberHeight` is assigned to `lineHeight` again before this second straight move.
            InterpreterRuntime.NullableAssigner.Assign(ref lineHeight, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, lineX, lineY,
                null, null, null, null, null, null, null, null,
                null, lineHeight,
                null, null, null);

            // The third and last curved segment follows the same selection pattern as the previous
            // two.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(241532))
            {
                double? arcX = InterpreterRuntime.NumericConstants.GetDouble(241536) * numberScale * unitScale * numberHeight;
                double? arcY = InterpreterRuntime.NumericConstants.GetDouble(241544) * unitScale;
                double? arcOffset = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcOffset, InterpreterRuntime.NumericConstants.GetDouble(241552) * unitScale * numberHeight);
                double? arcStep = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcStep, InterpreterRuntime.NumericConstants.GetDouble(241560) * unitScale);
                double? arcHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcHeight, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, arcX, arcY,
                    null, null, null, null, null, null, null, null, null,
                    arcHeight, null, arcOffset, arcStep, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(241568) != 0);
            }
            else
            {
                double? arcX = InterpreterRuntime.NumericConstants.GetDouble(241572) * numberScale * unitScale * numberHeight;
                double? arcY = InterpreterRuntime.NumericConstants.GetDouble(241580) * unitScale;
                double? arcOffset = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcOffset, InterpreterRuntime.NumericConstants.GetDouble(241588) * unitScale * numberHeight);
                double? arcStep = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcStep, InterpreterRuntime.NumericConstants.GetDouble(241596) * unitScale);
                double? arcHeight = null;
                InterpreterRuntime.NullableAssigner.Assign(ref arcHeight, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, arcX, arcY,
                    null, null, null, null, null, null, null, null, null,
                    arcHeight, null, arcOffset, arcStep, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(241604) != 0);
            }

            // The last write carries only the penetration feed, taken from `FeedForPenetration`,
            // after all geometry moves.
            double? penetrationFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref penetrationFeed, FeedForPenetration);
            // The feed goes in the third positional slot and both coordinate slots stay null, so
            // this call sets no new position.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, penetrationFeed,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }

    }
}
