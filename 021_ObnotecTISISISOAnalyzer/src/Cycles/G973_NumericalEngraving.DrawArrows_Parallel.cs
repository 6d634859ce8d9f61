/*
 * Writes a fixed sequence of motion commands through the InterpreterRuntime writers for
 * DrawArrows_Parallel. The sequence opens with a MoveCommandWriter move and a LinearMoveWriter
 * move. It then runs three rounds, each a curved segment followed by a linear segment, and closes
 * with a second MoveCommandWriter call that carries only c15293c27c88f6938f1b865c6638151f2. For
 * each curved segment, the field c88d14e5c018d78f874ef04e8554c31f7 is tested against a table
 * constant to choose between ArcMoveWriter and CircularMoveWriter. Coordinates come from
 * NumericConstants entries scaled by the instance fields c9fe6b52b3ff63736ace507ff0e713df1 and
 * cce56c3d27597052a78311ded0d2901bf.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// The five nullable locals are scratch holders reused by every segment. The arc and
        /// circular branches fill them in different orders, so read each writer call by argument
        /// position, counted after this. Across the curved calls, each position gets the same kind
        /// of expression. The third is a constant times c9fe6b52b3ff63736ace507ff0e713df1, the
        /// sixth is passed through ScaleToHeight, the twelfth is ceb46c5b319a6180b8b102f72e8916a87,
        /// the fifteenth and sixteenth are an unscaled-height pair, and the last is a flag.
        /// </summary>
        void DrawArrows_Parallel()
        {
            double? value1 = null;
            double? value2 = null;
            double? value3 = null;
            double? value4 = null;
            double? value5 = null;

            // The sixth-position value is a constant multiplied by both instance fields and then
            // passed through ScaleToHeight. For instance, with a constant of 2,
            // c9fe6b52b3ff63736ace507ff0e713df1 of 0.5 and cce56c3d27597052a78311ded0d2901bf of 3,
            // ScaleToHeight receives 3.
            InterpreterRuntime.NullableAssigner.Assign(ref value1, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(250324) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf));
            // The third-position value uses only c9fe6b52b3ff63736ace507ff0e713df1, not the second
            // factor and not ScaleToHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(250332) * c9fe6b52b3ff63736ace507ff0e713df1);
            // The opening move fills only the third and sixth positions and leaves the other
            // twelve null.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, value2, null, null, value1, null, null, null, null, null, null, null, null);

            // This value is negated before the multiply, so a positive
            // cb799c7c68620dcbd94695f816016e398 yields a negative product.
            InterpreterRuntime.NullableAssigner.Assign(ref value2, -cb799c7c68620dcbd94695f816016e398 * c942921cb297d30527909311096358775);
            InterpreterRuntime.NullableAssigner.Assign(ref value1, c61842448c5b15d68516c0c2825cb2303);
            // This linear move is the only one whose values go in the seventh and twelfth
            // positions. It uses c61842448c5b15d68516c0c2825cb2303 in the twelfth, where the later
            // linear moves use ceb46c5b319a6180b8b102f72e8916a87.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, value2, null, null, null, null, value1, null, null, null);

            // Each of the three branch tests compares against its own NumericConstants entry, so
            // the rounds can pick different writers.
            if (c88d14e5c018d78f874ef04e8554c31f7 == InterpreterRuntime.NumericConstants.GetInt(250340))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref value1, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(250344) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf));
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(250352) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(250360) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(250368) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value5, ceb46c5b319a6180b8b102f72e8916a87);
                // The trailing bool is true whenever its table integer is nonzero. It is read from
                // a separate constant for every curved call.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, value2, null, null, value1, null, null, null, null, null, value5, null, null, value3, value4, null, null, InterpreterRuntime.NumericConstants.GetInt(250376) != 0);
            }
            else
            {
                // In this branch value5 takes the ScaleToHeight result that value1 holds in the
                // arc branch, and value1 takes ceb46c5b319a6180b8b102f72e8916a87. Together with
                // the swaps below, every position ends up with the same kind of expression as in
                // the arc call.
                InterpreterRuntime.NullableAssigner.Assign(ref value5, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(250380) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf));
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(250388) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(250396) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(250404) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, ceb46c5b319a6180b8b102f72e8916a87);
                // The argument list has the same shape as the ArcMoveWriter call, so either branch
                // emits a curved segment from the same kinds of inputs.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, value4, null, null, value5, null, null, null, null, null, value1, null, null, value3, value2, null, null, InterpreterRuntime.NumericConstants.GetInt(250412) != 0);
            }

            // The linear move after each curved segment rebuilds its third and sixth positions
            // from fresh constants. Nothing is carried over from the branch that just ran.
            InterpreterRuntime.NullableAssigner.Assign(ref value1, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(250416) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf));
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(250424) * c9fe6b52b3ff63736ace507ff0e713df1);
            InterpreterRuntime.NullableAssigner.Assign(ref value3, ceb46c5b319a6180b8b102f72e8916a87);
            value4 = null;
            // The third, sixth and twelfth positions follow the same layout as the curved calls,
            // with ceb46c5b319a6180b8b102f72e8916a87 in the twelfth.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, value2, null, null, value1, null, null, null, null, null, value3, null, null, null);

            // This is the second round. The test is the same as the first, but the constant entry
            // differs.
            if (c88d14e5c018d78f874ef04e8554c31f7 == InterpreterRuntime.NumericConstants.GetInt(250432))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref value3, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(250436) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf));
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(250444) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(250452) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(250460) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value5, ceb46c5b319a6180b8b102f72e8916a87);
                // In this arc call value3 holds the sixth-position scaled value and value1 the
                // fifteenth, the reverse of the first round's local roles.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, value2, null, null, value3, null, null, null, null, null, value5, null, null, value1, value4, null, null, InterpreterRuntime.NumericConstants.GetInt(250468) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref value5, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(250472) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf));
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(250480) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(250488) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(250496) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, ceb46c5b319a6180b8b102f72e8916a87);
                // value3 carries ceb46c5b319a6180b8b102f72e8916a87 in the twelfth position here,
                // while value1 and value2 fill the fifteenth and sixteenth.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, value4, null, null, value5, null, null, null, null, null, value3, null, null, value1, value2, null, null, InterpreterRuntime.NumericConstants.GetInt(250504) != 0);
            }

            // This is the third linear move, built like the previous one but with value3 in the
            // sixth position and value1 in the twelfth.
            InterpreterRuntime.NullableAssigner.Assign(ref value3, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(250508) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf));
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(250516) * c9fe6b52b3ff63736ace507ff0e713df1);
            InterpreterRuntime.NullableAssigner.Assign(ref value1, ceb46c5b319a6180b8b102f72e8916a87);
            value4 = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, value2, null, null, value3, null, null, null, null, null, value1, null, null, null);

            // This is the third and final round, again choosing the writer from its own table
            // entry.
            if (c88d14e5c018d78f874ef04e8554c31f7 == InterpreterRuntime.NumericConstants.GetInt(250524))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref value1, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(250528) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf));
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(250536) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(250544) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(250552) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value5, ceb46c5b319a6180b8b102f72e8916a87);
                // Local roles match the first round's arc call.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, value2, null, null, value1, null, null, null, null, null, value5, null, null, value3, value4, null, null, InterpreterRuntime.NumericConstants.GetInt(250560) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref value5, ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(250564) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf));
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(250572) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(250580) * c9fe6b52b3ff63736ace507ff0e713df1 * cce56c3d27597052a78311ded0d2901bf);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(250588) * c9fe6b52b3ff63736ace507ff0e713df1);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, ceb46c5b319a6180b8b102f72e8916a87);
                // Local roles match the first round's circular call.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, value4, null, null, value5, null, null, null, null, null, value1, null, null, value3, value2, null, null, InterpreterRuntime.NumericConstants.GetInt(250596) != 0);
            }

            // The closing MoveCommandWriter call sets only the first position after this, to
            // c15293c27c88f6938f1b865c6638151f2. It is the last command the method writes.
            InterpreterRuntime.MoveCommandWriter.Write(this, c15293c27c88f6938f1b865c6638151f2, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
