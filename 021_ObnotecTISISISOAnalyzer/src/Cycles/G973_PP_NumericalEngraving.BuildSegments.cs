/*
 * Emits the tool-path moves for two segment groups of the engraving cycle by calling the
 * InterpreterRuntime move writers in sequence on this instance. Each group positions with a move
 * command, writes a linear move carrying -Depth and BaseHeight, then feed moves at
 * feedForPenetration, and closes with a move command that passes PenetrationFeed. Coordinates come
 * from the NumericConstants table: the first argument is scaled by DepthFactor, unitScale and
 * numberHeight2, the sixth by unitScale alone. Both methods only read the fields they share with
 * the rest of the partial class.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Clase de la función 
    /// </summary>
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        #region Private Methods. Cycles...

        /// <summary>
        /// Writes a straight group: a positioning command, the depth move, two linear feed moves,
        /// then the feed command. There is no branch, so every engraving type gets the same
        /// sequence here.
        /// </summary>
        private void BuildPrimarySegments()
        {
            // Start point of the group. With a table value of 0.5, DepthFactor 1, unitScale 1 and
            // numberHeight2 10, the first argument is 0.5 × 1 × 1 × 10 = 5. The sixth argument is
            // rescaled only by unitScale.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(149916) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.GetDouble(149924) * unitScale,
                null, null, null, null, null,
                null, null, null);

            // Only the ninth and twelfth arguments are set, so this move carries -Depth and
            // BaseHeight and leaves every other argument null. Depth is negated here, so a
            // positive Depth field is passed as a negative value.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                -Depth,
                null, null,
                BaseHeight,
                null, null, null);

            // Both feed moves pass feedForPenetration. PenetrationFeed is passed only by the
            // closing command.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(149932) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.GetDouble(149940) * unitScale,
                null, null, null, null, null,
                feedForPenetration,
                null, null, null);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(149948) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.GetDouble(149956) * unitScale,
                null, null, null, null, null,
                feedForPenetration,
                null, null, null);

            // Only the third argument is set, so this command passes PenetrationFeed and nothing
            // else after the group's moves.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null,
                PenetrationFeed,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }

        /// <summary>
        /// Follows the same pattern as BuildPrimarySegments, with a curved move inserted between
        /// the depth move and the two linear feed moves.
        /// </summary>
        private void BuildSecondarySegments()
        {
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(149964) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.GetDouble(149972) * unitScale,
                null, null, null, null, null,
                null, null, null);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                -Depth,
                null, null,
                BaseHeight,
                null, null, null);

            // engravingType selects the curve writer. A value equal to the table integer uses
            // CircularMoveWriter, and any other value uses ArcMoveWriter. Both calls have the same
            // argument layout but read different table entries.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(149980))
            {
                // The fourteenth and fifteenth arguments use the same scaling as the end point,
                // and only the first of them includes numberHeight2. The last argument is true
                // when its table integer is nonzero.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(149984) * DepthFactor * unitScale * numberHeight2,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.GetDouble(149992) * unitScale,
                    null, null, null, null, null,
                    feedForPenetration,
                    null,
                    InterpreterRuntime.NumericConstants.GetDouble(150000) * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(150008) * unitScale,
                    null,
                    null, null,
                    InterpreterRuntime.NumericConstants.GetInt(150016) != 0);
            }
            else
            {
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.GetDouble(150020) * DepthFactor * unitScale * numberHeight2,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.GetDouble(150028) * unitScale,
                    null, null, null, null, null,
                    feedForPenetration,
                    null,
                    InterpreterRuntime.NumericConstants.GetDouble(150036) * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.GetDouble(150044) * unitScale,
                    null,
                    null, null,
                    InterpreterRuntime.NumericConstants.GetInt(150052) != 0);
            }

            // Both branches rejoin here, so these two feed moves are written whichever curve
            // writer ran.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(150056) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.GetDouble(150064) * unitScale,
                null, null, null, null, null,
                feedForPenetration,
                null, null, null);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.GetDouble(150072) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.GetDouble(150080) * unitScale,
                null, null, null, null, null,
                feedForPenetration,
                null, null, null);

            // Closes the secondary group the same way the primary group is closed.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null,
                PenetrationFeed,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }
        #endregion
    }
}
