using System.Diagnostics.CodeAnalysis;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Parsers;
using Obnotec.ISIS.ISOAnalyzer.Tools;
using Obnotec.ISIS.ISOAnalyzer.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Interpreters;
using DNC.Graphics;
using DNC.Machining;
using TISIS.Interpolator;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>
	/// Traduce los códigos G973.PP "NumericalEngraving" (MacroFunction)
	/// </summary>
	[MacroParameters(KeyName = "N", ParameterName = "Number", LineOrder = 1, Description = "ISOAnalyzerNumberDescription",
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_N_PTO.png", ParameterType = typeof(double),
					 UnitType = EnumUnitType.UnitLess, IsOptional = false, Name = "ISOAnalyzerNumberName")]
	[MacroParameters(KeyName = "B", ParameterName = "EngravingType", LineOrder = 2, Description = "ISOAnalyzerEngravingTypeDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_B_PTO.png", ParameterType = typeof(int),
					 UnitType = EnumUnitType.UnitLess, IsOptional = false, Name = "ISOAnalyzerEngravingTypeName")]
	[MacroParameters(KeyName = "M", ParameterName = "MachiningMode", LineOrder = 3, Description = "ISOAnalyzerMachiningModeDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_M_PTO.png", ParameterType = typeof(int),
					 DefaultText="1", IsOptional = true, Name = "ISOAnalyzerMachiningModeName")]
	[MacroParameters(KeyName = "D", ParameterName = "SensOfNumber", LineOrder = 4, Description = "ISOAnalyzerSensOfNumberDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_D_PTO.png", ParameterType = typeof(int),
					 UnitType = EnumUnitType.UnitLess, DefaultText="1", IsOptional = true, Name = "ISOAnalyzerSensOfNumberName")]
	[MacroParameters(KeyName = "J", ParameterName = "MirrorMode", LineOrder = 5, Description = "ISOAnalyzerMirrorModeName", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_J_PTO.png", ParameterType = typeof(int),
					 UnitType = EnumUnitType.UnitLess, DefaultText="1", IsOptional = true, Name = "ISOAnalyzerMirrorModeName")]
	[MacroParameters(KeyName = "H", ParameterName = "NumberHeight", LineOrder = 6, Description = "ISOAnalyzerNumberHeightDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_H_PTO.png", ParameterType = typeof(double),
					 UnitType = EnumUnitType.LengthMM, IsOptional = true, Name = "ISOAnalyzerNumberHeightName")]
	[MacroParameters(KeyName = "L", ParameterName = "TotalNumberWidth", LineOrder = 7, Description = "ISOAnalyzerTotalNumberWidthDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_L_PTO.png", ParameterType = typeof(double),
					 UnitType = EnumUnitType.LengthMM, IsOptional = true, Name = "ISOAnalyzerTotalNumberWidthName")]
	[MacroParameters(KeyName = "P", ParameterName = "Depth", LineOrder = 8, Description = "ISOAnalyzerEngravingDepthDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_P_PTO.png", ParameterType = typeof(double),
					 IsOptional = false, Name = "ISOAnalyzerEngravingDepthName")]
	[MacroParameters(KeyName = "E", ParameterName = "FeedForPenetration", LineOrder = 9, Description = "ISOAnalyzerFeedForPenetrationDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_E_PTO.png", ParameterType = typeof(double),
					 UnitType = EnumUnitType.VelocityMMPerMin, DefaultText="F", IsOptional = true, Name = "ISOAnalyzerFeedForPenetrationName")]
	[MacroParameters(KeyName = "F", ParameterName = "Feed", LineOrder = 10, Description = "ISOAnalyzerFeedDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_F_PTO.png", ParameterType = typeof(double),
					 UnitType = EnumUnitType.VelocityMMPerMin, IsOptional = false, Name = "ISOAnalyzerFeedName")]
	[MacroParameters(KeyName = "C", ParameterName = "Orientation", LineOrder = 11, Description = "ISOAnalyzerOrientationPartDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_C_PTO.png", ParameterType = typeof(double),
					 UnitType = EnumUnitType.Angle_deg, DefaultText="0", IsOptional = true, Name = "ISOAnalyzerOrientationPartName")]
	[MacroParameters(KeyName = "X", ParameterName = "StartPointX", LineOrder = 12, Description = "ISOAnalyzerStartPointXDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_X_PTO.png", ParameterType = typeof(double),
					 IsOptional = true, Name = "ISOAnalyzerStartPointXName")]
	[MacroParameters(KeyName = "Y", ParameterName = "StartPointY", LineOrder = 13, Description = "ISOAnalyzerStartPointYDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_Y_PTO.png", ParameterType = typeof(double),
					 IsOptional = true, Name = "ISOAnalyzerStartPointYName")]
	[MacroParameters(KeyName = "Z", ParameterName = "StartPointZ", LineOrder = 14, Description = "ISOAnalyzerStartPointZDescription", 
					 Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G973_Z_PTO.png", ParameterType = typeof(double),
					 IsOptional = true, Name = "ISOAnalyzerStartPointZName")]
	[FunctionAttribute(PostProcessor = true, HelpIdent = "G973", Name = "ISOAnalyzerNumericalEngravingName")]
	#if DEBUG
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", 
		Justification = "Interpolation functionality needs a lot of interaction")]
    #endif
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		#region Variables

		private double NumberValue;
		private double FeedValue;
		private double DepthValue;
		private double Depth;
		private double numberHeight;
		private double FeedForPenetrationValue;
		private double PenetrationFeed;
		private double StartPointYValue;
		private double feedForPenetration;
		private double BaseHeight;
		private double CharacterSpacing;
		private int SensOfNumber;
		private int EngravingTypeCode;
		private int PrimaryMode;
		private int MachiningModeValue;
		private string LabelText;
		private double ExtraDistance;
		private int engravingType;
		private double numberHeight2;
		private double unitScale = ServiceLocator.EmbeddedDataReader.ReadDouble(160980);
		private double ReferenceY = ServiceLocator.EmbeddedDataReader.ReadDouble(160988);
		private double ReferenceZ = ServiceLocator.EmbeddedDataReader.ReadDouble(160996);
		private double ReferenceFeed = ServiceLocator.EmbeddedDataReader.ReadDouble(161004);
		private double ReferenceSpeed = ServiceLocator.EmbeddedDataReader.ReadDouble(161012);
		private double DepthFactor = ServiceLocator.EmbeddedDataReader.ReadDouble(161020);
		private int SubMode = ServiceLocator.EmbeddedDataReader.ReadInt32(161028);
		private double feedRate = ServiceLocator.EmbeddedDataReader.ReadDouble(161032);
		#endregion //Variables

		#region IProcessorFunctionality Interface implementation

		/// <summary>
		/// Creates a new instance of the function
		/// </summary>
		/// <param name="_FunctionCodeElement">CodeElement to interpret</param>
		/// <returns>MacroFunction instance</returns>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G973_PP_NumericalEngraving lobjG973_PP = new G973_PP_NumericalEngraving();
			lobjG973_PP.CreateFromCodeElement(_FunctionCodeElement);

			return lobjG973_PP;
		}

		/// <summary>
		/// Interpretes the Function
		/// call the methods to perform an interpretation of the macro function
		/// </summary>
		protected override void InterpreteFunction()
		{
			LoadEngravingParameters();

			StartFunction();

			BuildEngravingCommands4();

			if (PrimaryMode == 0)
			{
				EmitNumberLayout();
				ProcessCharacters();
				RunNumericalEngraving();
			}
			else if (PrimaryMode == ServiceLocator.EmbeddedDataReader.ReadInt32(146576) || PrimaryMode == ServiceLocator.EmbeddedDataReader.ReadInt32(146580))
			{
				EmitDepthPass();
				if (SubMode == ServiceLocator.EmbeddedDataReader.ReadInt32(146584))
				{
					EngravePatternForward();
				}
				else if (SubMode == ServiceLocator.EmbeddedDataReader.ReadInt32(146588))
				{
					EngravePatternReverse();
				}
				GenerateFirstBlock();
			}

			EndFunction(EngravingTypeCode);

			InterpreterBase.PathPlan_SetPostProcessorDataAvailable(this);
		}
		#endregion //IProcessorFunctionality Interface implementation
	}
}
