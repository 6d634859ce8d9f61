/*
 * Writes one fixed engraving figure as an ordered run of motion commands: a move to a start point,
 * a linear move to a negative Z, three curved segments joined by two straight ones, and a closing
 * move. Every coordinate comes from a numbered entry in the runtime's numeric constants, scaled by
 * the instance's unit and height fields. At each curved segment the shared engravingType field
 * picks the arc writer or the circular writer. Every field read here must be set before the method
 * runs.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
        #region Methods
        /// <summary>
        /// Takes no arguments and returns nothing. Its whole effect is the order of writes, so
        /// moving any block changes the emitted path.
        /// </summary>
        void EmitEngravingPath()
        {
            // X is scaled by both unitScale and numberHeight2, while Y is scaled by unitScale
            // alone, and every point below follows the same pattern. For example, a stored X entry
            // of 2.0 with unitScale 1 and numberHeight2 0.5 gives x = 1.0, and numberHeight2
            // leaves Y unchanged.
            double? x = InterpreterRuntime.NumericConstants.GetDouble(156104) * unitScale * numberHeight2;
            double? y = InterpreterRuntime.NumericConstants.GetDouble(156112) * unitScale;
            InterpreterRuntime.MoveCommandWriter.Write(
                this,
                null, x, y, null, null, null, null, null, null, null, null,
                null, null, null);

            // Depth is negated, so with Depth 0.3 and DepthFactor 1, z = -0.3. Only the Z slot and
            // the feed slot of this write are filled.
            double? z = -Depth * DepthFactor;
            // The feed for this move comes from BaseHeight, unlike every later linear, arc and
            // circular move, which all use feedForPenetration.
            double? feed = BaseHeight;
            InterpreterRuntime.LinearMoveWriter.Write(
                this,
                null, null, null, null, null, null, z, null, null, null, null,
                feed, null, null, null);

            double? i;
            double? j;
            // Each of the three curved segments compares engravingType with its own constant
            // entry, so the chosen writer can differ from segment to segment.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(156120))
            {
                // The centre offsets take the same scaling as the positions: i follows the X
                // scaling and j follows the Y scaling.
                x = InterpreterRuntime.NumericConstants.GetDouble(156124) * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.GetDouble(156132) * unitScale;
                i = InterpreterRuntime.NumericConstants.GetDouble(156140) * unitScale * numberHeight2;
                j = InterpreterRuntime.NumericConstants.GetDouble(156148) * unitScale;
                feed = feedForPenetration;
                // The final flag is true only when its constant entry is nonzero, and each curved
                // write reads its own entry.
                InterpreterRuntime.ArcMoveWriter.Write(
                    this,
                    null, x, y, null, null, null, null, null, null, null, null,
                    feed, null, null, i, j,
                    null, null,
                    InterpreterRuntime.NumericConstants.GetInt(156156) != 0);
            }
            else
            {
                x = InterpreterRuntime.NumericConstants.GetDouble(156160) * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.GetDouble(156168) * unitScale;
                i = InterpreterRuntime.NumericConstants.GetDouble(156176) * unitScale * numberHeight2;
                j = InterpreterRuntime.NumericConstants.GetDouble(156184) * unitScale;
                feed = feedForPenetration;
                // Uses the same argument layout as the arc branch; only the writer and the block
                // of constant entries differ.
                InterpreterRuntime.CircularMoveWriter.Write(
                    this,
                    null, x, y, null, null, null, null, null, null, null, null,
                    feed, null, null, i, j,
                    null, null,
                    InterpreterRuntime.NumericConstants.GetInt(156192) != 0);
            }

            // This straight segment joins the first curve to the second.
            x = InterpreterRuntime.NumericConstants.GetDouble(156196) * unitScale * numberHeight2;
            y = InterpreterRuntime.NumericConstants.GetDouble(156204) * unitScale;
            feed = feedForPenetration;
            InterpreterRuntime.LinearMoveWriter.Write(
                this,
                null, x, y, null, null, null, null, null, null, null, null,
                feed, null, null, null);

            // The second curved segment is chosen like the first, but against its own constant
            // entry.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(156212))
            {
                x = InterpreterRuntime.NumericConstants.GetDouble(156216) * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.GetDouble(156224) * unitScale;
                i = InterpreterRuntime.NumericConstants.GetDouble(156232) * unitScale * numberHeight2;
                j = InterpreterRuntime.NumericConstants.GetDouble(156240) * unitScale;
                feed = feedForPenetration;
                InterpreterRuntime.ArcMoveWriter.Write(
                    this,
                    null, x, y, null, null, null, null, null, null, null, null,
                    feed, null, null, i, j,
                    null, null,
                    InterpreterRuntime.NumericConstants.GetInt(156248) != 0);
            }
            else
            {
                x = InterpreterRuntime.NumericConstants.GetDouble(156252) * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.GetDouble(156260) * unitScale;
                i = InterpreterRuntime.NumericConstants.GetDouble(156268) * unitScale * numberHeight2;
                j = InterpreterRuntime.NumericConstants.GetDouble(156276) * unitScale;
                feed = feedForPenetration;
                InterpreterRuntime.CircularMoveWriter.Write(
                    this,
                    null, x, y, null, null, null, null, null, null, null, null,
                    feed, null, null, i, j,
                    null, null,
                    InterpreterRuntime.NumericConstants.GetInt(156284) != 0);
            }

            // This straight segment joins the second curve to the third. No straight move follows
            // the third curve.
            x = InterpreterRuntime.NumericConstants.GetDouble(156288) * unitScale * numberHeight2;
            y = InterpreterRuntime.NumericConstants.GetDouble(156296) * unitScale;
            feed = feedForPenetration;
            InterpreterRuntime.LinearMoveWriter.Write(
                this,
                null, x, y, null, null, null, null, null, null, null, null,
                feed, null, null, null);

            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(156304))
            {
                x = InterpreterRuntime.NumericConstants.GetDouble(156308) * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.GetDouble(156316) * unitScale;
                i = InterpreterRuntime.NumericConstants.GetDouble(156324) * unitScale * numberHeight2;
                j = InterpreterRuntime.NumericConstants.GetDouble(156332) * unitScale;
                feed = feedForPenetration;
                InterpreterRuntime.ArcMoveWriter.Write(
                    this,
                    null, x, y, null, null, null, null, null, null, null, null,
                    feed, null, null, i, j,
                    null, null,
                    InterpreterRuntime.NumericConstants.GetInt(156340) != 0);
            }
            else
            {
                x = InterpreterRuntime.NumericConstants.GetDouble(156344) * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.GetDouble(156352) * unitScale;
                i = InterpreterRuntime.NumericConstants.GetDouble(156360) * unitScale * numberHeight2;
                j = InterpreterRuntime.NumericConstants.GetDouble(156368) * unitScale;
                feed = feedForPenetration;
                InterpreterRuntime.CircularMoveWriter.Write(
                    this,
                    null, x, y, null, null, null, null, null, null, null, null,
                    feed, null, null, i, j,
                    null, null,
                    InterpreterRuntime.NumericConstants.GetInt(156376) != 0);
            }

            // numberHeight goes in the first slot of the positioning writer, whereas the opening
            // write filled the X and Y slots.
            double? retract = numberHeight;
            InterpreterRuntime.MoveCommandWriter.Write(
                this,
                retract, null, null, null, null, null, null, null, null, null, null,
                null, null, null);
        }

        #endregion Methods
    }
}
