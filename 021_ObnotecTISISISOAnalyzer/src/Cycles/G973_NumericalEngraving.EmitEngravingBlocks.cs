/*
 * Emits a fixed sequence of motion blocks for the engraving cycle, in the order the writer calls
 * appear. Each point comes from a pair of numeric constants: the first is scaled by unitScale and
 * numberHeight, the second by unitScale only. The calls form two groups. Each group has a
 * positioning move, a linear move carrying depth and width, further linear moves, and a final move
 * to InitialValue.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        private void EmitEngravingBlocks()
        {
            // Constants are read in pairs whose keys rise by eight each time, and the later pairs
            // follow the same scaling pattern.
            double? firstValue = InterpreterRuntime.NumericConstants.ReadDouble(247576) * unitScale * numberHeight;
            double? secondValue = InterpreterRuntime.NumericConstants.ReadDouble(247584) * unitScale;
            InterpreterRuntime.MoveCommandWriter.Write(this, null, firstValue, secondValue, null, null, null, null, null, null, null, null, null, null, null);

            // depthValue and widthValue are computed once and reused by the second group. For
            // example, engravingDepth 0.5 and numberScale 2 give -1 both times.
            double? depthValue = -engravingDepth * numberScale;
            double? widthValue = totalNumberWidth;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depthValue, null, null, null, null, widthValue, null, null, null);

            firstValue = InterpreterRuntime.NumericConstants.ReadDouble(247592) * unitScale * numberHeight;
            secondValue = InterpreterRuntime.NumericConstants.ReadDouble(247600) * unitScale;
            // heightValue comes from the NumberHeight property, not the numberHeight field used in
            // the scaling. It is passed to every linear move that also carries a point.
            double? heightValue = NumberHeight;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, firstValue, secondValue, null, null, null, null, null, null, null, null, heightValue, null, null, null);

            firstValue = InterpreterRuntime.NumericConstants.ReadDouble(247608) * unitScale * numberHeight;
            secondValue = InterpreterRuntime.NumericConstants.ReadDouble(247616) * unitScale;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, firstValue, secondValue, null, null, null, null, null, null, null, null, heightValue, null, null, null);

            // startValue is captured once, so both groups end with the same value.
            double? startValue = InitialValue;
            InterpreterRuntime.MoveCommandWriter.Write(this, startValue, null, null, null, null, null, null, null, null, null, null, null, null, null);

            firstValue = InterpreterRuntime.NumericConstants.ReadDouble(247624) * unitScale * numberHeight;
            secondValue = InterpreterRuntime.NumericConstants.ReadDouble(247632) * unitScale;
            InterpreterRuntime.MoveCommandWriter.Write(this, null, firstValue, secondValue, null, null, null, null, null, null, null, null, null, null, null);

            // This repeats the first group's linear move with the same depthValue and widthValue.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, depthValue, null, null, null, null, widthValue, null, null, null);

            firstValue = InterpreterRuntime.NumericConstants.ReadDouble(247640) * unitScale * numberHeight;
            secondValue = InterpreterRuntime.NumericConstants.ReadDouble(247648) * unitScale;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, firstValue, secondValue, null, null, null, null, null, null, null, null, heightValue, null, null, null);

            // This closes the second group with the same startValue move, and it is the last block
            // the method writes.
            InterpreterRuntime.MoveCommandWriter.Write(this, startValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
