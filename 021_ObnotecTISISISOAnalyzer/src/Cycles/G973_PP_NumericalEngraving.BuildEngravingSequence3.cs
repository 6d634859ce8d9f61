/*
 * Writes a fixed series of motion blocks in two runs. Each run positions with MoveCommandWriter,
 * plunges with LinearMoveWriter, cuts one or two segments, then writes a MoveCommandWriter block
 * holding only numberHeight. Coordinates are NumericConstants read by index and scaled by
 * unitScale, with the second-slot value also scaled by numberHeight2. The three locals are reused,
 * so each Write depends on the assignments just before it.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Generate the blocks of the third engraving sequence
        /// </summary>
        private void BuildEngravingSequence3()
        {
            double? value1 = null;
            // Scaled by unitScale only, this value is passed in the third argument slot after
            // this.
            InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(153356) * this.unitScale);
            double? value2 = null;
            // For a constant of 4, a unitScale of 1 and a numberHeight2 of 0.5, the value passed
            // is 2.
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.ReadDouble(153364) * this.unitScale * this.numberHeight2);
            double? value3 = null;
            InterpreterRuntime.MoveCommandWriter.Write(this, null, value2, value1, null, null, null, null, null, null, null, null, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref value2, -this.Depth * this.DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref value1, this.BaseHeight);
            // The depth goes in the seventh slot and BaseHeight in the twelfth; a Depth of 2 and a
            // DepthFactor of 0.5 give -1.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, value2, null, null, null, null, value1, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(153372) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.ReadDouble(153380) * this.unitScale * this.numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref value3, this.feedForPenetration);
            // The twelfth slot carries feedForPenetration here, where the plunge carried
            // BaseHeight.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, value2, value1, null, null, null, null, null, null, null, null, value3, null, null, null);

            // value1 and value3 swap roles here, but the slots stay the same, so slot position
            // decides meaning.
            InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(153388) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.ReadDouble(153396) * this.unitScale * this.numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref value1, this.feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, value2, value3, null, null, null, null, null, null, null, null, value1, null, null, null);

            value1 = null;
            // Only numberHeight is set, which closes the first run before the second positioning
            // block.
            InterpreterRuntime.MoveCommandWriter.Write(this, this.numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(153404) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.ReadDouble(153412) * this.unitScale * this.numberHeight2);
            value3 = null;
            InterpreterRuntime.MoveCommandWriter.Write(this, null, value2, value1, null, null, null, null, null, null, null, null, null, null, null);

            // The plunge is recomputed from the current Depth and DepthFactor.
            InterpreterRuntime.NullableAssigner.Assign(ref value2, -this.Depth * this.DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref value1, this.BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, value2, null, null, null, null, value1, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(153420) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.ReadDouble(153428) * this.unitScale * this.numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref value3, this.feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, value2, value1, null, null, null, null, null, null, null, null, value3, null, null, null);

            // Ends the second run the same way as the first.
            InterpreterRuntime.MoveCommandWriter.Write(this, this.numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
