using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>
	/// Coolant Management Function for DECO
	/// </summary>
	[Function(HelpIdent = "G908", PostProcessor = true, Name = "ISOAnalyzerG908_CoolantManagementFunctionName"),
    MacroParameters(KeyName = "B", ParameterName = "StandardCoolantValveToolSystem1", LineOrder = 2, Name = "ISOAnalyzerStandardCoolantValveToolSystem1Name", Description = "ISOAnalyzerStandardCoolantValveToolSystem1Description", IsOptional = true, ParameterType = typeof(int), UnitType = EnumUnitType.None, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_B_PTO.png"),
    MacroParameters(KeyName = "C", ParameterName = "StandardCoolantValveToolSystem2", LineOrder = 3, Name = "ISOAnalyzerStandardCoolantValveToolSystem2Name", Description = "ISOAnalyzerStandardCoolantValveToolSystem2Description", IsOptional = true, ParameterType = typeof(int), UnitType = EnumUnitType.None, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_C_PTO.png"),
    MacroParameters(KeyName = "D", ParameterName = "StandardCoolantValveExtractor", LineOrder = 4, Name = "ISOAnalyzerStandardCoolantValveExtractorName", Description = "ISOAnalyzerStandardCoolantValveExtractorDescription", IsOptional = true, ParameterType = typeof(int), UnitType = EnumUnitType.None, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_D_PTO.png"),
    MacroParameters(KeyName = "E", ParameterName = "StandardCoolantValveCounterSpindle", LineOrder = 5, Name = "ISOAnalyzerStandardCoolantValveCounterSpindleName", Description = "ISOAnalyzerStandardCoolantValveCounterSpindleDescription", IsOptional = true, ParameterType = typeof(int), UnitType = EnumUnitType.None, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_E_PTO.png"),
    MacroParameters(KeyName = "F", ParameterName = "StandardCoolantValveBlockBackOperation", LineOrder = 6, Name = "ISOAnalyzerStandardCoolantValveBlockBackOperationName", Description = "ISOAnalyzerStandardCoolantValveBlockBackOperationDescription", IsOptional = true, ParameterType = typeof(int), UnitType = EnumUnitType.None, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_F_PTO.png"),
    MacroParameters(KeyName = "H", ParameterName = "StandardCoolantValveSlidingMetalSheet", LineOrder = 7, Name = "ISOAnalyzerStandardCoolantValveSlidingMetalSheetName", Description = "ISOAnalyzerStandardCoolantValveSlidingMetalSheetDescription", IsOptional = true, ParameterType = typeof(int), UnitType = EnumUnitType.None, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_H_PTO.png"),
    MacroParameters(KeyName = "I", ParameterName = "StandardCoolantValveSlidingZ2", LineOrder = 8, Name = "ISOAnalyzerStandardCoolantValveSlidingZ2Name", Description = "ISOAnalyzerStandardCoolantValveSlidingZ2Description", IsOptional = true, ParameterType = typeof(int), UnitType = EnumUnitType.None, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_I_PTO.png"),
    MacroParameters(KeyName = "J", ParameterName = "StandardCoolantValveCleaningToolSystem1And2", LineOrder = 9, Name = "ISOAnalyzerStandardCoolantValveCleaningToolSystem1And2Name", Description = "ISOAnalyzerStandardCoolantValveCleaningToolSystem1And2Description", IsOptional = true, ParameterType = typeof(int), UnitType = EnumUnitType.None, Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_J_PTO.png")]

	public partial class G908_PP_SwissDECO_CoolantManagement : G908_PP_BASE_SWISS_CoolantManagement
	{
		// Holds no state of its own. Working instances come from CreateInstance, which uses this
		// constructor.
		public G908_PP_SwissDECO_CoolantManagement()
		{

		}

		// Returns a new instance bound to the given code element, so each G908 occurrence is
		// interpreted with its own fields. Nothing from the current instance is carried over.
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G908_PP_SwissDECO_CoolantManagement _Function = new G908_PP_SwissDECO_CoolantManagement();
			_Function.FunctionCodeElement = _FunctionCodeElement;

			return _Function;
		}

		// Runs the base interpretation before adding the SwissDECO outputs. It ends with
		// CompleteInterpretation once every present parameter has been mapped.
		protected override void InterpreteFunction()
		{
			// Lets the shared Swiss coolant logic process the call before the variant-specific
			// outputs below are set.
			base.InterpreteFunction();

			#region Repere generat per ISOAnalyzer

			// Each block is guarded by ExistParameter, so an omitted optional letter produces no
			// output at all rather than a 0. For example, a call with only C1 touches just the
			// ToolSystem2 output.
			if (ExistParameter(PARAMETER_StandardCoolantValve_ToolSystem_1))
			{
				SetStandardCoolantValveToolSystem1();
			}

			if (ExistParameter(PARAMETER_StandardCoolantValve_ToolSystem_2))
			{
				SetStandardCoolantValveToolSystem2();
			}

			if (ExistParameter(PARAMETER_StandardCoolantValve_Extractor))
			{
				SetStandardCoolantValveExtractor();
			}

			if (ExistParameter(PARAMETER_StandardCoolantValve_CounterSpindle))
			{
				SetStandardCoolantValveCounterSpindle();
			}

			if (ExistParameter(PARAMETER_StandardCoolantValve_BlockBackOperation))
			{
				SetStandardCoolantValveBlockBackOperation();
			}

			if (ExistParameter(PARAMETER_StandardCoolantValve_SlidingMetalSheet))
			{
				SetStandardCoolantValveSlidingMetalSheet();
			}

			if (ExistParameter(PARAMETER_StandardCoolantValve_SlidingZ2))
			{
				SetStandardCoolantValveSlidingZ2();
			}

			if (ExistParameter(PARAMETER_StandardCoolantValve_CleaningToolSystem_1_And_2))
			{
				SetStandardCoolantValveCleaningToolSystem1And2();
			}
            #endregion

			// Called only after all eight setters have had their chance, so it sees every output
			// parameter set above.
			CompleteInterpretation();
        }

        // Validates the eight parameters and stores their values in the fields that the setters
        // read later.
        protected override void ControlAndInitializeParameters()
		{
            // The base checks run first, so its own parameters are handled before these eight.
            base.ControlAndInitializeParameters();

            #region Repere generat per ISOAnalyzer
            // With isIntegerValue set, the value is checked as a whole number, matching the int
            // type the attributes declare. The ref field receives the value the setter compares
            // against.
            DoubleControl(ref m_StandardCoolantValveToolSystem1, PARAMETER_StandardCoolantValve_ToolSystem_1, isIntegerValue: true);
			DoubleControl(ref m_StandardCoolantValveToolSystem2, PARAMETER_StandardCoolantValve_ToolSystem_2, isIntegerValue: true);
			DoubleControl(ref m_StandardCoolantValveExtractor, PARAMETER_StandardCoolantValve_Extractor, isIntegerValue: true);
			DoubleControl(ref m_StandardCoolantValveCounterSpindle, PARAMETER_StandardCoolantValve_CounterSpindle, isIntegerValue: true);			
			DoubleControl(ref m_StandardCoolantValveBlockBackOperation, PARAMETER_StandardCoolantValve_BlockBackOperation, isIntegerValue: true);
			DoubleControl(ref m_StandardCoolantValveSlidingMetalSheet, PARAMETER_StandardCoolantValve_SlidingMetalSheet, isIntegerValue: true);			
			DoubleControl(ref m_StandardCoolantValveSlidingZ2, PARAMETER_StandardCoolantValve_SlidingZ2, isIntegerValue: true);
			DoubleControl(ref m_StandardCoolantValveCleaningToolSystem1And2, PARAMETER_StandardCoolantValve_CleaningToolSystem_1_And_2, isIntegerValue: true);
            #endregion
        }

        // Maps B onto the C4 ToolSystem1 output. If the value is 0, the output is set to 0 and the
        // method returns early, so the ON check is never reached. A value equal to
        // PARAMETER_VALUE_ON sets the output to 1. Any other value leaves the output unset.
        private void SetStandardCoolantValveToolSystem1()
        {
			if(m_StandardCoolantValveToolSystem1 == 0)
            {
				SetParameter(PARAMETER_StandardCoolantValveToolSystem1_SwissDECO_C4, 0);
				return;
            }

			// This is reached only for nonzero values. A value matching neither case falls through
			// without calling SetParameter.
			if(m_StandardCoolantValveToolSystem1 == PARAMETER_VALUE_ON)
            {
				SetParameter(PARAMETER_StandardCoolantValveToolSystem1_SwissDECO_C4, 1);
            }
        }

		// Maps C onto the C8 ToolSystem2 output with the same 0 and ON rule as B. Other values set
		// nothing.
		private void SetStandardCoolantValveToolSystem2()
		{
			if (m_StandardCoolantValveToolSystem2 == 0)
			{
				SetParameter(PARAMETER_StandardCoolantValveToolSystem2_SwissDECO_C8, 0);
				return;
			}

			if (m_StandardCoolantValveToolSystem2 == PARAMETER_VALUE_ON)
			{
				SetParameter(PARAMETER_StandardCoolantValveToolSystem2_SwissDECO_C8, 1);
			}
		}

		// Maps D onto the Extractor C5 output. For example, D0 writes 0, D equal to
		// PARAMETER_VALUE_ON writes 1, and any other value writes nothing.
		private void SetStandardCoolantValveExtractor()
		{
			if (m_StandardCoolantValveExtractor == 0)
			{
				SetParameter(PARAMETER_StandardCoolantValveExtractor_SwissDECO_C5, 0);
				return;
			}

			if (m_StandardCoolantValveExtractor == PARAMETER_VALUE_ON)
			{
				SetParameter(PARAMETER_StandardCoolantValveExtractor_SwissDECO_C5, 1);
			}
		}

		// Maps E onto the CounterSpindle C5 output. This output parameter is distinct from the
		// Extractor and SlidingMetalSheet outputs, even though they share the C5 suffix.
		private void SetStandardCoolantValveCounterSpindle()
		{
			if (m_StandardCoolantValveCounterSpindle == 0)
			{
				SetParameter(PARAMETER_StandardCoolantValveCounterSpindle_SwissDECO_C5, 0);
				return;
			}

			if (m_StandardCoolantValveCounterSpindle == PARAMETER_VALUE_ON)
			{
				SetParameter(PARAMETER_StandardCoolantValveCounterSpindle_SwissDECO_C5, 1);
			}
		}

		// Maps F onto the BlockBackOperation C8 output. As in every setter here, the 0 case
		// returns before the ON comparison.
		private void SetStandardCoolantValveBlockBackOperation()
		{
			if (m_StandardCoolantValveBlockBackOperation == 0)
			{
				SetParameter(PARAMETER_StandardCoolantValveBlockBackOperation_SwissDECO_C8, 0);
				return;
			}

			if (m_StandardCoolantValveBlockBackOperation == PARAMETER_VALUE_ON)
			{
				SetParameter(PARAMETER_StandardCoolantValveBlockBackOperation_SwissDECO_C8, 1);
			}
		}

		// Maps H onto the SlidingMetalSheet C5 output. The value comes from the field filled by
		// DoubleControl for H.
		private void SetStandardCoolantValveSlidingMetalSheet()
		{
			if (m_StandardCoolantValveSlidingMetalSheet == 0)
			{
				SetParameter(PARAMETER_StandardCoolantValveSlidingMetalSheet_SwissDECO_C5, 0);
				return;
			}

			if (m_StandardCoolantValveSlidingMetalSheet == PARAMETER_VALUE_ON)
			{
				SetParameter(PARAMETER_StandardCoolantValveSlidingMetalSheet_SwissDECO_C5, 1);
			}
		}

		private void SetStandardCoolantValveSlidingZ2()
		{
			if (m_StandardCoolantValveSlidingZ2 == 0)
			{
				SetParameter(PARAMETER_StandardCoolantValveSlidingZ2_SwissDECO_C8, 0);
				return;
			}

			if (m_StandardCoolantValveSlidingZ2 == PARAMETER_VALUE_ON)
			{
				SetParameter(PARAMETER_StandardCoolantValveSlidingZ2_SwissDECO_C8, 1);
			}
		}

		// Maps J onto the C4 output for cleaning tool systems 1 and 2. It is the last setter that
		// InterpreteFunction runs before CompleteInterpretation.
		private void SetStandardCoolantValveCleaningToolSystem1And2()
		{
			if (m_StandardCoolantValveCleaningToolSystem1And2 == 0)
			{
				SetParameter(PARAMETER_StandardCoolantValveCleaningToolSystem1And2_SwissDECO_C4, 0);
				return;
			}

			// Only an exact match with PARAMETER_VALUE_ON writes 1. Any other nonzero value ends
			// the method with no output set.
			if (m_StandardCoolantValveCleaningToolSystem1And2 == PARAMETER_VALUE_ON)
			{
				SetParameter(PARAMETER_StandardCoolantValveCleaningToolSystem1And2_SwissDECO_C4, 1);
			}
		}
	}
}
