/*
 * Writes one fixed sequence of writer calls for the G973 cycle: a MoveCommandWriter call, a
 * LinearMoveWriter call, then three points where ArcMoveWriter or CircularMoveWriter is called,
 * joined by LinearMoveWriter calls, and a closing MoveCommandWriter call. Each coordinate is a
 * NumericConstants table value multiplied by unitScale, and the first value of each pair is also
 * multiplied by numberHeight, so one table shape is stretched by that size. At each of the three
 * branch points, engravingType compared against a table integer picks the writer. Five nullable
 * locals are reused as argument slots and reassigned before every call.
 */
using System;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Reads unitScale, numberHeight, NumberHeight, engravingDepth, numberScale,
        /// totalNumberWidth, engravingType and InitialValue but sets none of them, so they must
        /// hold their values before this runs. Its only effect is the ordered writer calls, each
        /// made with this as the first argument.
        /// </summary>
        private void EmitEngraving()
        {
            Double? valueA = null;
            // The first value of a pair is scaled by unitScale and numberHeight, the second only
            // by unitScale. For example, a table value of 0.5 with unitScale 1 and numberHeight 4
            // gives 2.0 here, while the same table value on the next line would stay 0.5.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(248076) * unitScale * numberHeight);
            Double? valueB = null;
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(248084) * unitScale);
            // Only the second and third slots get values; the first slot, which the closing call
            // fills with InitialValue, is null here like every other slot.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null,
                null, null, null);

            // valueB now holds a negated depth instead of a table coordinate: engravingDepth 0.3
            // with numberScale 2 gives -0.6. It goes into the seventh slot of the linear move, not
            // the third.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, -engravingDepth * numberScale);
            // totalNumberWidth takes the twelfth slot, the slot that every later linear and branch
            // call fills with NumberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, valueB, null, null, null, null,
                valueA, null, null, null);

            Double? valueC = null;
            Double? valueD = null;
            Double? valueE = null;
            // Each of the three engravingType tests reads its own table integer, so each segment
            // picks its writer on its own. Both branches assign all five locals before their call,
            // so no value left from an earlier step reaches the writer.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(248092))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(248096) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(248104) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(248112) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(248120) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                // The last argument is true only when its table integer is nonzero.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null,
                    valueE, null, null, valueC, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(248128) != 0);
            }
            else
            {
                // The locals are filled in a different order here. E and D take slots two and
                // three, A takes slot twelve, and C and B take slots fifteen and sixteen. The
                // slots still follow the same scaling pattern as the ArcMoveWriter call:
                // height-scaled, unit-scaled, NumberHeight, height-scaled, unit-scaled.
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(248132) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(248140) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(248148) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(248156) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, valueE, valueD, null, null, null, null, null, null, null, null,
                    valueA, null, null, valueC, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(248164) != 0);
            }

            // Only A, B and C are passed, so D and E, which still hold values from the branch
            // above, do not affect this move.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(248168) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(248176) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null,
                valueC, null, null, null);

            // The second branch point works like the first, but it reads its own comparison
            // integer, table entries and flag, so it may pick a different writer than the first
            // one did.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(248184))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(248188) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(248196) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(248204) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(248212) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, valueC, valueB, null, null, null, null, null, null, null, null,
                    valueE, null, null, valueA, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(248220) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(248224) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(248232) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(248240) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(248248) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, valueE, valueD, null, null, null, null, null, null, null, null,
                    valueC, null, null, valueA, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(248256) != 0);
            }

            // This linear move fills the locals in C, B, A order. The slots are still the second,
            // third and twelfth, as in the earlier linear move.
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(248260) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(248268) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, valueC, valueB, null, null, null, null, null, null, null, null,
                valueA, null, null, null);

            // The third branch point assigns all five locals again before either writer call.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(248276))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(248280) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(248288) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(248296) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(248304) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, valueA, valueB, null, null, null, null, null, null, null, null,
                    valueE, null, null, valueC, valueD, null, null, InterpreterRuntime.NumericConstants.ReadInt32(248312) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(248316) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(248324) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(248332) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(248340) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, valueE, valueD, null, null, null, null, null, null, null, null,
                    valueA, null, null, valueC, valueB, null, null, InterpreterRuntime.NumericConstants.ReadInt32(248348) != 0);
            }

            // The sequence ends by passing InitialValue, wrapped as a nullable, in the first slot.
            // Every other slot is null.
            InterpreterRuntime.MoveCommandWriter.Write(this, new Double?(InitialValue), null, null, null, null, null, null, null, null, null,
                null, null, null, null);
        }
    }
}
