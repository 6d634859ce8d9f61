/*
 * G973 : Numerical engraving
*/

using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Emits one engraving pass as a fixed series of linear moves: an approach at feedRate, a
        /// plunge to the depth, four strokes at feedForPenetration, and a retract at feedRate. Each
        /// stroke takes two coordinates from numeric constants scaled by unitScale. One of them is
        /// also multiplied by numberHeight2 and passed through ScaleToWidth. Four nullable locals
        /// are reassigned before every Write, so each move picks up the values set just above it.
        /// ScaleToWidth rescales a coordinate by ExtraDistance only when its magnitude passes a
        /// threshold constant.
        /// </summary>
        private void BuildEngravingMoves()
        {
            // These locals are declared once and reused by every move, each Write reading whatever
            // they hold at that moment.
            double? scaledPosition = null;
            double? position = null;
            double? depth = null;
            double? feed = null;

            // Approach at feed rate
            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158628) * unitScale * numberHeight2));
            InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(158636) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // Only the third and sixth coordinate slots and the feed slot carry values; every
            // other argument is passed as null.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, feed, null, null, null);

            // Go to depth
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
            // Only the seventh slot carries a value, -Depth * DepthFactor; for example, Depth 0.2
            // and DepthFactor 1 give -0.2.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depth, null, null, null, null, feed, null, null, null);

            // Engraving strokes at penetration feed
            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158644) * unitScale * numberHeight2));
            InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(158652) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, feed, null, null, null);

            // Each stroke repeats the same three assignments with the next pair of constants, so
            // the strokes run in the order written.
            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158660) * unitScale * numberHeight2));
            InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(158668) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158676) * unitScale * numberHeight2));
            InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(158684) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, feed, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref scaledPosition, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158692) * unitScale * numberHeight2));
            InterpreterRuntime.NullableAssigner.Assign(ref position, InterpreterRuntime.NumericConstants.ReadDouble(158700) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, position, null, null, scaledPosition, null, null, null, null, null, feed, null, null, null);

            // Retract at feed rate
            InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
            // The retract sends numberHeight in the first slot and the feed; the coordinate and
            // depth locals are not passed again.
            InterpreterRuntime.LinearMoveWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
        }

        /// <summary>
        /// Returns the position as given unless ExtraDistance is large enough in magnitude to
        /// rescale by.
        /// </summary>
        private double ScaleToWidth(double position)
        {
            double v = position;
            // The division by ExtraDistance runs only when its absolute value exceeds this
            // constant; values at or below it leave v unchanged.
            if (InterpreterRuntime.MathOps.Abs(ExtraDistance) > InterpreterRuntime.NumericConstants.ReadDouble(158708))
            {
                // Multiplies by one constant, then divides by another and by ExtraDistance; for
                // position 10 and ExtraDistance 5, the result is 2 times the ratio of the two
                // constants.
                v = v * InterpreterRuntime.NumericConstants.ReadDouble(158716) / InterpreterRuntime.NumericConstants.ReadDouble(158724) / ExtraDistance;
            }
            return v;
        }
    }
}
