namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

	public partial class G973_NumericalEngraving : MacroFunctionBase
	{
        private void GenerateCommands2()
		{
            double? first = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248432) * unitScale * numberHeight));
            double? second = null;
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248440) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null, second, null, null, first, null, null, null, null, null,
                null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref second, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, second, null, null, null, null, first,
                null, null, null);

            double? third = null;
            double? fourth = null;
            double? fifth = null;
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(248448))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248452) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248460) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.ReadDouble(248468) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.ReadDouble(248476) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    null, null, second, null, null, first, null, null, null, null, null,
                    fifth, null, null, third, fourth,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(248484) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248488) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.ReadDouble(248496) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.ReadDouble(248504) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248512) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    null, null, fourth, null, null, fifth, null, null, null, null, null,
                    first, null, null, third, second,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(248520) != 0);
            }

            InterpreterRuntime.NullableAssigner.Assign(ref first, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248524) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248532) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref third, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, second, null, null, first, null, null, null, null, null, third,
                null, null, null);

            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(248540))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref third, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248544) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248552) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.ReadDouble(248560) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.ReadDouble(248568) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    null, null, second, null, null, third, null, null, null, null, null,
                    fifth, null, null, first, fourth,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(248576) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248580) * unitScale * numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.ReadDouble(248588) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.ReadDouble(248596) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248604) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    null, null, fourth, null, null, fifth, null, null, null, null, null,
                    third, null, null, first, second,
                    null, null, InterpreterRuntime.NumericConstants.ReadInt32(248612) != 0);
            }

            InterpreterRuntime.NullableAssigner.Assign(ref third, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248616) * unitScale * numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248624) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, second, null, null, third, null, null, null, null, null, first,
                null, null, null);

            InterpreterRuntime.MoveCommandWriter.Write(this,
                InitialValue, null, null, null, null, null, null, null, null, null, null,
                null, null, null);
		}
	}
}
