/*
 * Emits the tool path for one engraved character as a fixed series of moves: a positioning move, a
 * plunge, then three straight segments that are each followed by an arc, and a final positioning
 * move. Every coordinate is read from the runtime's numeric constant table at a fixed key and then
 * scaled. The shape itself therefore lives in that table, and this code only scales the values and
 * puts the moves in order. The writer calls are made in the order the moves are meant to run.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

using Obnotec.TISIS.ISOAnalyzer.Macros;

using System.Windows;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving: MacroFunctionBase
    {
        /// <summary>
        /// Reads unitScale, numberHeight2, numberHeight, engravingType, Depth, DepthFactor,
        /// BaseHeight and feedForPenetration from the instance without changing any of them, so
        /// these must be set before the call.
        /// </summary>
        private void BuildEngravingPath2()
        {
            // The four locals are reused for every move, so each move reads fresh values before
            // its writer call. The two centre values are set and used only in the arc branches.
            double? endWidth;
            double? endHeight;
            double? centerWidth;
            double? centerHeight;

            // Approach the start point of the digit
            endWidth = InterpreterRuntime.NumericConstants.ReadDouble(153080) * unitScale;
            // Heights get the extra factor numberHeight2 and widths do not, so that factor
            // stretches the character vertically only. For example, a table value of 0.5 with
            // unitScale 2 and numberHeight2 3 gives endHeight 3, while a width value of 0.5 gives
            // endWidth 1.
            endHeight = InterpreterRuntime.NumericConstants.ReadDouble(153088) * unitScale * numberHeight2;
            // Height is passed in the argument slot before width; every later coordinate call in
            // this method uses the same order.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, endHeight, endWidth, null, null, null, null, null, null, null, null, null, null, null);

            // Plunge to the engraving depth
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, -Depth * DepthFactor, null, null, null, null, BaseHeight, null, null, null);

            // First segment
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(153096))
            {
                // A match between engravingType and the table integer selects CircularMoveWriter,
                // and any other value selects ArcMoveWriter. Each branch reads its own keys, so
                // the two variants can trace different shapes.
                endWidth = InterpreterRuntime.NumericConstants.ReadDouble(153100) * unitScale;
                endHeight = InterpreterRuntime.NumericConstants.ReadDouble(153108) * unitScale * numberHeight2;
                centerWidth = InterpreterRuntime.NumericConstants.ReadDouble(153116) * unitScale;
                centerHeight = InterpreterRuntime.NumericConstants.ReadDouble(153124) * unitScale * numberHeight2;
                // The final argument is true when the table integer at its key is nonzero. The
                // centre height is scaled by numberHeight2 like the end height, so the centre
                // stays consistent with the stretched endpoints.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, endHeight, endWidth, null, null, null, null, null, null, null, null, feedForPenetration, null, null, centerHeight, centerWidth, null, null, InterpreterRuntime.NumericConstants.ReadInt32(153132) != 0);
            }
            else
            {
                endWidth = InterpreterRuntime.NumericConstants.ReadDouble(153136) * unitScale;
                endHeight = InterpreterRuntime.NumericConstants.ReadDouble(153144) * unitScale * numberHeight2;
                centerWidth = InterpreterRuntime.NumericConstants.ReadDouble(153152) * unitScale;
                centerHeight = InterpreterRuntime.NumericConstants.ReadDouble(153160) * unitScale * numberHeight2;
                InterpreterRuntime.ArcMoveWriter.Write(this, null, endHeight, endWidth, null, null, null, null, null, null, null, null, feedForPenetration, null, null, centerHeight, centerWidth, null, null, InterpreterRuntime.NumericConstants.ReadInt32(153168) != 0);
            }

            // Second segment
            endWidth = InterpreterRuntime.NumericConstants.ReadDouble(153172) * unitScale;
            // This straight segment starts from wherever the preceding arc left the tool.
            endHeight = InterpreterRuntime.NumericConstants.ReadDouble(153180) * unitScale * numberHeight2;
            // The linear moves pass the same feedForPenetration value as the arcs, so the whole
            // outline is cut at one feed.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, endHeight, endWidth, null, null, null, null, null, null, null, null, feedForPenetration, null, null, null);

            // The type test is repeated against its own key for each arc, so the choice between
            // the two writers is made separately for every segment.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(153188))
            {
                endWidth = InterpreterRuntime.NumericConstants.ReadDouble(153192) * unitScale;
                endHeight = InterpreterRuntime.NumericConstants.ReadDouble(153200) * unitScale * numberHeight2;
                centerWidth = InterpreterRuntime.NumericConstants.ReadDouble(153208) * unitScale;
                centerHeight = InterpreterRuntime.NumericConstants.ReadDouble(153216) * unitScale * numberHeight2;
                InterpreterRuntime.CircularMoveWriter.Write(this, null, endHeight, endWidth, null, null, null, null, null, null, null, null, feedForPenetration, null, null, centerHeight, centerWidth, null, null, InterpreterRuntime.NumericConstants.ReadInt32(153224) != 0);
            }
            else
            {
                endWidth = InterpreterRuntime.NumericConstants.ReadDouble(153228) * unitScale;
                endHeight = InterpreterRuntime.NumericConstants.ReadDouble(153236) * unitScale * numberHeight2;
                centerWidth = InterpreterRuntime.NumericConstants.ReadDouble(153244) * unitScale;
                centerHeight = InterpreterRuntime.NumericConstants.ReadDouble(153252) * unitScale * numberHeight2;
                InterpreterRuntime.ArcMoveWriter.Write(this, null, endHeight, endWidth, null, null, null, null, null, null, null, null, feedForPenetration, null, null, centerHeight, centerWidth, null, null, InterpreterRuntime.NumericConstants.ReadInt32(153260) != 0);
            }

            // Third segment
            endWidth = InterpreterRuntime.NumericConstants.ReadDouble(153264) * unitScale;
            // The third segment repeats the pattern of a straight line followed by an arc.
            endHeight = InterpreterRuntime.NumericConstants.ReadDouble(153272) * unitScale * numberHeight2;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, endHeight, endWidth, null, null, null, null, null, null, null, null, feedForPenetration, null, null, null);

            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(153280))
            {
                endWidth = InterpreterRuntime.NumericConstants.ReadDouble(153284) * unitScale;
                endHeight = InterpreterRuntime.NumericConstants.ReadDouble(153292) * unitScale * numberHeight2;
                centerWidth = InterpreterRuntime.NumericConstants.ReadDouble(153300) * unitScale;
                centerHeight = InterpreterRuntime.NumericConstants.ReadDouble(153308) * unitScale * numberHeight2;
                InterpreterRuntime.CircularMoveWriter.Write(this, null, endHeight, endWidth, null, null, null, null, null, null, null, null, feedForPenetration, null, null, centerHeight, centerWidth, null, null, InterpreterRuntime.NumericConstants.ReadInt32(153316) != 0);
            }
            else
            {
                endWidth = InterpreterRuntime.NumericConstants.ReadDouble(153320) * unitScale;
                endHeight = InterpreterRuntime.NumericConstants.ReadDouble(153328) * unitScale * numberHeight2;
                centerWidth = InterpreterRuntime.NumericConstants.ReadDouble(153336) * unitScale;
                centerHeight = InterpreterRuntime.NumericConstants.ReadDouble(153344) * unitScale * numberHeight2;
                // After this arc the outline is finished, and the closing move passes numberHeight
                // in the first coordinate slot with everything else null.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, endHeight, endWidth, null, null, null, null, null, null, null, null, feedForPenetration, null, null, centerHeight, centerWidth, null, null, InterpreterRuntime.NumericConstants.ReadInt32(153352) != 0);
            }

            // Retract to the number height
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
