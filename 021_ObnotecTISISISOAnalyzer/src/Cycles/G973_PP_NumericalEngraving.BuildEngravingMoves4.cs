/*
 * Emits a fixed sequence of tool moves for one engraving figure, with every coordinate read from
 * the shared numeric constants table. It starts with a positioning move, then a linear move to
 * depth at the base height. After that it alternates curved and straight segments: curve, line,
 * curve, line. Each curve goes to CircularMoveWriter or ArcMoveWriter depending on engravingType.
 * It ends with a move command that carries only numberHeight, and the unitScale, numberHeight2,
 * Depth, DepthFactor, BaseHeight and feedForPenetration values come from elsewhere in the class.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        #region Methods

        private void BuildEngravingMoves4()
        {
            // Every table coordinate is multiplied by unitScale, and only the value placed in
            // second is also multiplied by numberHeight2, so only that axis stretches with it; for
            // example a table value of 2 with unitScale 1 and numberHeight2 3 gives 6.
            double? first = InterpreterRuntime.NumericConstants.GetDouble(151964) * unitScale;
            double? second = InterpreterRuntime.NumericConstants.GetDouble(151972) * unitScale * numberHeight2;
            // second is passed in the argument slot ahead of first, and every writer call below
            // keeps that same order, so swapping them would exchange the two axes.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, null, null, null);

            // first and second are reused here for depth and base height; with Depth 0.5 and
            // DepthFactor 2, second becomes -1, so a positive Depth always yields a negative
            // value.
            second = -Depth * DepthFactor;
            first = BaseHeight;
            // This call places the depth value and the base height in different argument slots
            // from the coordinate pairs of the other calls.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            double? third, fourth, feed;
            // The comparison only chooses which writer emits the segment; both branches fill the
            // same slots, passing fourth and third as an extra scaled pair and a flag that is true
            // when its table value is non-zero.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(151980))
            {
                first = InterpreterRuntime.NumericConstants.GetDouble(151984) * unitScale;
                second = InterpreterRuntime.NumericConstants.GetDouble(151992) * unitScale * numberHeight2;
                third = InterpreterRuntime.NumericConstants.GetDouble(152000) * unitScale;
                fourth = InterpreterRuntime.NumericConstants.GetDouble(152008) * unitScale * numberHeight2;
                feed = feedForPenetration;
                InterpreterRuntime.CircularMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, feed, null, null, fourth, third, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(152016) != 0);
            }
            else
            {
                first = InterpreterRuntime.NumericConstants.GetDouble(152020) * unitScale;
                second = InterpreterRuntime.NumericConstants.GetDouble(152028) * unitScale * numberHeight2;
                third = InterpreterRuntime.NumericConstants.GetDouble(152036) * unitScale;
                fourth = InterpreterRuntime.NumericConstants.GetDouble(152044) * unitScale * numberHeight2;
                feed = feedForPenetration;
                InterpreterRuntime.ArcMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, feed, null, null, fourth, third, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(152052) != 0);
            }

            // This straight segment uses the same feedForPenetration as the curves on either side
            // of it.
            first = InterpreterRuntime.NumericConstants.GetDouble(152056) * unitScale;
            second = InterpreterRuntime.NumericConstants.GetDouble(152064) * unitScale * numberHeight2;
            feed = feedForPenetration;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, feed, null, null, null);

            // The writer is chosen again here against a separate table constant, so this curve can
            // use a different writer from the first curve.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(152072))
            {
                first = InterpreterRuntime.NumericConstants.GetDouble(152076) * unitScale;
                second = InterpreterRuntime.NumericConstants.GetDouble(152084) * unitScale * numberHeight2;
                third = InterpreterRuntime.NumericConstants.GetDouble(152092) * unitScale;
                fourth = InterpreterRuntime.NumericConstants.GetDouble(152100) * unitScale * numberHeight2;
                feed = feedForPenetration;
                InterpreterRuntime.CircularMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, feed, null, null, fourth, third, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(152108) != 0);
            }
            else
            {
                first = InterpreterRuntime.NumericConstants.GetDouble(152112) * unitScale;
                second = InterpreterRuntime.NumericConstants.GetDouble(152120) * unitScale * numberHeight2;
                third = InterpreterRuntime.NumericConstants.GetDouble(152128) * unitScale;
                fourth = InterpreterRuntime.NumericConstants.GetDouble(152136) * unitScale * numberHeight2;
                feed = feedForPenetration;
                InterpreterRuntime.ArcMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, feed, null, null, fourth, third, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(152144) != 0);
            }

            first = InterpreterRuntime.NumericConstants.GetDouble(152148) * unitScale;
            second = InterpreterRuntime.NumericConstants.GetDouble(152156) * unitScale * numberHeight2;
            feed = feedForPenetration;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, feed, null, null, null);

            // The closing move carries numberHeight in the first value slot and leaves every other
            // slot null.
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
        #endregion
    }
}
