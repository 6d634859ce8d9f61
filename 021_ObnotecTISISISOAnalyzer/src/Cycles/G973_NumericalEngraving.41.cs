namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    [Function(HelpIdent = "G973", Name = "ISOAnalyzerNumericalEngravingName")]
    [MacroParameters(KeyName = "N", LineOrder = 1, Description = "ISOAnalyzerNumberDescription", Name = "ISOAnalyzerNumberName", ParameterName = "Number", UnitType = EnumUnitType.Integer, IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_N_PTO.png", ParameterType = typeof(double))]
    [MacroParameters(KeyName = "B", LineOrder = 2, Description = "ISOAnalyzerEngravingTypeDescription", Name = "ISOAnalyzerEngravingTypeName", ParameterName = "EngravingType", UnitType = EnumUnitType.Integer, IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_B_PTO.png", ParameterType = typeof(int))]
    [MacroParameters(KeyName = "D", LineOrder = 4, DefaultText = "1", Description = "ISOAnalyzerSensOfNumberDescription", Name = "ISOAnalyzerSensOfNumberName", ParameterName = "SensOfNumber", UnitType = EnumUnitType.Integer, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_D_PTO.png", ParameterType = typeof(int))]
    [MacroParameters(KeyName = "M", LineOrder = 3, Description = "ISOAnalyzerMachiningModeDescription", Name = "ISOAnalyzerMachiningModeName", ParameterName = "MachiningMode", DefaultText = "1", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_M_PTO.png", ParameterType = typeof(int))]
    [MacroParameters(KeyName = "J", LineOrder = 5, Description = "ISOAnalyzerMirrorModeName", Name = "ISOAnalyzerMirrorModeName", ParameterName = "MirrorMode", DefaultText = "1", UnitType = EnumUnitType.Integer, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_J_PTO.png", ParameterType = typeof(int))]
    [MacroParameters(KeyName = "H", LineOrder = 6, Description = "ISOAnalyzerNumberHeightDescription", Name = "ISOAnalyzerNumberHeightName", ParameterName = "NumberHeight", UnitType = EnumUnitType.Metric, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_H_PTO.png", ParameterType = typeof(double))]
    [MacroParameters(KeyName = "L", LineOrder = 7, Description = "ISOAnalyzerTotalNumberWidthDescription", Name = "ISOAnalyzerTotalNumberWidthName", ParameterName = "TotalNumberWidth", UnitType = EnumUnitType.Metric, IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_L_PTO.png", ParameterType = typeof(double))]
    [MacroParameters(KeyName = "P", LineOrder = 8, Description = "ISOAnalyzerEngravingDepthDescription", Name = "ISOAnalyzerEngravingDepthName", ParameterName = "Depth", IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_P_PTO.png", ParameterType = typeof(double))]
    [MacroParameters(KeyName = "E", LineOrder = 9, Description = "ISOAnalyzerFeedForPenetrationDescription", Name = "ISOAnalyzerFeedForPenetrationName", ParameterName = "FeedForPenetration", UnitType = EnumUnitType.Speed, IsOptional = true, DefaultText = "F", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_E_PTO.png", ParameterType = typeof(double))]
    [MacroParameters(KeyName = "F", LineOrder = 10, Description = "ISOAnalyzerFeedDescription", Name = "ISOAnalyzerFeedName", ParameterName = "Feed", UnitType = EnumUnitType.Speed, IsOptional = false, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_F_PTO.png", ParameterType = typeof(double))]
    [MacroParameters(KeyName = "C", LineOrder = 11, Description = "ISOAnalyzerOrientationPartDescription", Name = "ISOAnalyzerOrientationPartName", ParameterName = "Orientation", UnitType = EnumUnitType.RADIANAngle, IsOptional = true, DefaultText = "0", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_C_PTO.png", ParameterType = typeof(double))]
    [MacroParameters(KeyName = "X", LineOrder = 12, Description = "ISOAnalyzerStartPointXDescription", Name = "ISOAnalyzerStartPointXName", ParameterName = "StartPointX", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_X_PTO.png", ParameterType = typeof(double))]
    [MacroParameters(KeyName = "Y", LineOrder = 13, Description = "ISOAnalyzerStartPointYDescription", Name = "ISOAnalyzerStartPointYName", ParameterName = "StartPointY", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_Y_PTO.png", ParameterType = typeof(double))]
    [MacroParameters(KeyName = "Z", LineOrder = 14, Description = "ISOAnalyzerStartPointZDescription", Name = "ISOAnalyzerStartPointZName", ParameterName = "StartPointZ", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_Z_PTO.png", ParameterType = typeof(double))]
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
