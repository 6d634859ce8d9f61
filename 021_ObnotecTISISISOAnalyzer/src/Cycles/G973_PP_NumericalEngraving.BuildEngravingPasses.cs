/*
 * Emits two fixed sequences of move-writer calls on this instance, one per pass. Each pass reads
 * stored constants and scales them by unitScale, and also by numberHeight2 for the value sent in
 * the writer's second argument. The writers are called in a fixed order. A MoveCommandWriter call
 * takes the two scaled values, and a LinearMoveWriter call takes -Depth * DepthFactor and
 * BaseHeight. Further calls use feedForPenetration, and a closing MoveCommandWriter call takes
 * only numberHeight. Pass two differs only in its middle step, where engravingType picks
 * CircularMoveWriter or ArcMoveWriter.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Opens with two scaled values, steps to depth, makes two LinearMoveWriter calls at
        /// feedForPenetration, then ends with numberHeight alone.
        /// </summary>
        private void BuildEngravingPassOne()
        {
            double? first = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(152164) * unitScale);
            double? second = null;
            // Only this value gets the numberHeight2 factor, e.g. constant 2, unitScale 1 and
            // numberHeight2 3 give 6.
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152172) * unitScale * numberHeight2);
            // Stays null, and is not passed to any writer, until it is assigned the feed value
            // before the third writer call.
            double? third = null;

            InterpreterRuntime.MoveCommandWriter.Write(this, null, second, first, null, null,
                null, null, null, null, null, null,
                null, null, null);

            // The locals are reused, so second now holds the negated depth product, e.g. Depth 0.5
            // and DepthFactor 2 give -1.
            InterpreterRuntime.NullableAssigner.Assign(ref second, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref first, BaseHeight);

            // BaseHeight goes in the twelfth argument, the same slot that later calls fill with
            // feedForPenetration.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null,
                null, null, second, null, null, null, null,
                first, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(152180) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152188) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref third, feedForPenetration);

            InterpreterRuntime.LinearMoveWriter.Write(this, null, second, first, null, null,
                null, null, null, null, null, null,
                third, null, null, null);

            // Roles swap here: third carries the scaled constant and first carries the feed. The
            // call below places them so the slot layout matches the previous call.
            InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152196) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152204) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref first, feedForPenetration);

            InterpreterRuntime.LinearMoveWriter.Write(this, null, second, third, null, null,
                null, null, null, null, null, null,
                first, null, null, null);

            // numberHeight is passed unscaled, in the first argument, with every other argument
            // null.
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null,
                null, null, null, null, null, null,
                null, null, null, null, null);
        }

        /// <summary>
        /// Shares its opening and closing with pass one, but inserts one curved move, chosen by
        /// engravingType, before the two linear moves.
        /// </summary>
        private void BuildEngravingPassTwo()
        {
            double? first = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(152212) * unitScale);
            double? second = null;
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152220) * unitScale * numberHeight2);
            double? third = null;

            InterpreterRuntime.MoveCommandWriter.Write(this, null, second, first, null, null,
                null, null, null, null, null, null,
                null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref second, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref first, BaseHeight);

            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null,
                null, null, second, null, null, null, null,
                first, null, null, null);

            // Needed only for the curved call, which takes two more coordinates in its fifteenth
            // and sixteenth arguments.
            double? fourth = null, fifth = null;
            // An exact int comparison. Any other engravingType value, including an unexpected one,
            // falls to the ArcMoveWriter branch.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(152228))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(152232) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152240) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152248) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(152256) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, feedForPenetration);

                // The last argument is true only when the stored int is nonzero.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, second, first, null, null,
                    null, null, null, null, null, null,
                    fifth, null, null, fourth, third, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(152264) != 0);
            }
            else
            {
                // The variable names differ from the other branch, but the slots line up: the
                // numberHeight2-scaled values go to arguments two and fifteen, unitScale-only
                // values to three and sixteen, and the feed to twelve.
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, InterpreterRuntime.NumericConstants.GetDouble(152268) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(152276) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152284) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152292) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref first, feedForPenetration);

                InterpreterRuntime.ArcMoveWriter.Write(this, null, fourth, fifth, null, null,
                    null, null, null, null, null, null,
                    first, null, null, second, third, null, null,
                    InterpreterRuntime.NumericConstants.GetInt(152300) != 0);
            }

            // Both branches rejoin here with the same two-step linear pattern as pass one, each at
            // feedForPenetration.
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(152304) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152312) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref third, feedForPenetration);

            InterpreterRuntime.LinearMoveWriter.Write(this, null, second, first, null, null,
                null, null, null, null, null, null,
                third, null, null, null);

            // As in pass one, first and third swap roles so the feed stays in the twelfth
            // argument.
            InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(152320) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(152328) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref first, feedForPenetration);

            InterpreterRuntime.LinearMoveWriter.Write(this, null, second, third, null, null,
                null, null, null, null, null, null,
                first, null, null, null);

            // Closes the pass the same way as pass one, sending only numberHeight.
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null,
                null, null, null, null, null, null,
                null, null, null, null, null);
        }
    }
}
