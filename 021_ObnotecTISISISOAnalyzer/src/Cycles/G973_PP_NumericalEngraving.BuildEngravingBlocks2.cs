/*
 * Writes one fixed sequence of motion blocks through the interpreter runtime's writers, in call
 * order: an approach move, a plunge, three groups of curved moves joined by two straight moves,
 * and a closing move that carries only a feed. All coordinates, heights, offsets and flags come
 * from the runtime's numeric constant table. Each one is scaled by unitScale, and most are also
 * scaled by numberHeight2, so one table entry yields an outline sized to those fields.
 * engravingType is tested three separate times, each against its own constant, so each curved
 * group chooses its own variant independently of the others. Nothing is returned; the only output
 * is the blocks handed to the writers.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Takes no input and keeps no state, so calling it twice writes the same blocks twice. The
        /// result depends only on the fields read here: DepthFactor, unitScale, numberHeight2,
        /// Depth, BaseHeight, engravingType, feedForPenetration and PenetrationFeed.
        /// </summary>
        private void BuildEngravingBlocks2()
        {
            // These nullable locals start as null and are only filled by NullableAssigner before
            // the call that uses them. Each writer receives either a set value or null for every
            // slot.
            double? depth = null;
            double? startHeight = null;
            double? feed = null;
            double? height = null;
            double? offset = null;

            // Approach
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(148940) * DepthFactor * unitScale * numberHeight2,
                InterpreterRuntime.NumericConstants.GetDouble(148948) * unitScale,
                null, null, null, null, null, null, null, null, null,
                null, null, null);

            // Plunge to the engraving depth
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -Depth);
            // The sign of Depth is flipped before it is passed, so a positive Depth produces a
            // negative value in this slot. BaseHeight goes into a separate slot of the same call.
            InterpreterRuntime.NullableAssigner.Assign(ref startHeight, BaseHeight);
            // Apart from depth and startHeight, every slot here is null, so this block sets no
            // first or second coordinate and no feed.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                depth, null, null, startHeight,
                null, null, null);

            // The engravingType value chooses between two three-move variants of the first curved
            // group. Both branches start and end between the same plunge and straight move, so the
            // blocks around them stay unchanged whichever branch runs.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(148956))
            {
                // Height is scaled by numberHeight2 and unitScale, while offset is scaled by
                // unitScale alone. With a looked-up value of 2, unitScale 1 and numberHeight2 3,
                // height is 6, but an offset looked up as 2 stays 2.
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.GetDouble(148976) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(148984) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // The first coordinate multiplies four factors. A looked-up value of 2,
                // DepthFactor 1.5, unitScale 1 and numberHeight2 3 give 9, while the second
                // coordinate, scaled by unitScale only, would stay 2. The last argument becomes
                // true for any non-zero integer in the table, not only for 1.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(148960) * DepthFactor * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(148968) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, height, offset, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(148992) != 0);

                // height and offset are reassigned before every curved move. This replaces the
                // values left by the previous move, so no move inherits another move's geometry.
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.GetDouble(149012) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(149020) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(148996) * DepthFactor * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(149004) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, height, offset, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(149028) != 0);

                // The third move of this branch goes through CircularMoveWriter, while the first
                // two go through ArcMoveWriter. The order of the three writers matters to the
                // output.
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.GetDouble(149048) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(149056) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // This call takes the same argument layout as the ArcMoveWriter calls above, so
                // the two writers can be swapped without changing any argument.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(149032) * DepthFactor * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(149040) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, height, offset, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(149064) != 0);
            }
            else
            {
                // The other variant runs the writers in reverse order: two circular moves followed
                // by one arc move. Each move still uses its own constants.
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.GetDouble(149084) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(149092) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // Same slot layout as every curved move: coordinates first, then feed, height and
                // offset, then the flag derived from the table.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(149068) * DepthFactor * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(149076) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, height, offset, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(149100) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.GetDouble(149120) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(149128) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(149104) * DepthFactor * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(149112) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, height, offset, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(149136) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.GetDouble(149156) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(149164) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // Closes the second variant with an arc move, so both branches of the first group
                // write three blocks.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(149140) * DepthFactor * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(149148) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, height, offset, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(149172) != 0);
            }

            // feed is set again from feedForPenetration before each block, so each call gets that
            // field's value at the moment the call is made.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            // This straight move carries a feed but passes null for height and offset. Their
            // values from the curved group are left unused here.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(149176) * DepthFactor * unitScale * numberHeight2,
                InterpreterRuntime.NumericConstants.GetDouble(149184) * unitScale,
                null, null, null, null, null, null, null, null, null,
                feed,
                null, null, null);

            // This is a separate test of engravingType against its own constant, not the same
            // decision as the first group. With table values that differ, the two groups can take
            // different branches.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(149192))
            {
                // This group writes a single curved block in either branch, circular when the test
                // matches and an arc otherwise.
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.GetDouble(149212) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(149220) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(149196) * DepthFactor * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(149204) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, height, offset, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(149228) != 0);
            }
            else
            {
                // The constants here are distinct table entries from those in the matching branch,
                // so the arc's end point can differ from the circular move's end point.
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.GetDouble(149248) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(149256) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(149232) * DepthFactor * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(149240) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, height, offset, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(149264) != 0);
            }

            // The second straight move joins the second curved group to the third, with the same
            // null height and offset as the first straight move.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            // Its coordinates use the same scaling as every other first and second coordinate, so
            // changing DepthFactor or numberHeight2 moves this point along with the curves.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(149268) * DepthFactor * unitScale * numberHeight2,
                InterpreterRuntime.NumericConstants.GetDouble(149276) * unitScale,
                null, null, null, null, null, null, null, null, null,
                feed,
                null, null, null);

            // The third independent test of engravingType picks the form of the last curved block
            // before the closing move.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(149284))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.GetDouble(149304) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(149312) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // Circular variant of the last curved block, written only when the third test
                // matches.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(149288) * DepthFactor * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(149296) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, height, offset, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(149320) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref height, InterpreterRuntime.NumericConstants.GetDouble(149340) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(149348) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // Arc variant of the last curved block. It is the final block that carries
                // geometry from the table.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(149324) * DepthFactor * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(149332) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, height, offset, null,
                    null, null, InterpreterRuntime.NumericConstants.GetInt(149356) != 0);
            }

            // Retract
            InterpreterRuntime.NullableAssigner.Assign(ref feed, PenetrationFeed);
            // Unlike every block before it, the closing move takes PenetrationFeed rather than
            // feedForPenetration and sets no coordinates. Any difference between those two fields
            // shows up only in this block.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null, feed,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }
    }
}
