/*
 * Emits one fixed toolpath as a series of calls to the InterpreterRuntime move writers. It makes a
 * first move, then a linear move, then three curve moves with a linear move between each pair, and
 * ends with a move that passes only InitialValue. Every coordinate is a constant from
 * NumericConstants, multiplied by unitScale and sometimes by numberHeight. For each curve,
 * engravingType decides whether CircularMoveWriter or ArcMoveWriter is called. The nullable locals
 * first to fifth are reused from step to step, and their roles change.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Writes one move command per step, in order. Before each write call, every local that
        /// call passes is assigned again, so no value from an earlier step reaches a later call.
        /// </summary>
        private void EmitEngravingSequence()
        {
            double? first = default(double?);
            // Position 6 after this gets ScaleToHeight of constant × unitScale × numberHeight, and
            // position 3 gets a second constant × unitScale; all other positions are null.
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249548) * this.unitScale * this.numberHeight));
            double? second = default(double?);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(249556) * this.unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, second, null, null, first, null, null, null, null, null, null, null, null);

            // This linear move sets position 7 instead of positions 3 and 6. For example,
            // engravingDepth 0.5 and numberScale 2 give -1.0 there, and totalNumberWidth goes in
            // position 12.
            InterpreterRuntime.NullableAssigner.Assign(ref second, -this.engravingDepth * this.numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            // Only the curve calls and the later linear calls use these three locals, so they are
            // declared here, after the first two moves.
            double? third = default(double?);
            double? fourth = default(double?);
            double? fifth = default(double?);
            // Each of the three curve steps tests engravingType against its own constant lookup,
            // so their results are not tied to each other by the code.
            if (this.engravingType == InterpreterRuntime.NumericConstants.GetInt(249564))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, this.ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249568) * this.unitScale * this.numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(249576) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(249584) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(249592) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, this.NumberHeight);
                // Circular call layout, counting after this: position 3 is constant × unitScale,
                // position 6 is the ScaleToHeight value, position 12 is NumberHeight, positions 15
                // and 16 hold two more scaled constants, and position 19 is a bool.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, second, null, null, first, null, null, null, null, null, fifth, null, null, third, fourth, null, null, InterpreterRuntime.NumericConstants.GetInt(249600) != 0);
            }
            else
            {
                // The ArcMoveWriter branch fills the same positions with the same kinds of values
                // from different constants; only the local names change, for example fourth now
                // goes in position 3.
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, this.ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249604) * this.unitScale * this.numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(249612) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(249620) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(249628) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, this.NumberHeight);
                // The final flag is a constant integer turned into a bool by testing it against
                // zero.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, fourth, null, null, fifth, null, null, null, null, null, first, null, null, third, second, null, null, InterpreterRuntime.NumericConstants.GetInt(249636) != 0);
            }

            // This linear move between curves sets positions 3 and 6 from new constants and passes
            // the NumberHeight property in position 12, as both curve calls do.
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249640) * this.unitScale * this.numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(249648) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref third, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, second, null, null, first, null, null, null, null, null, third, null, null, null);

            // The second curve repeats the first curve's slot layout. Here third carries the
            // ScaleToHeight value in the circular branch, and first carries the
            // unscaled-by-ScaleToHeight product for position 15.
            if (this.engravingType == InterpreterRuntime.NumericConstants.GetInt(249656))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref third, this.ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249660) * this.unitScale * this.numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(249668) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(249676) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(249684) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, this.NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, second, null, null, third, null, null, null, null, null, fifth, null, null, first, fourth, null, null, InterpreterRuntime.NumericConstants.GetInt(249692) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, this.ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249696) * this.unitScale * this.numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(249704) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(249712) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(249720) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, this.NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, fourth, null, null, fifth, null, null, null, null, null, third, null, null, first, second, null, null, InterpreterRuntime.NumericConstants.GetInt(249728) != 0);
            }

            // This is the last linear move and has the same layout as the one before, with third
            // and first trading roles.
            InterpreterRuntime.NullableAssigner.Assign(ref third, this.ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249732) * this.unitScale * this.numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(249740) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, second, null, null, third, null, null, null, null, null, first, null, null, null);

            // The third curve has no linear move after it; the sequence goes straight to the
            // closing move.
            if (this.engravingType == InterpreterRuntime.NumericConstants.GetInt(249748))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, this.ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249752) * this.unitScale * this.numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(249760) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(249768) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(249776) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, this.NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, second, null, null, first, null, null, null, null, null, fifth, null, null, third, fourth, null, null, InterpreterRuntime.NumericConstants.GetInt(249784) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, this.ScaleToHeight(InterpreterRuntime.NumericConstants.GetDouble(249788) * this.unitScale * this.numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(249796) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(249804) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(249812) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, this.NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, fourth, null, null, fifth, null, null, null, null, null, first, null, null, third, second, null, null, InterpreterRuntime.NumericConstants.GetInt(249820) != 0);
            }

            // The closing move fills only position 1, with InitialValue, and passes every
            // coordinate position as null.
            InterpreterRuntime.MoveCommandWriter.Write(this, this.InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
