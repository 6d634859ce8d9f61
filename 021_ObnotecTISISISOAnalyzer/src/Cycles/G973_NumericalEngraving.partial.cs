/*
 * Emits a fixed chain of seven motion blocks through the runtime writers: a positioning command, a
 * linear move, a curved move, a linear move, a second curved move, a linear move, and a closing
 * command carrying InitialValue. The offsets come from a numeric constant table read by key and
 * are scaled by unitScale, some also by numberHeight, so the same shape resizes with those fields.
 * Each curved move goes through CircularMoveWriter or ArcMoveWriter depending on whether
 * engravingType equals a table entry. There is no loop or early exit, so every call writes all
 * seven blocks in this order.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        private void EmitCycleBlocks()
        {
            // Slot two is scaled by both unitScale and numberHeight, slot three by unitScale
            // alone; with unitScale 2 and numberHeight 5, the slot-two constant is multiplied by
            // 10 and the slot-three constant by 2.
            double? valueA = null;
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(246184) * unitScale * numberHeight);
            double? valueB = null;
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(246192) * unitScale);
            // The first slot stays null here; the closing call at the end fills only that slot.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, valueA, valueB,
                null, null, null, null,
                null, null, null, null,
                null, null, null);

            // The value is negated, so a positive engravingDepth gives a negative value;
            // engravingDepth 0.5 with numberScale 2 yields -1.0. totalNumberWidth fills slot
            // twelve, which the later calls fill from NumberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null,
                valueB,
                null, null, null, null,
                valueA, null, null, null);

            double? valueC = null;
            double? valueD = null;
            double? valueE = null;
            // Both branches fill the same slots with the same scaling: slots two and fifteen use
            // unitScale and numberHeight, slots three and sixteen use unitScale, and slot twelve
            // takes NumberHeight. They differ only in the writer and the table keys. The final
            // flag is true whenever its table integer is nonzero.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(246200))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(246204) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(246212) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(246220) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(246228) * unitScale);
                // NumberHeight is passed unscaled, unlike the lowercase numberHeight used as a
                // multiplier above.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, valueA, valueB,
                    null, null, null, null,
                    null, null, null, null,
                    valueE, null, null, valueC, valueD,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(246236) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(246240) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(246248) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(246256) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(246264) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, valueE, valueD,
                    null, null, null, null,
                    null, null, null, null,
                    valueA, null, null, valueC, valueB,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(246272) != 0);
            }

            // This linear move fills only slots two, three and twelve, with the same scaling as
            // the start slots of the curved move above.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(246276) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(246284) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
            valueD = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, valueA, valueB,
                null, null, null, null,
                null, null, null, null,
                valueC, null, null, null);

            // The comparison uses a separately keyed table entry, so the second curve can take a
            // different writer from the first for the same engravingType.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(246292))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(246296) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(246304) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(246312) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(246320) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, valueC, valueB,
                    null, null, null, null,
                    null, null, null, null,
                    valueE, null, null, valueA, valueD,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(246328) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(246332) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(246340) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(246348) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(246356) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, valueE, valueD,
                    null, null, null, null,
                    null, null, null, null,
                    valueC, null, null, valueA, valueB,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(246364) != 0);
            }

            InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(246368) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(246376) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, valueC, valueB,
                null, null, null, null,
                null, null, null, null,
                valueA, null, null, null);

            // The closing command fills only the first slot, from InitialValue, and leaves every
            // other slot null, the reverse of the opening command.
            double? initialValue = InitialValue;
            InterpreterRuntime.MoveCommandWriter.Write(this, initialValue,
                null, null, null, null, null,
                null, null, null, null, null,
                null, null, null);
        }
    }
}
