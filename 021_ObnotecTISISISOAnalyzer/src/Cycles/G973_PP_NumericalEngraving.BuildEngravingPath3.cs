/*
 * Emits one fixed engraving path as a sequence of motion commands: a positioning move to the start
 * point, a plunge to depth, a chain of straight and curved cutting segments, and a final retract.
 * Every coordinate comes from the NumericConstants table by numeric id and is scaled by the class
 * fields unitScale and numberHeight2. The order of the Write calls is the order of the segments,
 * so reordering or removing one changes the shape that is cut.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Reads the fields unitScale, numberHeight2, Depth, DepthFactor, BaseHeight,
        /// feedForPenetration, engravingType and numberHeight, which must be set before this runs.
        /// It returns nothing; all output goes through the writer calls.
        /// </summary>
        private void BuildEngravingPath3()
        {
            // These nullable slots are reused for every segment. Any slot still null when a Write
            // call runs is passed as null in that argument.
            double? first = null;
            double? second = null;
            double? feed = null;
            // The centre values are used only by the two curved segments. They are cleared before
            // each of those segments, so no centre from an earlier segment is carried over.
            double? centerFirst = null;
            double? centerSecond = null;

            // Approach of the start point
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(155080) * unitScale * numberHeight2);
            // The first coordinate is scaled by unitScale * numberHeight2, the second by unitScale
            // only, so numberHeight2 stretches the figure along the first axis alone. For example,
            // with a table value of 0.5, unitScale 1 and numberHeight2 10, first = 5 and second =
            // 0.5.
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(155088) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, null, null, null);

            // Penetration to the engraving depth
            InterpreterRuntime.NullableAssigner.Assign(ref second, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref first, BaseHeight);
            // Here the depth value (for example -2 when Depth is 2 and DepthFactor is 1) goes in
            // the eighth argument. BaseHeight goes in the same argument position that the later
            // linear moves use for feedForPenetration.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            // All three slots are cleared before each segment so that each Write sees only the
            // values assigned for that segment. Dropping a reset would leak the previous value
            // into the next call.
            first = null;
            second = null;
            feed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(155096) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(155104) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, feed, null, null, null);

            first = null;
            second = null;
            feed = null;
            centerFirst = null;
            centerSecond = null;
            // engravingType is compared with a table constant. When they match, the segment goes
            // through ArcMoveWriter; otherwise it goes through CircularMoveWriter. Both branches
            // pass an end point, a centre pair, the feed and a flag.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(155112))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(155116) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(155124) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerFirst, InterpreterRuntime.NumericConstants.GetDouble(155132) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(155140) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // The last argument is true only when its table constant is nonzero. The centre
                // pair is passed after the feed in the sixteenth and seventeenth arguments.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, feed, null, null, centerFirst, centerSecond, null, null, InterpreterRuntime.NumericConstants.GetInt(155148) != 0);
            }
            else
            {
                // The alternative curve reads its own table ids, so its end point and centre can
                // differ from the arc branch even for the same segment.
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(155152) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(155160) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerFirst, InterpreterRuntime.NumericConstants.GetDouble(155168) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(155176) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // Like the arc branch, the flag here comes from a separate table constant, and a
                // nonzero value gives true.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, feed, null, null, centerFirst, centerSecond, null, null, InterpreterRuntime.NumericConstants.GetInt(155184) != 0);
            }

            // This straight cutting segment starts from wherever the preceding curve ended,
            // whichever branch produced it.
            first = null;
            second = null;
            feed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(155188) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(155196) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, feed, null, null, null);

            first = null;
            second = null;
            feed = null;
            centerFirst = null;
            centerSecond = null;
            // The second curved segment repeats the same branch test with its own constant, so it
            // can pick a different writer from the first curve.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(155204))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(155208) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(155216) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerFirst, InterpreterRuntime.NumericConstants.GetDouble(155224) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(155232) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, feed, null, null, centerFirst, centerSecond, null, null, InterpreterRuntime.NumericConstants.GetInt(155240) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(155244) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(155252) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerFirst, InterpreterRuntime.NumericConstants.GetDouble(155260) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecond, InterpreterRuntime.NumericConstants.GetDouble(155268) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, feed, null, null, centerFirst, centerSecond, null, null, InterpreterRuntime.NumericConstants.GetInt(155276) != 0);
            }

            // Three straight segments follow, each at feedForPenetration. Each has its own table
            // ids, scaled the same way as the earlier points.
            first = null;
            second = null;
            feed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(155280) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(155288) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, feed, null, null, null);

            first = null;
            second = null;
            feed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(155296) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(155304) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, feed, null, null, null);

            first = null;
            second = null;
            feed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(155312) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(155320) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            // This is the last cutting segment. The retract that follows passes numberHeight in
            // the slot before the coordinates and leaves every coordinate null.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, first, second, null, null, null, null, null, null, null, null, feed, null, null, null);

            // Retract to the number height
            InterpreterRuntime.MoveCommandWriter.Write(this, new double?(numberHeight), null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
