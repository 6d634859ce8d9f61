/*
 * Emits two engraving passes as sequences of writer calls on this macro instance. Each pass writes
 * a positioning move to a scaled X/Z point, a move carrying -Depth and BaseHeight, and two moves
 * at feedForPenetration. It ends with a move whose only value is PenetrationFeed. The second pass
 * also inserts an arc between the depth move and the two feed moves. Both passes read the same
 * instance state: DepthFactor, unitScale, numberHeight2, Depth, BaseHeight, the two feeds and
 * engravingType.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

    public partial class G973_PP_NumericalEngraving : Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase
    {
        /// <summary>
        /// Writes a start point, a depth move and two feed moves, then hands over PenetrationFeed
        /// as the final move.
        /// </summary>
        private void EmitFirstPass()
        {
            // X values from the constant table are multiplied by DepthFactor, unitScale and
            // numberHeight2, while Z values use unitScale only, so a table value v gives X =
            // v*DepthFactor*unitScale*numberHeight2.
            double? x1 = InterpreterRuntime.NumericConstants.GetDouble(147668) * DepthFactor * unitScale * numberHeight2;
            double? z1 = InterpreterRuntime.NumericConstants.GetDouble(147676) * unitScale;
            InterpreterRuntime.MoveCommandWriter.Write(this, x1, z1, null, null, null, null, null, null, null, null, null, null, null, null);

            double? primary = null;
            // The depth goes in as -Depth, so a positive Depth property yields a negative
            // coordinate in this slot.
            InterpreterRuntime.NullableAssigner.Assign(ref primary, -Depth);
            double? secondary = null;
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, BaseHeight);
            // Only the ninth and twelfth value slots are filled here, with -Depth and BaseHeight,
            // and the X/Z slots are left null.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, primary, null, null, secondary, null, null, null);

            double? x2 = InterpreterRuntime.NumericConstants.GetDouble(147684) * DepthFactor * unitScale * numberHeight2;
            double? z2 = InterpreterRuntime.NumericConstants.GetDouble(147692) * unitScale;
            // The same local secondary is reused for each call, first holding BaseHeight and then
            // feedForPenetration. It must be reassigned before every write that needs a different
            // value.
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, x2, z2, null, null, null, null, null, null, null, null, null, secondary, null, null, null);

            double? x3 = InterpreterRuntime.NumericConstants.GetDouble(147700) * DepthFactor * unitScale * numberHeight2;
            double? z3 = InterpreterRuntime.NumericConstants.GetDouble(147708) * unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, x3, z3, null, null, null, null, null, null, null, null, null, secondary, null, null, null);

            // The closing move carries only PenetrationFeed in its third slot, with every
            // coordinate slot left null.
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, PenetrationFeed);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, secondary, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Follows the same start, depth and feed-move sequence as EmitFirstPass, with an arc
        /// inserted after the depth move.
        /// </summary>
        private void EmitSecondPass()
        {
            double? x1 = InterpreterRuntime.NumericConstants.GetDouble(147716) * DepthFactor * unitScale * numberHeight2;
            double? z1 = InterpreterRuntime.NumericConstants.GetDouble(147724) * unitScale;
            InterpreterRuntime.MoveCommandWriter.Write(this, x1, z1, null, null, null, null, null, null, null, null, null, null, null, null);

            double? primary = null;
            InterpreterRuntime.NullableAssigner.Assign(ref primary, -Depth);
            double? secondary = null;
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, BaseHeight);
            // tertiary is only assigned inside the arc branches and stays null until then.
            double? tertiary = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, primary, null, null, secondary, null, null, null);

            // engravingType selects the arc writer: a match with the table constant uses
            // CircularMoveWriter, and any other value uses ArcMoveWriter.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(147732))
            {
                double? arcX = InterpreterRuntime.NumericConstants.GetDouble(147736) * DepthFactor * unitScale * numberHeight2;
                double? arcZ = InterpreterRuntime.NumericConstants.GetDouble(147744) * unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref secondary, InterpreterRuntime.NumericConstants.GetDouble(147752) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.GetDouble(147760) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref tertiary, feedForPenetration);
                // The local names are swapped between the two branches, but the slot layout is the
                // same. The feed goes in slot twelve, a value scaled by unitScale*numberHeight2 in
                // slot fourteen, and a value scaled by unitScale in slot fifteen. The final flag
                // is true when its table constant is non-zero.
                InterpreterRuntime.CircularMoveWriter.Write(this, arcX, arcZ, null, null, null, null, null, null, null, null, null, tertiary, null, secondary, primary, null, null, null, InterpreterRuntime.NumericConstants.GetInt(147768) != 0);
            }
            else
            {
                double? arcX = InterpreterRuntime.NumericConstants.GetDouble(147772) * DepthFactor * unitScale * numberHeight2;
                double? arcZ = InterpreterRuntime.NumericConstants.GetDouble(147780) * unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref tertiary, InterpreterRuntime.NumericConstants.GetDouble(147788) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.GetDouble(147796) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref secondary, feedForPenetration);
                // Here secondary carries the feed and tertiary the numberHeight2-scaled value,
                // mirroring the other branch's slots.
                InterpreterRuntime.ArcMoveWriter.Write(this, arcX, arcZ, null, null, null, null, null, null, null, null, null, secondary, null, tertiary, primary, null, null, null, InterpreterRuntime.NumericConstants.GetInt(147804) != 0);
            }

            // primary still holds the arc value, but it is not passed again, so the branch leaves
            // no effect on the following moves.
            double? x2 = InterpreterRuntime.NumericConstants.GetDouble(147808) * DepthFactor * unitScale * numberHeight2;
            double? z2 = InterpreterRuntime.NumericConstants.GetDouble(147816) * unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, x2, z2, null, null, null, null, null, null, null, null, null, secondary, null, null, null);

            double? x3 = InterpreterRuntime.NumericConstants.GetDouble(147824) * DepthFactor * unitScale * numberHeight2;
            double? z3 = InterpreterRuntime.NumericConstants.GetDouble(147832) * unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, x3, z3, null, null, null, null, null, null, null, null, null, secondary, null, null, null);

            // As in EmitFirstPass, the pass ends with PenetrationFeed written through
            // MoveCommandWriter.
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, PenetrationFeed);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, secondary, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
