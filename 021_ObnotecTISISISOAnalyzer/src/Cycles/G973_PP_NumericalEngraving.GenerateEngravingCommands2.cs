/*
 * Emits the tool path for one engraved numeral as a fixed sequence of moves. The sequence is: a
 * linear approach, a Z plunge, three strokes that each pair a straight segment with a curved one,
 * and a final retract. Every coordinate comes from a keyed lookup in
 * InterpreterRuntime.NumericConstants, scaled by the instance fields unitScale, numberHeight2 and
 * ScaleToWidth. The move writers are called in program order, so each move starts where the
 * previous one ended. Reordering the calls changes the cut path.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Description of Numerical engraving (G973)
    /// </summary>
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Builds every coordinate from constants and instance fields alone, so the same numeral
        /// always yields the same moves for a given set of scaling fields and engravingType.
        /// </summary>
        private void GenerateEngravingCommands2()
        {
            // These locals are shared by all the moves below and are never reset to null. For
            // example, i and j still hold the first stroke's arc offsets when the second stroke's
            // straight segment is written, but the linear writer never receives them.
            double? x = null;
            double? y = null;
            double? z = null;
            double? i = null;
            double? j = null;
            double? feed = null;

            // Approach
            InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158352) * unitScale * numberHeight2));
            // Horizontal values are multiplied by unitScale and numberHeight2, then passed through
            // ScaleToWidth. Vertical values get only unitScale. With a stored value c, unitScale 1
            // and numberHeight2 3, x becomes ScaleToWidth(3c) while y stays c, so height and width
            // scale independently.
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(158360) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // The writers take y in the third argument and x in the sixth. Swapping them would
            // transpose the numeral.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, null);

            // Plunge
            InterpreterRuntime.NullableAssigner.Assign(ref z, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
            // Only z is passed here, so the plunge is a pure vertical move at the approach point.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, z, null, null, null, null, feed, null, null, null);

            // First stroke
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(158368))
            {
                // engravingType picks between two curve shapes. A match uses ArcMoveWriter with
                // one set of keys, and any other value uses CircularMoveWriter with a different
                // set. i is scaled with numberHeight2 but not with ScaleToWidth, unlike x.
                InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158372) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(158380) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref i, InterpreterRuntime.NumericConstants.ReadDouble(158388) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref j, InterpreterRuntime.NumericConstants.ReadDouble(158396) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                // The final boolean is true only when the keyed integer is nonzero, so the curve
                // option is fixed per branch rather than computed.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, i, j, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158404) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158408) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(158416) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref i, InterpreterRuntime.NumericConstants.ReadDouble(158424) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref j, InterpreterRuntime.NumericConstants.ReadDouble(158432) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, i, j, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158440) != 0);
            }

            // Second stroke
            InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158444) * unitScale * numberHeight2));
            // Each stroke's straight segment runs to a fixed point, and its curved segment then
            // continues from that point. Both use feedForPenetration because the tool is still at
            // plunge depth.
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(158452) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, null);

            // The type test is repeated with its own key for each stroke. A change to one stroke's
            // keys does not affect the others.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(158460))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158464) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(158472) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref i, InterpreterRuntime.NumericConstants.ReadDouble(158480) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref j, InterpreterRuntime.NumericConstants.ReadDouble(158488) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, i, j, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158496) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158500) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(158508) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref i, InterpreterRuntime.NumericConstants.ReadDouble(158516) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref j, InterpreterRuntime.NumericConstants.ReadDouble(158524) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, i, j, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158532) != 0);
            }

            // Third stroke
            InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158536) * unitScale * numberHeight2));
            // The third stroke follows the same straight-then-curve pattern as the second, with
            // its own constant keys.
            InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(158544) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, null);

            // The curve choice works as for the first stroke, again keyed independently.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(158552))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158556) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(158564) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref i, InterpreterRuntime.NumericConstants.ReadDouble(158572) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref j, InterpreterRuntime.NumericConstants.ReadDouble(158580) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, i, j, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158588) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158592) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(158600) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref i, InterpreterRuntime.NumericConstants.ReadDouble(158608) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref j, InterpreterRuntime.NumericConstants.ReadDouble(158616) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, i, j, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158624) != 0);
            }

            // Retract
            double? retract = new double?(numberHeight);
            // The retract goes back to feedRate, the same feed used for the approach.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // The only non-null position here is retract, derived from numberHeight rather than
            // numberHeight2, and passed in the first slot after this. x, y and z are left null, so
            // the retract does not move in the drawing plane.
            InterpreterRuntime.LinearMoveWriter.Write(this, retract, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
        }
    }
}
