/*
 * Writes one fixed tool path as a series of motion blocks through the interpreter's writers. The
 * path is a linear approach at feedRate, a plunge, several straight segments and two curved
 * segments at feedForPenetration, then a retract at feedRate. Each coordinate comes from a stored
 * numeric constant multiplied by unitScale. Values in the sixth argument slot are also multiplied
 * by numberHeight2 and passed through ScaleToWidth. At each of the two curved segments,
 * engravingType decides whether ArcMoveWriter or CircularMoveWriter writes it, and which set of
 * constants it uses. The method only reads class state, so those fields must hold their values
 * before it runs, and the writes happen strictly in source order.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its only effect is the sequence of blocks handed
        /// to the writers, so reordering any two write calls reorders the emitted path.
        /// </summary>
        private void EmitEngravingMoves2()
        {
            // Approach the start of the digit.
            double? startScaled = null;
            // The sixth-slot value is built in three steps: constant times unitScale times
            // numberHeight2, then ScaleToWidth. For example, with unitScale 1 and numberHeight2 5,
            // a constant c reaches ScaleToWidth as 5c.
            InterpreterRuntime.NullableAssigner.Assign(ref startScaled, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(157328) * unitScale * numberHeight2));
            double? startOffset = null;
            // The third-slot value skips numberHeight2 and ScaleToWidth, so it scales with
            // unitScale alone; changing numberHeight2 changes only the sixth-slot coordinate of
            // each segment.
            InterpreterRuntime.NullableAssigner.Assign(ref startOffset, InterpreterRuntime.NumericConstants.GetDouble(157336) * unitScale);
            double? approachFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref approachFeed, feedRate);
            // Only slots three, six and twelve are filled here; every other slot stays null. The
            // feed in slot twelve is feedRate, unlike the later cutting segments.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, startOffset, null, null, startScaled, null, null, null, null, null, approachFeed, null, null, null);

            // Plunge to the engraving depth.
            double? plunge = null;
            // The plunge value is negated, so positive Depth and DepthFactor give a negative
            // value: Depth 0.2 with DepthFactor 1.5 gives -0.3. A zero in either field gives 0.
            InterpreterRuntime.NullableAssigner.Assign(ref plunge, -Depth * DepthFactor);
            double? plungeFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref plungeFeed, BaseHeight);
            // Slot seven carries only the plunge, and slots three and six stay null in this block.
            // BaseHeight is passed in feed slot twelve.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, plunge, null, null, null, null, plungeFeed, null, null, null);

            double? firstScaled = null;
            // From here on, each cutting segment uses feedForPenetration as its feed. Each one
            // repeats the same pattern of sixth- and third-slot values with its own pair of
            // constants.
            InterpreterRuntime.NullableAssigner.Assign(ref firstScaled, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(157344) * unitScale * numberHeight2));
            double? firstOffset = null;
            InterpreterRuntime.NullableAssigner.Assign(ref firstOffset, InterpreterRuntime.NumericConstants.GetDouble(157352) * unitScale);
            double? firstFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref firstFeed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, firstOffset, null, null, firstScaled, null, null, null, null, null, firstFeed, null, null, null);

            double? arcScaled = null;
            double? arcOffset = null;
            double? arcCenterScaled = null;
            double? arcCenterOffset = null;
            double? arcFeed = null;
            // The first branch runs when engravingType equals a stored integer. Any other value,
            // including an unexpected one, falls to the else branch and CircularMoveWriter.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(157360))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref arcScaled, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(157364) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref arcOffset, InterpreterRuntime.NumericConstants.GetDouble(157372) * unitScale);
                // The centre values use the same scaling as the endpoint values, except that the
                // sixth-slot centre is not passed through ScaleToWidth. Centre and endpoint
                // therefore scale differently whenever ScaleToWidth does more than pass its input
                // through.
                InterpreterRuntime.NullableAssigner.Assign(ref arcCenterScaled, InterpreterRuntime.NumericConstants.GetDouble(157380) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcCenterOffset, InterpreterRuntime.NumericConstants.GetDouble(157388) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                // Arc call layout: endpoint in slots three and six, feed in slot twelve, centre in
                // slots fifteen and sixteen, and a flag in the last slot that is true when a
                // stored integer is non-zero.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, arcOffset, null, null, arcScaled, null, null, null, null, null, arcFeed, null, null, arcCenterScaled, arcCenterOffset, null, null, InterpreterRuntime.NumericConstants.GetInt(157396) != 0);
            }
            else
            {
                // Same computation as the other branch but from a separate set of constants, so
                // the two branches can differ in geometry as well as in writer.
                InterpreterRuntime.NullableAssigner.Assign(ref arcScaled, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(157400) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref arcOffset, InterpreterRuntime.NumericConstants.GetDouble(157408) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcCenterScaled, InterpreterRuntime.NumericConstants.GetDouble(157416) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref arcCenterOffset, InterpreterRuntime.NumericConstants.GetDouble(157424) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFeed, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, arcOffset, null, null, arcScaled, null, null, null, null, null, arcFeed, null, null, arcCenterScaled, arcCenterOffset, null, null, InterpreterRuntime.NumericConstants.GetInt(157432) != 0);
            }

            double? secondScaled = null;
            // A straight segment written between the two curved blocks; it is built like the
            // earlier straight segments from its own pair of constants.
            InterpreterRuntime.NullableAssigner.Assign(ref secondScaled, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(157436) * unitScale * numberHeight2));
            double? secondOffset = null;
            InterpreterRuntime.NullableAssigner.Assign(ref secondOffset, InterpreterRuntime.NumericConstants.GetDouble(157444) * unitScale);
            double? secondFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref secondFeed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, secondOffset, null, null, secondScaled, null, null, null, null, null, secondFeed, null, null, null);

            double? secondArcScaled = null;
            double? secondArcOffset = null;
            double? secondArcCenterScaled = null;
            double? secondArcCenterOffset = null;
            double? secondArcFeed = null;
            // The second curve compares engravingType against its own stored integer, so its
            // choice of writer is made independently of the first branch's result.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(157452))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref secondArcScaled, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(157456) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref secondArcOffset, InterpreterRuntime.NumericConstants.GetDouble(157464) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondArcCenterScaled, InterpreterRuntime.NumericConstants.GetDouble(157472) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref secondArcCenterOffset, InterpreterRuntime.NumericConstants.GetDouble(157480) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondArcFeed, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, secondArcOffset, null, null, secondArcScaled, null, null, null, null, null, secondArcFeed, null, null, secondArcCenterScaled, secondArcCenterOffset, null, null, InterpreterRuntime.NumericConstants.GetInt(157488) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref secondArcScaled, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(157492) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref secondArcOffset, InterpreterRuntime.NumericConstants.GetDouble(157500) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondArcCenterScaled, InterpreterRuntime.NumericConstants.GetDouble(157508) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref secondArcCenterOffset, InterpreterRuntime.NumericConstants.GetDouble(157516) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondArcFeed, feedForPenetration);
                // The last-slot flag again comes from a stored integer being non-zero, separate
                // from the one used for the first curve.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, secondArcOffset, null, null, secondArcScaled, null, null, null, null, null, secondArcFeed, null, null, secondArcCenterScaled, secondArcCenterOffset, null, null, InterpreterRuntime.NumericConstants.GetInt(157524) != 0);
            }

            double? thirdScaled = null;
            // Three straight segments follow, each built the same way as the earlier ones and
            // written in sequence.
            InterpreterRuntime.NullableAssigner.Assign(ref thirdScaled, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(157528) * unitScale * numberHeight2));
            double? thirdOffset = null;
            InterpreterRuntime.NullableAssigner.Assign(ref thirdOffset, InterpreterRuntime.NumericConstants.GetDouble(157536) * unitScale);
            double? thirdFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref thirdFeed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, thirdOffset, null, null, thirdScaled, null, null, null, null, null, thirdFeed, null, null, null);

            double? fourthScaled = null;
            InterpreterRuntime.NullableAssigner.Assign(ref fourthScaled, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(157544) * unitScale * numberHeight2));
            double? fourthOffset = null;
            InterpreterRuntime.NullableAssigner.Assign(ref fourthOffset, InterpreterRuntime.NumericConstants.GetDouble(157552) * unitScale);
            double? fourthFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref fourthFeed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, fourthOffset, null, null, fourthScaled, null, null, null, null, null, fourthFeed, null, null, null);

            double? fifthScaled = null;
            InterpreterRuntime.NullableAssigner.Assign(ref fifthScaled, ScaleToWidth(InterpreterRuntime.NumericConstants.GetDouble(157560) * unitScale * numberHeight2));
            double? fifthOffset = null;
            InterpreterRuntime.NullableAssigner.Assign(ref fifthOffset, InterpreterRuntime.NumericConstants.GetDouble(157568) * unitScale);
            double? fifthFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref fifthFeed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, fifthOffset, null, null, fifthScaled, null, null, null, null, null, fifthFeed, null, null, null);

            // Retract.
            double? retract = new double?(numberHeight);
            double? retractFeed = null;
            InterpreterRuntime.NullableAssigner.Assign(ref retractFeed, feedRate);
            // The retract fills slot one with numberHeight, not numberHeight2, and returns to
            // feedRate as its feed; every other coordinate slot stays null.
            InterpreterRuntime.LinearMoveWriter.Write(this, retract, null, null, null, null, null, null, null, null, null, null, retractFeed, null, null, null);
        }
    }
}
