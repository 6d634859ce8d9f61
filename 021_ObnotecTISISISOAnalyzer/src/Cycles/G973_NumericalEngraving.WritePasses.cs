/*
 * Emits the tool moves for two engraving passes through the interpreter's move writers. Each pass
 * follows the same order: a positioning move to the stroke start, a linear plunge to the negated
 * engravingDepth, the strokes, and a closing move that sets only its third argument. X values are
 * table constants scaled by numberScale, unitScale and numberHeight, while Y values use unitScale
 * alone. Both passes read the same instance fields and properties and use whatever values those
 * hold when called. The second pass adds a curved stroke whose writer is chosen by engravingType.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Properties;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Class to manage G973 function: 'Numerical engraving'.
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Private methods
        /// <summary>
        /// Writes the moves of the first engraving pass.
        /// </summary>
        private void WriteFirstPass()
        {
            //Positioning at the start of the stroke
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239640) * numberScale * unitScale * numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239648) * unitScale,
                null, null, null, null, null, null, null, null, null,
                null, null, null);

            //Penetration
            double? depth = -engravingDepth;
            // The plunge sets only depth and this value and leaves every other argument null, so
            // it follows straight on from the positioning move.
            double? value = totalNumberWidth;
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                depth, null, null, value,
                null, null, null);

            //Strokes
            value = NumberHeight;
            // Stroke end points use X = table constant × numberScale × unitScale × numberHeight
            // and Y = table constant × unitScale. For example, a constant of 0.5 with numberScale
            // 2, unitScale 1 and numberHeight 10 gives X = 10.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239656) * numberScale * unitScale * numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239664) * unitScale,
                null, null, null, null, null, null, null, null, null,
                value,
                null, null, null);
            // Written after the first stroke, with NumberHeight again passed in the same argument
            // position.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239672) * numberScale * unitScale * numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239680) * unitScale,
                null, null, null, null, null, null, null, null, null,
                value,
                null, null, null);

            //Retract
            value = FeedForPenetration;
            // The closing move fills only its third argument, with FeedForPenetration, and leaves
            // the end-point arguments null.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null, value,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }

        /// <summary>
        /// Writes the moves of the second engraving pass.
        /// </summary>
        private void WriteSecondPass()
        {
            //Positioning at the start of the stroke
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239688) * numberScale * unitScale * numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239696) * unitScale,
                null, null, null, null, null, null, null, null, null,
                null, null, null);

            //Penetration
            double? depth = -engravingDepth;
            // Same plunge as in WriteFirstPass: the depth is negated, so a positive engravingDepth
            // yields a negative value.
            double? value = totalNumberWidth;
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                depth, null, null, value,
                null, null, null);

            //Curved stroke
            double? height = NumberHeight;
            // When engravingType equals the table integer, CircularMoveWriter writes the curve;
            // otherwise ArcMoveWriter does. Both receive the end point, height, I/J offsets and a
            // flag in the same argument positions.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(239704))
            {
                // offsetI uses the end-point X scaling without numberScale. Changing numberScale
                // therefore moves the curve's end point but not offsetI.
                double? offsetI = InterpreterRuntime.NumericConstants.GetDouble(239724) * unitScale * numberHeight;
                double? offsetJ = InterpreterRuntime.NumericConstants.GetDouble(239732) * unitScale;
                // The last argument is true only when its table integer is nonzero.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(239708) * numberScale * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(239716) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    height, null, offsetI, offsetJ, null,
                    null, null,
                    InterpreterRuntime.NumericConstants.GetInt(239740) != 0);
            }
            else
            {
                // Same scaling as the other branch, read from a different set of table entries.
                double? offsetI = InterpreterRuntime.NumericConstants.GetDouble(239760) * unitScale * numberHeight;
                double? offsetJ = InterpreterRuntime.NumericConstants.GetDouble(239768) * unitScale;
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(239744) * numberScale * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.GetDouble(239752) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    height, null, offsetI, offsetJ, null,
                    null, null,
                    InterpreterRuntime.NumericConstants.GetInt(239776) != 0);
            }

            //Strokes
            value = NumberHeight;
            // Straight strokes continue from the curve's end, scaled the same way as in the first
            // pass.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239780) * numberScale * unitScale * numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239788) * unitScale,
                null, null, null, null, null, null, null, null, null,
                value,
                null, null, null);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(239796) * numberScale * unitScale * numberHeight,
                InterpreterRuntime.NumericConstants.GetDouble(239804) * unitScale,
                null, null, null, null, null, null, null, null, null,
                value,
                null, null, null);

            //Retract
            value = FeedForPenetration;
            // Same closing move as in WriteFirstPass, so both passes end the same way.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null, value,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }
        #endregion
    }
}
