#pragma warning disable 1591
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	using Obnotec.ISIS.ISOAnalyzer.Data;
	using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
	using System;
	using System.Runtime.CompilerServices;
	using Obnotec.TISIS.ISOAnalyzer.Macros;
	
	
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        
        private void BuildEngravingCommands5()
        {
            G973_PP_NumericalEngraving __ark_current = this;
            Nullable<double> __ark_Slot_A = default(Nullable<double>);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_A, InterpreterRuntime.NumericConstants.ReadDouble(160900) * unitScale);
            Nullable<double> __ark_Slot_B = default(Nullable<double>);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_B, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160908) * unitScale) * numberHeight2);
            Nullable<double> __ark_Slot_C = default(Nullable<double>);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_C, feedRate);
            InterpreterRuntime.LinearMoveWriter.Write(__ark_current, default(Nullable<double>), default(Nullable<double>), __ark_Slot_A, default(Nullable<double>), default(Nullable<double>), __ark_Slot_B, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), __ark_Slot_C, default(Nullable<int>), default(Nullable<int>), null);
            G973_PP_NumericalEngraving __ark_current_2 = this;
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_C, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_B, BaseHeight);
            __ark_Slot_A = default(Nullable<double>);
            InterpreterRuntime.LinearMoveWriter.Write(__ark_current_2, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), __ark_Slot_C, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), __ark_Slot_A, __ark_Slot_B, default(Nullable<int>), default(Nullable<int>), null);
            G973_PP_NumericalEngraving __ark_current_3 = this;
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_B, InterpreterRuntime.NumericConstants.ReadDouble(160916) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_C, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160924) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_A, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(__ark_current_3, default(Nullable<double>), default(Nullable<double>), __ark_Slot_B, default(Nullable<double>), default(Nullable<double>), __ark_Slot_C, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), __ark_Slot_A, default(Nullable<int>), default(Nullable<int>), null);
            G973_PP_NumericalEngraving __ark_current_4 = this;
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_A, InterpreterRuntime.NumericConstants.ReadDouble(160932) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_C, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160940) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_B, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(__ark_current_4, default(Nullable<double>), default(Nullable<double>), __ark_Slot_A, default(Nullable<double>), default(Nullable<double>), __ark_Slot_C, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), __ark_Slot_B, default(Nullable<int>), default(Nullable<int>), null);
            G973_PP_NumericalEngraving __ark_current_5 = this;
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_B, InterpreterRuntime.NumericConstants.ReadDouble(160948) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_C, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160956) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_A, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(__ark_current_5, default(Nullable<double>), default(Nullable<double>), __ark_Slot_B, default(Nullable<double>), default(Nullable<double>), __ark_Slot_C, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), __ark_Slot_A, default(Nullable<int>), default(Nullable<int>), null);
            G973_PP_NumericalEngraving __ark_current_6 = this;
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_A, InterpreterRuntime.NumericConstants.ReadDouble(160964) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_C, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(160972) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_B, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(__ark_current_6, default(Nullable<double>), default(Nullable<double>), __ark_Slot_A, default(Nullable<double>), default(Nullable<double>), __ark_Slot_C, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), __ark_Slot_B, default(Nullable<int>), default(Nullable<int>), null);
            G973_PP_NumericalEngraving __ark_current_7 = this;
            Nullable<double> __ark_Height = new Nullable<double>(numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref __ark_Slot_B, feedRate);
            __ark_Slot_C = default(Nullable<double>);
            InterpreterRuntime.LinearMoveWriter.Write(__ark_current_7, __ark_Height, default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), default(Nullable<double>), __ark_Slot_C, __ark_Slot_B, default(Nullable<int>), default(Nullable<int>), null);
        }
    }
}
#pragma warning restore 1591
