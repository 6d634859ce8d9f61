/*
 * Builds a fixed engraving path as a sequence of motion commands. It writes one positioning move,
 * a depth move, four linear strokes and a closing move that carries FeedForPenetration. Each
 * stroke's leading value is a runtime numeric constant multiplied by numberScale, unitScale and
 * numberHeight. Two nullable locals are reassigned before every write and passed into different
 * argument slots, so the order of the writes is the order of the emitted path.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Macros;



    /// <summary> Class for the function G973 Numerical engraving </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Methods

        /// <summary>
        /// Reads shared instance state (numberScale, unitScale, numberHeight, NumberHeight,
        /// engravingDepth, totalNumberWidth, FeedForPenetration) and changes none of it.
        /// </summary>
        private void BuildEngravingCommands2()
        {
            // Both start null, so slots fed from them stay null until a value is assigned.
            double? first = null;
            double? second = null;

            double? approach = InterpreterRuntime.NumericConstants.ReadDouble(243856) * numberScale * unitScale * numberHeight;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.ReadDouble(243864) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, approach, null, null, null, null, first, null, null, null, null, second, null, null, null);

            // The depth is negated, so a positive engravingDepth gives a negative value in this
            // slot.
            InterpreterRuntime.NullableAssigner.Assign(ref first, -engravingDepth);
            InterpreterRuntime.NullableAssigner.Assign(ref second, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, first, null, null, second, null, null, null);

            double? stroke1 = InterpreterRuntime.NumericConstants.ReadDouble(243872) * numberScale * unitScale * numberHeight;
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(243880) * unitScale);
            // In each stroke the two locals trade argument slots: here second goes in the sixth
            // value slot and first in the twelfth, and the next stroke reverses this.
            InterpreterRuntime.NullableAssigner.Assign(ref first, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, stroke1, null, null, null, null, second, null, null, null, null, null, first, null, null, null);

            double? stroke2 = InterpreterRuntime.NumericConstants.ReadDouble(243888) * numberScale * unitScale * numberHeight;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.ReadDouble(243896) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, stroke2, null, null, null, null, first, null, null, null, null, null, second, null, null, null);

            double? stroke3 = InterpreterRuntime.NumericConstants.ReadDouble(243904) * numberScale * unitScale * numberHeight;
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(243912) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, stroke3, null, null, null, null, second, null, null, null, null, null, first, null, null, null);

            double? stroke4 = InterpreterRuntime.NumericConstants.ReadDouble(243920) * numberScale * unitScale * numberHeight;
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.ReadDouble(243928) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, stroke4, null, null, null, null, first, null, null, null, null, null, second, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref second, FeedForPenetration);
            // Reset so the closing move passes null in the slot where earlier moves carried a
            // value.
            first = null;
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, second, null, null, null, null, null, null, null, first, null, null, null);
        }


        #endregion

    }
}
