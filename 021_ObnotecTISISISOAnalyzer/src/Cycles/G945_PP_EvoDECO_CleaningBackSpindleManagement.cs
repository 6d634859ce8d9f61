/*
 * Interprets the EvoDECO form of the G945 post-processor macro, deriving from
 * G945_PP_BASE_CleaningBackSpindleManagement. It reads three parameters: two required integers, a
 * type and an action, plus an optional duration in time units with a default text of "2". It then
 * emits value-setting calls through PrintingG945. That method stops early when a parameter named
 * by resource string 4852 is absent. Otherwise it chooses among three cleaning types and three
 * actions, emitting one call per action for the first two types and two calls for the third. Only
 * the third action of each type passes the scaled duration as its value instead of an embedded
 * constant.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    #region Machining Function

	// C is the only optional parameter and the only one typed double.
	[Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionAttribute(HelpIdent = "G945", PostProcessor = true, Name = "ISOAnalyzerG945_BASE_CleaningBackSpindleManagement")]
	[Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "TypeOfCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_A_PTO.png", ParameterType = typeof(int), Description = "ISOAnalyzerCleaningBackSpindleManagementTypeOfCleaningDescription", UnitType = EnumUnitType.None, IsOptional = false, Name = "ISOAnalyzerCleaningBackSpindleManagementTypeOfCleaningName")]
	[Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "ActionForCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_B_PTO.png", ParameterType = typeof(Int32), Description = "ISOAnalyzerCleaningBackSpindleManagementActionForCleaningDescription", UnitType = EnumUnitType.None, IsOptional = false, Name = "ISOAnalyzerCleaningBackSpindleManagementActionForCleaningName")]
	[Obnotec.ISIS.ISOAnalyzer.Data.Functions.MacroParameters(LineOrder = 3, KeyName = "C", ParameterName = "DurationOfCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_C_PTO.png", ParameterType = typeof(double), Description = "ISOAnalyzerCleaningBackSpindleManagementDurationOfCleaningDescription", UnitType = EnumUnitType.Time, IsOptional = true, DefaultText = "2", Name = "ISOAnalyzerCleaningBackSpindleManagementDurationOfCleaningName")]
	public class G945_PP_EvoDECO_CleaningBackSpindleManagement : G945_PP_BASE_CleaningBackSpindleManagement
	{
		#region VariablesAndProperties
		private int m_TypeOfCleaning; 
		private int m_ActionForCleaning;
		// Set by InstanceHolder1198.Invoke rather than ParameterReader.Apply, and multiplied and
		// rounded in PrintingG945 before use.
		private double m_DurationOfCleaning;
		#endregion VariablesAndProperties

		#region Constructors
		public G945_PP_EvoDECO_CleaningBackSpindleManagement()
		{
		}

		#endregion Constructors

		#region Methods

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G945_PP_EvoDECO_CleaningBackSpindleManagement _newFunction = new G945_PP_EvoDECO_CleaningBackSpindleManagement();
			_newFunction.ReadFunctionTokens(_FunctionCodeElement);
			return _newFunction;
		}

		protected override void InterpreteFunction()
		{
			ReadParameters();
			PrintingG945();
		}

		#region ReadParameters

		// All three fields are filled here, before PrintingG945 reads any of them.
		private void ReadParameters()
		{
			ReadTypeOfCleaningParameter();
			ReadActionForCleaningParameter();
			ReadDurationOfCleaningParameter();
		}

		private void ReadTypeOfCleaningParameter()
		{
			double? _firstBound = null;
			Sentinel114.Assign(ref _firstBound, EmbeddedDataReader.ReadInt32(139080));
			double? _secondBound = null;
			Sentinel114.Assign(ref _secondBound, EmbeddedDataReader.ReadInt32(139084));
			ParameterReader.Apply(this, ref m_TypeOfCleaning, StringResources.ReadString(4852), EmbeddedDataReader.ReadInt32(139072) != 0, EmbeddedDataReader.ReadInt32(139076) != 0, null, _firstBound, _secondBound);
		}

		private void ReadActionForCleaningParameter()
		{
			double? _firstBound = null;
			// The first bound comes from ReadDouble while the second comes from ReadInt32, even
			// though the target field is an int.
			Sentinel114.Assign(ref _firstBound, EmbeddedDataReader.ReadDouble(139096));
			double? _secondBound = null;
			Sentinel114.Assign(ref _secondBound, EmbeddedDataReader.ReadInt32(139104));
			ParameterReader.Apply(this, ref m_ActionForCleaning, StringResources.ReadString(4855), EmbeddedDataReader.ReadInt32(139088) != 0, EmbeddedDataReader.ReadInt32(139092) != 0, null, _firstBound, _secondBound);
		}

		private void ReadDurationOfCleaningParameter()
		{
			// The duration read uses a single nullable bound, four flags and two plain doubles
			// instead of the two-bound form used for the integer parameters.
			double? _bound = null;
			Sentinel114.Assign(ref _bound, EmbeddedDataReader.ReadInt32(139116));
			InstanceHolder1198.Invoke(this, ref m_DurationOfCleaning, StringResources.ReadString(2876), EmbeddedDataReader.ReadInt32(139108) != 0, EmbeddedDataReader.ReadInt32(139112) != 0, EmbeddedDataReader.ReadInt32(139120) != 0, EmbeddedDataReader.ReadInt32(139124) != 0, _bound, EmbeddedDataReader.ReadDouble(139128), EmbeddedDataReader.ReadDouble(139136));
		}

		#endregion ReadParameters

		private void PrintingG945()
		{
			// The same cycle number is the first argument of every SetValue call below.
			int _cycleNumber = EmbeddedDataReader.ReadInt32(139144);
			// The duration is multiplied by an embedded factor, rounded by
			// SingletonHolder1224.Round and then cast to int. It is computed even on the
			// early-return path.
			int _scaledDuration = (int)SingletonHolder1224.Round(m_DurationOfCleaning * EmbeddedDataReader.ReadDouble(139148));
			// Resource string 4852 is also the name used when reading TypeOfCleaning; if it is
			// absent, nothing is emitted.
			if (!SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(4852)))
			{
				return;
			}

			// A cleaning type that matches none of the three constants emits nothing.
			if (m_TypeOfCleaning == EmbeddedDataReader.ReadInt32(139156))
			{
				// Action 0 is compared with a literal, while the other two actions use embedded
				// constants; an action matching none of the three emits nothing.
				if (m_ActionForCleaning == 0)
				{
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139160), EmbeddedDataReader.ReadInt32(139164), null);
				}
				else if (m_ActionForCleaning == EmbeddedDataReader.ReadInt32(139168))
				{
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139172), EmbeddedDataReader.ReadInt32(139176), null);
				}
				else if (m_ActionForCleaning == EmbeddedDataReader.ReadInt32(139180))
				{
					// Only this action passes the scaled duration instead of a fixed embedded
					// value.
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139184), _scaledDuration, null);
				}
			}
			else if (m_TypeOfCleaning == EmbeddedDataReader.ReadInt32(139188))
			{
				if (m_ActionForCleaning == 0)
				{
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139192), EmbeddedDataReader.ReadInt32(139196), null);
				}
				else if (m_ActionForCleaning == EmbeddedDataReader.ReadInt32(139200))
				{
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139204), EmbeddedDataReader.ReadInt32(139208), null);
				}
				else if (m_ActionForCleaning == EmbeddedDataReader.ReadInt32(139212))
				{
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139216), _scaledDuration, null);
				}
			}
			else if (m_TypeOfCleaning == EmbeddedDataReader.ReadInt32(139220))
			{
				// For this type every action emits two SetValue calls with different embedded
				// keys, always in the same order.
				if (m_ActionForCleaning == 0)
				{
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139224), EmbeddedDataReader.ReadInt32(139228), null);
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139232), EmbeddedDataReader.ReadInt32(139236), null);
				}
				else if (m_ActionForCleaning == EmbeddedDataReader.ReadInt32(139240))
				{
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139244), EmbeddedDataReader.ReadInt32(139248), null);
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139252), EmbeddedDataReader.ReadInt32(139256), null);
				}
				else if (m_ActionForCleaning == EmbeddedDataReader.ReadInt32(139260))
				{
					// Both calls receive the same scaled duration.
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139264), _scaledDuration, null);
					InstanceHolder0994.SetValue(this, _cycleNumber, EmbeddedDataReader.ReadInt32(139268), _scaledDuration, null);
				}
			}
		}
		#endregion Methods
	}

	#endregion Machining Function
}
