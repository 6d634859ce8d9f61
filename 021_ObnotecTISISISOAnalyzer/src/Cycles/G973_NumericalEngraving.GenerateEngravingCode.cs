/*
 * Emits the tool path of one engraved outline as two strokes, built from moves whose coordinates
 * come from the runtime's numeric constant table by key rather than from literals. Each stroke
 * runs in a fixed order: a positioning move to its start, a linear plunge to a negative depth,
 * then straight and curved segments in turn, then a positioning move that passes InitialValue.
 * Each curved segment picks CircularMoveWriter or ArcMoveWriter by comparing the shared
 * engravingType field against a constant. All lengths are scaled by unitScale, and heights also by
 * numberHeight, both fields of the enclosing class.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Writes the move sequence of one engraved outline.
        /// </summary>
        private void GenerateEngravingCode()
        {
            // Each width is a table constant times unitScale; for example a stored 0.5 with
            // unitScale 25.4 gives 12.7.
            double? width = InterpreterRuntime.NumericConstants.GetDouble(244308) * unitScale;
            // Heights also take numberHeight as a factor, so a stored 0.5 with unitScale 25.4 and
            // numberHeight 2 gives 25.4; widths ignore numberHeight, so changing it stretches the
            // outline along the height only.
            double? height = InterpreterRuntime.NumericConstants.GetDouble(244316) * unitScale * numberHeight;
            double? secondWidth;
            double? secondHeight;
            double? depth;

            // Approach start point
            InterpreterRuntime.MoveCommandWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, null, null, null);

            // Plunge to engraving depth
            depth = -engravingDepth * numberScale;
            // depth is engravingDepth negated and times numberScale, e.g. 0.2 and 1.5 give -0.3.
            // This plunge leaves the height and width slots null and passes totalNumberWidth in
            // the slot where the later cutting moves pass NumberHeight.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, totalNumberWidth, null, null, null);

            width = InterpreterRuntime.NumericConstants.GetDouble(244324) * unitScale;
            height = InterpreterRuntime.NumericConstants.GetDouble(244332) * unitScale * numberHeight;
            // Every writer call here takes height before width; the slots are positional and
            // nullable, so swapping the two would still compile but move the point.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, null);

            // engravingType is tested against a table constant. On a match CircularMoveWriter is
            // used, otherwise ArcMoveWriter, and each branch reads its points from its own keys,
            // so the branches give different geometry and not the same points through another
            // writer.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(244340))
            {
                width = InterpreterRuntime.NumericConstants.GetDouble(244344) * unitScale;
                height = InterpreterRuntime.NumericConstants.GetDouble(244352) * unitScale * numberHeight;
                secondWidth = InterpreterRuntime.NumericConstants.GetDouble(244360) * unitScale;
                secondHeight = InterpreterRuntime.NumericConstants.GetDouble(244368) * unitScale * numberHeight;
                // Curved moves take a second height and width pair in later slots, plus a flag
                // that is true only when its integer constant is nonzero.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, secondHeight, secondWidth, null, null, InterpreterRuntime.NumericConstants.GetInt(244376) != 0);
            }
            else
            {
                width = InterpreterRuntime.NumericConstants.GetDouble(244380) * unitScale;
                height = InterpreterRuntime.NumericConstants.GetDouble(244388) * unitScale * numberHeight;
                secondWidth = InterpreterRuntime.NumericConstants.GetDouble(244396) * unitScale;
                secondHeight = InterpreterRuntime.NumericConstants.GetDouble(244404) * unitScale * numberHeight;
                // Same argument layout as the circular call, so this branch differs only in writer
                // and constant keys.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, secondHeight, secondWidth, null, null, InterpreterRuntime.NumericConstants.GetInt(244412) != 0);
            }

            // This straight segment runs between the two curves and carries on from wherever the
            // preceding branch ended.
            width = InterpreterRuntime.NumericConstants.GetDouble(244416) * unitScale;
            height = InterpreterRuntime.NumericConstants.GetDouble(244424) * unitScale * numberHeight;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, null);

            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(244432))
            {
                width = InterpreterRuntime.NumericConstants.GetDouble(244436) * unitScale;
                height = InterpreterRuntime.NumericConstants.GetDouble(244444) * unitScale * numberHeight;
                secondWidth = InterpreterRuntime.NumericConstants.GetDouble(244452) * unitScale;
                secondHeight = InterpreterRuntime.NumericConstants.GetDouble(244460) * unitScale * numberHeight;
                InterpreterRuntime.CircularMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, secondHeight, secondWidth, null, null, InterpreterRuntime.NumericConstants.GetInt(244468) != 0);
            }
            else
            {
                width = InterpreterRuntime.NumericConstants.GetDouble(244472) * unitScale;
                height = InterpreterRuntime.NumericConstants.GetDouble(244480) * unitScale * numberHeight;
                secondWidth = InterpreterRuntime.NumericConstants.GetDouble(244488) * unitScale;
                secondHeight = InterpreterRuntime.NumericConstants.GetDouble(244496) * unitScale * numberHeight;
                InterpreterRuntime.ArcMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, secondHeight, secondWidth, null, null, InterpreterRuntime.NumericConstants.GetInt(244504) != 0);
            }

            // Last segment of the first stroke before the positioning move that passes
            // InitialValue.
            width = InterpreterRuntime.NumericConstants.GetDouble(244508) * unitScale;
            height = InterpreterRuntime.NumericConstants.GetDouble(244516) * unitScale * numberHeight;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, null);

            // Retract
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // The second stroke mirrors the first: a positioning move to its own start point, read
            // from further keys.
            width = InterpreterRuntime.NumericConstants.GetDouble(244524) * unitScale;
            height = InterpreterRuntime.NumericConstants.GetDouble(244532) * unitScale * numberHeight;
            InterpreterRuntime.MoveCommandWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, null, null, null);

            // Recomputed from the same fields, so both strokes reach the same depth; nothing in
            // this method changes engravingDepth or numberScale between them.
            depth = -engravingDepth * numberScale;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, totalNumberWidth, null, null, null);

            // The second stroke's curves test engravingType against their own constant keys, so
            // each curved segment can choose its writer apart from the choice made in the first
            // stroke.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(244540))
            {
                width = InterpreterRuntime.NumericConstants.GetDouble(244544) * unitScale;
                height = InterpreterRuntime.NumericConstants.GetDouble(244552) * unitScale * numberHeight;
                secondWidth = InterpreterRuntime.NumericConstants.GetDouble(244560) * unitScale;
                secondHeight = InterpreterRuntime.NumericConstants.GetDouble(244568) * unitScale * numberHeight;
                InterpreterRuntime.CircularMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, secondHeight, secondWidth, null, null, InterpreterRuntime.NumericConstants.GetInt(244576) != 0);
            }
            else
            {
                width = InterpreterRuntime.NumericConstants.GetDouble(244580) * unitScale;
                height = InterpreterRuntime.NumericConstants.GetDouble(244588) * unitScale * numberHeight;
                secondWidth = InterpreterRuntime.NumericConstants.GetDouble(244596) * unitScale;
                secondHeight = InterpreterRuntime.NumericConstants.GetDouble(244604) * unitScale * numberHeight;
                InterpreterRuntime.ArcMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, secondHeight, secondWidth, null, null, InterpreterRuntime.NumericConstants.GetInt(244612) != 0);
            }

            // Straight segment between the second stroke's two curves, with the same NumberHeight
            // slot as every other cutting move here.
            width = InterpreterRuntime.NumericConstants.GetDouble(244616) * unitScale;
            height = InterpreterRuntime.NumericConstants.GetDouble(244624) * unitScale * numberHeight;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, null);

            // As with the other curves, the boolean flag comes from its own integer key and is
            // true only when that constant is nonzero.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(244632))
            {
                width = InterpreterRuntime.NumericConstants.GetDouble(244636) * unitScale;
                height = InterpreterRuntime.NumericConstants.GetDouble(244644) * unitScale * numberHeight;
                secondWidth = InterpreterRuntime.NumericConstants.GetDouble(244652) * unitScale;
                secondHeight = InterpreterRuntime.NumericConstants.GetDouble(244660) * unitScale * numberHeight;
                InterpreterRuntime.CircularMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, secondHeight, secondWidth, null, null, InterpreterRuntime.NumericConstants.GetInt(244668) != 0);
            }
            else
            {
                width = InterpreterRuntime.NumericConstants.GetDouble(244672) * unitScale;
                height = InterpreterRuntime.NumericConstants.GetDouble(244680) * unitScale * numberHeight;
                secondWidth = InterpreterRuntime.NumericConstants.GetDouble(244688) * unitScale;
                secondHeight = InterpreterRuntime.NumericConstants.GetDouble(244696) * unitScale * numberHeight;
                InterpreterRuntime.ArcMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, secondHeight, secondWidth, null, null, InterpreterRuntime.NumericConstants.GetInt(244704) != 0);
            }

            // Closing segment of the second stroke; the positioning move after it passes
            // InitialValue as the first stroke's does, so both branches end the method with the
            // same move.
            width = InterpreterRuntime.NumericConstants.GetDouble(244708) * unitScale;
            height = InterpreterRuntime.NumericConstants.GetDouble(244716) * unitScale * numberHeight;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, height, width, null, null, null, null, null, null, null, null, NumberHeight, null, null, null);

            // Retract
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
