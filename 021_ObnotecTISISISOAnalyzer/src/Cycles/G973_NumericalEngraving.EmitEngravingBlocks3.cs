/*
 * Emits the blocks for one engraved shape made of two strokes. Each stroke is a positioning move,
 * a plunge, one or two linear cuts, and a closing move that carries InitialValue. Every point
 * comes from a constant read with NumericConstants.ReadDouble and multiplied by unitScale, and the
 * first coordinate is also multiplied by numberHeight. The three nullable locals are reused as
 * scratch slots, and each write is passed only values assigned just before it.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        private void EmitEngravingBlocks3()
        {
            double? valueA = null;
            double? valueB = null;
            double? valueC = null;

            // The first coordinate grows with numberHeight, but the second is scaled only by
            // unitScale. For example, a constant of 0.5 with unitScale 1 and numberHeight 10 gives
            // 5.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(246972) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(246980) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null, null, null, null);

            // The plunge value is the negated engravingDepth times numberScale, so a depth of 0.2
            // at scale 1 gives -0.2. totalNumberWidth is passed in the later slot of the same
            // call.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, valueB, null, null, null, null, valueA, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(246988) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(246996) * unitScale);
            // NumberHeight is a different identifier from the numberHeight used in the products
            // above, and it fills the trailing slot of each cutting move.
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null, valueC, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(247004) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(247012) * unitScale);
            // valueA and valueC swap roles here: valueC now holds the scaled first coordinate and
            // valueA holds NumberHeight, which matches the argument order below.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, valueC, valueB, null, null, null, null, null, null, null, null, valueA, null, null, null);

            // Passes InitialValue in the first slot with every other slot null, which closes the
            // first stroke.
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // The second stroke repeats the position-then-plunge pattern with its own constants
            // but cuts only one segment before closing.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(247020) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(247028) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref valueB, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, valueB, null, null, null, null, valueA, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(247036) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(247044) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null, valueC, null, null, null);

            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
