/*
 * Writes one fixed path as a chain of linear and curved moves through the InterpreterRuntime
 * writers, passing this instance first each time. Each coordinate is a NumericConstants table
 * entry multiplied by the field unitScale, and Y values are also multiplied by numberHeight2, so
 * those two fields resize the whole shape. The order is fixed. It starts with a move to the start
 * point at feedRate and a plunge. Then come three groups of curved moves, each group chosen by
 * comparing engravingType with a table integer, joined by linear moves at feedForPenetration. A
 * last linear move carries numberHeight at feedRate.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving: MacroFunctionBase
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It reads the fields unitScale, numberHeight2,
        /// feedRate, feedForPenetration, engravingType, Depth, DepthFactor, BaseHeight and
        /// numberHeight, so they must be set before the call.
        /// </summary>
        private void BuildEngravingSequence8()
        {
            // These nullable locals start null and are reused. startX, startY and feed are
            // assigned again before each later linear move, so each write gets the values set just
            // before it.
            double? startX = null;
            double? startY = null;
            double? feed = null;
            // X is a table value times unitScale. With a table value of 3 and a unitScale of 2,
            // the start X is 6.
            InterpreterRuntime.NullableAssigner.Assign(ref startX, InterpreterRuntime.NumericConstants.GetDouble(160204) * unitScale);
            // Y is scaled to units first, then passed through ScaleToWidth, then multiplied by
            // numberHeight2. Doubling numberHeight2 therefore doubles this Y.
            InterpreterRuntime.NullableAssigner.Assign(ref startY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160212) * unitScale) * numberHeight2);
            // The move to the start point uses feedRate, while the linear moves made after the
            // plunge use feedForPenetration.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // Only the third and sixth argument slots after this, plus the twelfth slot for feed,
            // carry values. Every other slot is passed null.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, startX, null, null, startY, null, null, null, null, null, feed, null, null, null);

            double? plunge = null;
            double? baseHeight = null;
            // The plunge is the negated depth. With Depth 0.5 and DepthFactor 2 the value is -1,
            // so positive inputs always give a negative coordinate.
            InterpreterRuntime.NullableAssigner.Assign(ref plunge, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref baseHeight, BaseHeight);
            // The plunge value goes in the seventh slot. BaseHeight goes in the twelfth slot,
            // which is the slot the other linear moves use for their feed.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, plunge, null, null, null, null, baseHeight, null, null, null);

            // All curved moves share these five locals. Each block assigns all five again before
            // its write, so no value from one move carries into the next.
            double? endX = null;
            double? endY = null;
            double? centerX = null;
            double? centerY = null;
            double? arcFeed = null;
            // engravingType selects one of two sets of three curves. The true branch writes two
            // ArcMoveWriter moves and then a CircularMoveWriter move. The false branch writes two
            // CircularMoveWriter moves and then an ArcMoveWriter move.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(160220))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref endX, InterpreterRuntime.NumericConstants.GetDouble(160224) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160232) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(160240) * unitScale);
                // Center Y is scaled by unitScale and numberHeight2 but, unlike end Y, does not go
                // through ScaleToWidth. For a table value of 1.5, a unitScale of 2 and a
                // numberHeight2 of 4, it is 12.
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(160248) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // Center Y is passed ahead of center X in the argument list. The final boolean is
                // true when its table integer is nonzero.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, endX, null, null, endY, null, null, null, null, null, arcFeed, null, null, centerY, centerX, null, null, InterpreterRuntime.NumericConstants.GetInt(160256) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref endX, InterpreterRuntime.NumericConstants.GetDouble(160260) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160268) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(160276) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(160284) * unitScale * numberHeight2);
                // Each curve assigns arcFeed again from feedForPenetration, so the feed for every
                // curve comes from that single field.
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, endX, null, null, endY, null, null, null, null, null, arcFeed, null, null, centerY, centerX, null, null, InterpreterRuntime.NumericConstants.GetInt(160292) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref endX, InterpreterRuntime.NumericConstants.GetDouble(160296) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160304) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(160312) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(160320) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // The third curve of this branch goes through CircularMoveWriter, which takes the
                // same argument layout as ArcMoveWriter.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, endX, null, null, endY, null, null, null, null, null, arcFeed, null, null, centerY, centerX, null, null, InterpreterRuntime.NumericConstants.GetInt(160328) != 0);
            }
            else
            {
                // The same feed and scaling rules as in the true branch apply here. Only the table
                // entries and the order of writer kinds differ.
                InterpreterRuntime.NullableAssigner.Assign(ref endX, InterpreterRuntime.NumericConstants.GetDouble(160332) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160340) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(160348) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(160356) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, endX, null, null, endY, null, null, null, null, null, arcFeed, null, null, centerY, centerX, null, null, InterpreterRuntime.NumericConstants.GetInt(160364) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref endX, InterpreterRuntime.NumericConstants.GetDouble(160368) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160376) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(160384) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(160392) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, endX, null, null, endY, null, null, null, null, null, arcFeed, null, null, centerY, centerX, null, null, InterpreterRuntime.NumericConstants.GetInt(160400) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref endX, InterpreterRuntime.NumericConstants.GetDouble(160404) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160412) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(160420) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(160428) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // Ending with an ArcMoveWriter move means both branches make three curved writes
                // before the shared linear move below.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, endX, null, null, endY, null, null, null, null, null, arcFeed, null, null, centerY, centerX, null, null, InterpreterRuntime.NumericConstants.GetInt(160436) != 0);
            }

            // Both branches lead into this linear move, which now runs at feedForPenetration
            // rather than feedRate.
            InterpreterRuntime.NullableAssigner.Assign(ref startX, InterpreterRuntime.NumericConstants.GetDouble(160440) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref startY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160448) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, startX, null, null, startY, null, null, null, null, null, feed, null, null, null);

            // This compares engravingType with its own table integer, read separately from the
            // first comparison. Each branch here writes a single curve.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(160456))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref endX, InterpreterRuntime.NumericConstants.GetDouble(160460) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160468) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(160476) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(160484) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // When the comparison holds, the single curve uses CircularMoveWriter. Otherwise
                // the else branch uses ArcMoveWriter with the same argument layout.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, endX, null, null, endY, null, null, null, null, null, arcFeed, null, null, centerY, centerX, null, null, InterpreterRuntime.NumericConstants.GetInt(160492) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref endX, InterpreterRuntime.NumericConstants.GetDouble(160496) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160504) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(160512) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(160520) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, endX, null, null, endY, null, null, null, null, null, arcFeed, null, null, centerY, centerX, null, null, InterpreterRuntime.NumericConstants.GetInt(160528) != 0);
            }

            // This second linear link between curve groups is built the same way as the one above,
            // from its own table entries.
            InterpreterRuntime.NullableAssigner.Assign(ref startX, InterpreterRuntime.NumericConstants.GetDouble(160532) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref startY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160540) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, startX, null, null, startY, null, null, null, null, null, feed, null, null, null);

            // The third selection again writes one curve per branch: CircularMoveWriter when the
            // comparison holds, ArcMoveWriter otherwise.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(160548))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref endX, InterpreterRuntime.NumericConstants.GetDouble(160552) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160560) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(160568) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(160576) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, endX, null, null, endY, null, null, null, null, null, arcFeed, null, null, centerY, centerX, null, null, InterpreterRuntime.NumericConstants.GetInt(160584) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref endX, InterpreterRuntime.NumericConstants.GetDouble(160588) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endY, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(160596) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(160604) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(160612) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // This is the last curved write. Every move after it is linear.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, endX, null, null, endY, null, null, null, null, null, arcFeed, null, null, centerY, centerX, null, null, InterpreterRuntime.NumericConstants.GetInt(160620) != 0);
            }

            // The feed goes back to feedRate for the closing move.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // Only numberHeight in the first slot and the feed in the twelfth slot are set. Every
            // coordinate slot used above is null here.
            InterpreterRuntime.LinearMoveWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
        }
    }
}
