#pragma warning disable 108, 114

using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// The moves must be written in this order, because each move starts where the previous one
        /// ended. The method has no parameters and returns nothing; it reads unitScale,
        /// numberHeight, numberHeight2, the feeds and the depth values from the instance.
        /// </summary>
        private void EmitEngravingSequence2()
        {
            // Approach
            double? primary = null;
            // The primary coordinate is scaled only by unitScale and never by numberHeight2, so
            // the glyph keeps its primary extent whatever numberHeight2 is.
            InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.ReadDouble(159848) * unitScale);
            double? secondary = null;
            // The secondary endpoint is scaled by unitScale, passed through ScaleToWidth, then
            // multiplied by numberHeight2. For example, a stored value c with unitScale 2 gives
            // ScaleToWidth(2c) * numberHeight2.
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159856) * unitScale) * numberHeight2);
            double? feed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // A linear move fills only the primary, secondary and feed positions and leaves the
            // rest null. The approach runs at feedRate, not at the penetration feed.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, primary, null, null, secondary, null, null, null, null, null, feed, null, null, null);

            // Plunge
            double? depth = null;
            // The sign is negated so that a positive Depth becomes a downward target. For example,
            // Depth 0.5 and DepthFactor 2 give -1.0.
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -Depth * DepthFactor);
            double? plungeFeed = null;
            // BaseHeight goes into the same argument position that the other linear moves use for
            // their feed.
            InterpreterRuntime.NullableAssigner.Assign(ref plungeFeed, BaseHeight);
            // Only the depth position is filled, so this move changes just that axis.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, plungeFeed, null, null, null);

            // These five values are shared by all three arcs. Each branch assigns all five before
            // writing, so no arc reuses a value from an earlier arc.
            double? endPrimary = null;
            double? endSecondary = null;
            double? centerPrimary = null;
            double? centerSecondary = null;
            double? arcFeed = null;

            // First arc
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(159864))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref endPrimary, InterpreterRuntime.NumericConstants.ReadDouble(159868) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endSecondary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159876) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPrimary, InterpreterRuntime.NumericConstants.ReadDouble(159884) * unitScale);
                // The center's secondary coordinate is scaled by unitScale and numberHeight2 but
                // not passed through ScaleToWidth. With stored value c, unitScale 2 and
                // numberHeight2 3, it is 6c, while the endpoint becomes ScaleToWidth(2c) * 3.
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecondary, InterpreterRuntime.NumericConstants.ReadDouble(159892) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // The center is passed secondary first, then primary, in the opposite order to the
                // endpoint arguments. The last argument is true when its stored integer is
                // nonzero.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, endPrimary, null, null, endSecondary, null, null, null, null, null, arcFeed, null, null, centerSecondary, centerPrimary, null, null, InterpreterRuntime.NumericConstants.ReadInt32(159900) != 0);
            }
            else
            {
                // When engravingType does not match, this branch loads its own set of constants,
                // so the two branches can trace different arcs.
                InterpreterRuntime.NullableAssigner.Assign(ref endPrimary, InterpreterRuntime.NumericConstants.ReadDouble(159904) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endSecondary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159912) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPrimary, InterpreterRuntime.NumericConstants.ReadDouble(159920) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecondary, InterpreterRuntime.NumericConstants.ReadDouble(159928) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // ArcMoveWriter takes the same argument layout as CircularMoveWriter, including
                // the reversed center order and the flag from a nonzero integer.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, endPrimary, null, null, endSecondary, null, null, null, null, null, arcFeed, null, null, centerSecondary, centerPrimary, null, null, InterpreterRuntime.NumericConstants.ReadInt32(159936) != 0);
            }

            // First stroke
            InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.ReadDouble(159940) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159948) * unitScale) * numberHeight2);
            // Cutting strokes and arcs use feedForPenetration. Only the approach and the retract
            // use feedRate.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            // The primary, secondary and feed variables from the approach are reused here and
            // overwritten before this write.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, primary, null, null, secondary, null, null, null, null, null, feed, null, null, null);

            // Second arc
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(159956))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref endPrimary, InterpreterRuntime.NumericConstants.ReadDouble(159960) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endSecondary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159968) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPrimary, InterpreterRuntime.NumericConstants.ReadDouble(159976) * unitScale);
                // As in the first arc, the center secondary skips ScaleToWidth while the endpoint
                // secondary at the line above uses it.
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecondary, InterpreterRuntime.NumericConstants.ReadDouble(159984) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // The direction flag is read from its own stored integer, so it is not tied to the
                // first arc's flag.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, endPrimary, null, null, endSecondary, null, null, null, null, null, arcFeed, null, null, centerSecondary, centerPrimary, null, null, InterpreterRuntime.NumericConstants.ReadInt32(159992) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref endPrimary, InterpreterRuntime.NumericConstants.ReadDouble(159996) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endSecondary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160004) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPrimary, InterpreterRuntime.NumericConstants.ReadDouble(160012) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecondary, InterpreterRuntime.NumericConstants.ReadDouble(160020) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // This ArcMoveWriter call mirrors the circular branch above but uses its own
                // constants.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, endPrimary, null, null, endSecondary, null, null, null, null, null, arcFeed, null, null, centerSecondary, centerPrimary, null, null, InterpreterRuntime.NumericConstants.ReadInt32(160028) != 0);
            }

            // Second stroke
            InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.ReadDouble(160032) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160040) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            // This stroke ends where the third arc begins, so the third arc must be written right
            // after it.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, primary, null, null, secondary, null, null, null, null, null, feed, null, null, null);

            // Third arc
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(160048))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref endPrimary, InterpreterRuntime.NumericConstants.ReadDouble(160052) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endSecondary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160060) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPrimary, InterpreterRuntime.NumericConstants.ReadDouble(160068) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecondary, InterpreterRuntime.NumericConstants.ReadDouble(160076) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // This is the last cutting move before the retract, so the tool is still at the
                // plunge depth here.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, endPrimary, null, null, endSecondary, null, null, null, null, null, arcFeed, null, null, centerSecondary, centerPrimary, null, null, InterpreterRuntime.NumericConstants.ReadInt32(160084) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref endPrimary, InterpreterRuntime.NumericConstants.ReadDouble(160088) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref endSecondary, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160096) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref centerPrimary, InterpreterRuntime.NumericConstants.ReadDouble(160104) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref centerSecondary, InterpreterRuntime.NumericConstants.ReadDouble(160112) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // This is the last arc in either branch, and after it control always reaches the
                // retract.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, endPrimary, null, null, endSecondary, null, null, null, null, null, arcFeed, null, null, centerSecondary, centerPrimary, null, null, InterpreterRuntime.NumericConstants.ReadInt32(160120) != 0);
            }

            // Retract
            double? retract = new double?(numberHeight);
            // The retract switches back to feedRate from the penetration feed used while cutting.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // The retract value goes in the second argument position, not the depth position the
            // plunge used. Every other axis position is left null.
            InterpreterRuntime.LinearMoveWriter.Write(this, retract, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
        }
    }
}
