/*
 * Writes a fixed sequence of motion commands in two groups, using the members unitScale,
 * numberHeight2, Depth, DepthFactor, BaseHeight, feedForPenetration and numberHeight, which must
 * be set before the call. Each group starts with a MoveCommandWriter call to a point taken from
 * the NumericConstants table. Next comes a LinearMoveWriter call carrying the depth and
 * BaseHeight, then one or two LinearMoveWriter calls at feedForPenetration to more table points.
 * Each group ends with a MoveCommandWriter call carrying numberHeight.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        private void EmitNumericalEngraving()
        {
            // primary, secondary and extra are scratch variables reused for every command, and
            // what each one holds changes between calls, so read each Write call by argument
            // position, not by variable name.
            double? primary = null;
            InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.GetDouble(152752) * unitScale);
            double? secondary = null;
            // Table values are scaled by unitScale, and this second coordinate also by
            // numberHeight2; for example, a table value of 1.5 with unitScale 2 and numberHeight2
            // 3 gives 9.
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, InterpreterRuntime.NumericConstants.GetDouble(152760) * unitScale * numberHeight2);
            double? extra = null;

            InterpreterRuntime.MoveCommandWriter.Write(this, null, secondary, primary, null, null, null, null, null, null, null, null, null, null, null);

            // Negating the product means positive Depth and DepthFactor give a negative value;
            // Depth 2 and DepthFactor 0.5 give -1, which is passed in the seventh position.
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref primary, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, secondary, null, null, null, null, primary, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.GetDouble(152768) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, InterpreterRuntime.NumericConstants.GetDouble(152776) * unitScale * numberHeight2);
            // feedForPenetration goes in the same twelfth position that held BaseHeight in the
            // previous call.
            InterpreterRuntime.NullableAssigner.Assign(ref extra, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, secondary, primary, null, null, null, null, null, null, null, null, extra, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref extra, InterpreterRuntime.NumericConstants.GetDouble(152784) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, InterpreterRuntime.NumericConstants.GetDouble(152792) * unitScale * numberHeight2);
            // The roles swap here: extra carries the scaled coordinate and primary carries the
            // feed, yet both land in the same positions as in the call above.
            InterpreterRuntime.NullableAssigner.Assign(ref primary, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, secondary, extra, null, null, null, null, null, null, null, null, primary, null, null, null);

            InterpreterRuntime.MoveCommandWriter.Write(this, new double?(numberHeight), null, null, null, null, null, null, null, null, null, null, null, null, null);

            // The second group repeats the first with other table entries and has one feed move
            // fewer.
            InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.GetDouble(152800) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, InterpreterRuntime.NumericConstants.GetDouble(152808) * unitScale * numberHeight2);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, secondary, primary, null, null, null, null, null, null, null, null, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref secondary, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref primary, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, secondary, null, null, null, null, primary, null, null, null);

            extra = null;
            InterpreterRuntime.NullableAssigner.Assign(ref primary, InterpreterRuntime.NumericConstants.GetDouble(152816) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref secondary, InterpreterRuntime.NumericConstants.GetDouble(152824) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref extra, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, secondary, primary, null, null, null, null, null, null, null, null, extra, null, null, null);

            InterpreterRuntime.MoveCommandWriter.Write(this, new double?(numberHeight), null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
