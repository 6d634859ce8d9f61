/*
 * Emits a fixed sequence of tool moves through the InterpreterRuntime writers for one engraving
 * pass. It reads stored factors with NumericConstants.ReadDouble and scales them by the class
 * fields unitScale and numberHeight. Each method uses the same order of moves. First comes a
 * positioning move, then a linear move that carries the depth and totalNumberWidth. Contour moves
 * follow, and a closing MoveCommandWriter call passes InitialValue. The same few nullable locals
 * are filled by NullableAssigner.Assign before each writer call, so every call sees only the
 * values set for that move.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Metodi


        /// <summary>
        /// Emits the non-branching variant: one positioning move, one depth move and two linear
        /// contour moves, then the closing call.
        /// </summary>
        private void WriteNumberLinesSingle()
        {
            double? first = null;
            double? second = null;
            double? feed = null;

            // The first coordinate is a stored factor times unitScale and numberHeight, while the
            // second coordinate is scaled by unitScale only. For a factor k with unitScale 2 and
            // numberHeight 5, first becomes 10k.
            InterpreterRuntime.NullableAssigner.Assign(ref first,
                InterpreterRuntime.NumericConstants.ReadDouble(246384) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                InterpreterRuntime.NumericConstants.ReadDouble(246392) * unitScale);

            // All other slots are null and only the first two coordinate slots are set, so this
            // positioning call carries just this point.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, first, second, null, null, null, null, null, null, null, null,
                null, null, null);

            // The depth is negated and scaled, so engravingDepth 0.3 with numberScale 2 gives
            // -0.6. In the next call it sits in a different slot from the point coordinates, and
            // totalNumberWidth sits in the slot that later calls use for feed.
            InterpreterRuntime.NullableAssigner.Assign(ref second, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, totalNumberWidth);

            // The only values this call gets are the depth and totalNumberWidth from the two lines
            // above.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, second, null, null, null, null,
                first, null, null, null);

            // Each contour point uses its own pair of stored factors, scaled the same way as the
            // positioning point.
            InterpreterRuntime.NullableAssigner.Assign(ref first,
                InterpreterRuntime.NumericConstants.ReadDouble(246400) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                InterpreterRuntime.NumericConstants.ReadDouble(246408) * unitScale);
            // The feed slot gets the NumberHeight property, not the numberHeight field used in the
            // coordinate scaling.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, NumberHeight);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, first, second, null, null, null, null, null, null, null, null,
                feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref first,
                InterpreterRuntime.NumericConstants.ReadDouble(246416) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                InterpreterRuntime.NumericConstants.ReadDouble(246424) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, NumberHeight);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, first, second, null, null, null, null, null, null, null, null,
                feed, null, null, null);

            // Only InitialValue is passed here, and it ends the sequence after the last contour
            // move.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InitialValue, null, null, null, null, null, null, null, null, null, null,
                null, null, null);
        }


        /// <summary>
        /// Follows the same positioning, depth and closing steps as WriteNumberLinesSingle. The
        /// first contour segment is emitted as a curve, and engravingType decides which writer
        /// draws it.
        /// </summary>
        private void WriteNumberLinesByType()
        {
            double? first = null;
            double? second = null;
            double? feed = null;
            // These hold the curve center coordinates and are set only inside the branch below.
            double? centerFirst = null;
            double? centerSecond = null;

            InterpreterRuntime.NullableAssigner.Assign(ref first,
                InterpreterRuntime.NumericConstants.ReadDouble(246432) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                InterpreterRuntime.NumericConstants.ReadDouble(246440) * unitScale);

            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, first, second, null, null, null, null, null, null, null, null,
                null, null, null);

            // This gives the same depth and width values as in WriteNumberLinesSingle, so both
            // variants enter the material the same way.
            InterpreterRuntime.NullableAssigner.Assign(ref second, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, totalNumberWidth);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, second, null, null, null, null,
                first, null, null, null);

            // engravingType is compared with a stored integer. On a match the segment goes to
            // CircularMoveWriter; otherwise it goes to ArcMoveWriter with a separate set of stored
            // factors.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(246448))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first,
                    InterpreterRuntime.NumericConstants.ReadDouble(246452) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second,
                    InterpreterRuntime.NumericConstants.ReadDouble(246460) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerFirst,
                    InterpreterRuntime.NumericConstants.ReadDouble(246468) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecond,
                    InterpreterRuntime.NumericConstants.ReadDouble(246476) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, NumberHeight);

                // The center pair follows the scaling pattern of the endpoint. The last argument
                // is true when its stored integer is nonzero.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    null, first, second, null, null, null, null, null, null, null, null,
                    feed, null, null, centerFirst, centerSecond, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(246484) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first,
                    InterpreterRuntime.NumericConstants.ReadDouble(246488) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second,
                    InterpreterRuntime.NumericConstants.ReadDouble(246496) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerFirst,
                    InterpreterRuntime.NumericConstants.ReadDouble(246504) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecond,
                    InterpreterRuntime.NumericConstants.ReadDouble(246512) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, NumberHeight);

                // This has the same argument layout as the circular call, but the endpoint, center
                // and flag come from other stored values.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    null, first, second, null, null, null, null, null, null, null, null,
                    feed, null, null, centerFirst, centerSecond, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(246520) != 0);
            }

            // After either curve, two linear contour moves finish the shape with feed set again
            // from NumberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref first,
                InterpreterRuntime.NumericConstants.ReadDouble(246524) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                InterpreterRuntime.NumericConstants.ReadDouble(246532) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, NumberHeight);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, first, second, null, null, null, null, null, null, null, null,
                feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref first,
                InterpreterRuntime.NumericConstants.ReadDouble(246540) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref second,
                InterpreterRuntime.NumericConstants.ReadDouble(246548) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, NumberHeight);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, first, second, null, null, null, null, null, null, null, null,
                feed, null, null, null);

            // This closing call matches the one in WriteNumberLinesSingle, so both variants end in
            // the same way.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InitialValue, null, null, null, null, null, null, null, null, null, null,
                null, null, null);
        }

        #endregion
    }
}
