/*
 * Interprets the G951 command, which either switches on a synchronised drive between a tool
 * spindle and a workpiece spindle or switches it off. On activation it reads the face count,
 * cutter count, rotation sense, angle offset, tool, corrector, workpiece spindle, direction and
 * speed, and a signed ratio. From these it derives a speed ratio of cutters to faces times the
 * absolute ratio, sets it as the spindle synchronisation ratio, then starts the workpiece spindle
 * and the signed tool spindle. On any other activation value it only emits the output string and
 * applies the machining mode variations.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	// The attributes register the function under help ident G951 and declare its parameter letters
	// in LineOrder; entries with IsOptional false (A, B, C, M, S) are declared as required.
	[Function(Name = "ISOAnalyzerG951_PolygonningMode", HelpIdent = "G951")]
	[MacroParameters(ParameterName = "ActivationMode", KeyName = "A", Name = "ISOAnalyzerSpecialFunctionActivationParameterName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_A_ALL.png", Description = "ISOAnalyzerSpecialFunctionActivationParameterDescription", IsOptional = false, LineOrder = 1, ParameterType = typeof(int), UnitType = EnumUnitType.None)]
	[MacroParameters(ParameterName = "NumberOfFacesOnPart", KeyName = "B", Name = "ISOAnalyzerPolygoningFunctionFaceNumberName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_B_ALL.png", Description = "ISOAnalyzerPolygoningFunctionFaceNumberDescription", IsOptional = false, LineOrder = 2, ParameterType = typeof(int), UnitType = EnumUnitType.None)]
	[MacroParameters(ParameterName = "NumberOfCutterOnTool", KeyName = "C", Name = "ISOAnalyzerPolygoningFunctionCuttingEdgeNumberName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_C_ALL.png", Description = "ISOAnalyzerPolygoningFunctionCuttingEdgeNumberDescription", IsOptional = false, LineOrder = 3, ParameterType = typeof(int), UnitType = EnumUnitType.None)]
	[MacroParameters(ParameterName = "SensRotationTool", KeyName = "E", Name = "ISOAnalyzerSpecialFunctionToolRotationName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_E_ALL.png", Description = "ISOAnalyzerSpecialFunctionToolRotationDescription", IsOptional = true, LineOrder = 4, ParameterType = typeof(int), UnitType = EnumUnitType.None)]
	[MacroParameters(ParameterName = "AngleOffset", KeyName = "F", DefaultText="0", Name = "ISOAnalyzerSpecialFunctionDephasingName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_F_ALL.png", Description = "ISOAnalyzerSpecialFunctionDephasingDescription", IsOptional = true, LineOrder = 5, ParameterType = typeof(double), UnitType = EnumUnitType.Angle)]
	[MacroParameters(ParameterName = "MaterialOrderRotation", KeyName = "M", Name = "ISOAnalyzerSpecialFunctionMaterialSpindleName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_M_ALL.png", Description = "ISOAnalyzerSpecialFunctionMaterialSpindleDescription", IsOptional = false, LineOrder = 6, ParameterType = typeof(int), UnitType = EnumUnitType.None)]
	[MacroParameters(ParameterName = "MaterialSpindleSpeed", KeyName = "S", Name = "ISOAnalyzerSpecialFunctionMaterialSpeedName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_S_ALL.png", Description = "ISOAnalyzerSpecialFunctionMaterialSpeedDescription", IsOptional = false, LineOrder = 7, ParameterType = typeof(int), UnitType = EnumUnitType.SpindleSpeed)]
	[MacroParameters(ParameterName = "ToolNumber", KeyName = "T", Name = "ISOAnalyzerSpecialFunctionToolNumberName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_T_ALL.png", Description = "ISOAnalyzerSpecialFunctionToolNumberDescription", IsOptional = true, LineOrder = 8, ParameterType = typeof(int), UnitType = EnumUnitType.None)]
	[MacroParameters(ParameterName = "CorrectorToolNumber", KeyName = "D", DefaultText="0", Name = "ISOAnalyzerSpecialFunctionToolCorrectorName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_D_ALL.png", Description = "ISOAnalyzerSpecialFunctionToolCorrectorDescription", IsOptional = true, LineOrder = 9, ParameterType = typeof(int), UnitType = EnumUnitType.None)]
	[MacroParameters(ParameterName = "PersonalToolRatio", KeyName = "R", Name = "ISOAnalyzerSpecialFunctionCustomerRatioName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G951_R_ALL.png", Description = "ISOAnalyzerSpecialFunctionCustomerRatioDescription", IsOptional = true, LineOrder = 10, ParameterType = typeof(double), UnitType = EnumUnitType.None)]
	public partial class G951_PolygonningMode : MacroFunctionBase
	{
		private int m_nActivationMode;
		private int m_nNumberOfFacesOnPart;
		private int m_nNumberOfCutterOnTool;
		private int m_nToolCorrector;
		private int m_nToolRotationSense;
		private double m_dAngleOffset;
		private int m_nMaterialOrderRotation;
		private double m_dCustomerRatio;
		private int m_nMaterialSpindleSpeed;
		private int m_nTool;
		// Holds +1 or -1, taken from the sign of the customer ratio, because the synchronisation
		// ratio itself is sent as an absolute value.
		private int m_nRatioSign;
		// Cutter count divided by face count, before the customer ratio is applied.
		private double m_dPolygonningRatio;
		// The value passed to SetSpindleSynchronisationRatio: the polygonning ratio times the
		// absolute customer ratio.
		private double m_dToolSpindleRatio;
		private int m_nMachiningMode;
		// Sign applied to the tool spindle speed, combining the rotation sense (E) with the ratio
		// sign.
		private int m_nToolRotationDirection;
		// Workpiece spindle number, the hundreds part of M, or variable 2 when M is absent.
		private int m_nMaterialSpindle;
		private int m_nToolSpindleSpeed;
		private int m_nToolSpindle;
		// +1 for rotation code 3, -1 for code 4; without M it is +1.
		private int m_nMaterialRotationDirection;

		public G951_PolygonningMode()
		{
		}

		// Each code element gets a new instance filled from its own parameters, so the per-call
		// fields start from their defaults every time.
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G951_PolygonningMode function = new G951_PolygonningMode();
			function.FillParametersData(_FunctionCodeElement);
			return function;
		}

		/// <summary>
		/// Fonction principale de l'interpretation
		/// </summary>
		protected override void InterpreteFunction()
		{
			// The channel is needed only to look up the tool currently active on it, which
			// supplies the T and D defaults.
			var oInterpretationChannel = m_oChannelService.GetInterpretationChannel(m_oExecution.ChannelNumber, m_oExecution.RestartChannelNumber);
			// The machining mode is captured up front because both the activation and deactivation
			// paths apply its variations: activation before the spindle speeds, deactivation last.
			m_nMachiningMode = (int)m_oExecution.GetVariableValue(1, 0.0, false, false);
			ActiveToolValue activeToolValue = m_oActiveToolService.GetActualActiveTool(oInterpretationChannel);
			// A is limited to 0..1 and has no default value.
			InterpreteIntegerParameter(this, ref m_nActivationMode, genG951ISO.ActivationMode.ParameterName, genG951ISO.ActivationMode.IsOptional, true, null, 0, 1);

			if (m_nActivationMode == ActivationMode.ModeActivate)
			{
				// Face count and cutter count are each limited to 1..99, so the division below
				// never sees a zero face count.
				InterpreteIntegerParameter(this, ref m_nNumberOfFacesOnPart, genG951ISO.PolygonningNumberOfFacesPart.ParameterName, genG951ISO.PolygonningNumberOfFacesPart.IsOptional, true, null, 1, 99.0);
				InterpreteIntegerParameter(this, ref m_nNumberOfCutterOnTool, genG951ISO.PolygonningNumberOfCuttingOutil.ParameterName, genG951ISO.PolygonningNumberOfCuttingOutil.IsOptional, true, null, 1, 99.0);
				// E defaults to clockwise when omitted.
				InterpreteIntegerParameter(this, ref m_nToolRotationSense, genG951ISO.ToolRotation.ParameterName, genG951ISO.ToolRotation.IsOptional, true, ToolRotationSense.Clockwise, ToolRotationSense.Clockwise, ToolRotationSense.CounterClockwise);
				// F is an angle limited to -360..360 and defaults to 0.
				InterpreteDoubleParameter(this, ref m_dAngleOffset, genG951ISO.Dephasing.ParameterName, genG951ISO.Dephasing.IsOptional, false, false, false, 0.0, -360, 360);
				// T defaults to the tool active on the channel.
				InterpreteIntegerParameter(this, ref m_nTool, genG951ISO.Tool.ParameterName, genG951ISO.Tool.IsOptional, true, activeToolValue.ToolNumber, 1.0, 99.0);
				// An explicit T makes D default to 0, so the corrector of the previously active
				// tool is not carried over to a different tool.
				if (ExistParameter(this, genG951ISO.Tool.ParameterName))
				{
					InterpreteIntegerParameter(this, ref m_nToolCorrector, genG951ISO.ToolCorrector.ParameterName, genG951ISO.ToolCorrector.IsOptional, true, 0.0, 0.0, 99.0);
				}
				else
				{
					InterpreteIntegerParameter(this, ref m_nToolCorrector, genG951ISO.ToolCorrector.ParameterName, genG951ISO.ToolCorrector.IsOptional, true, activeToolValue.ToolCorrector, 0.0, 99.0);
				}
				// The tool is selected here and its offset applied only after the spindle data is
				// read.
				SelectTool(m_nTool, m_nToolCorrector);

				if (ExistParameter(this, genG951ISO.MaterialOrderRotation.ParameterName))
				{
					InterpreteIntegerParameter(this, ref m_nMaterialOrderRotation, genG951ISO.MaterialOrderRotation.ParameterName, genG951ISO.MaterialOrderRotation.IsOptional, true, null, 0, 999);
					// M packs spindle and direction: M103 gives spindle 1 and code 3 (direction
					// +1), M204 gives spindle 2 and code 4 (direction -1).
					m_nMaterialSpindle = (int)Math.Floor(m_nMaterialOrderRotation / 100.0);
					int nRotationCode = m_nMaterialOrderRotation - m_nMaterialSpindle * 100;
					if (nRotationCode == 3)
					{
						m_nMaterialRotationDirection = 1;
					}
					else if (nRotationCode == 4)
					{
						m_nMaterialRotationDirection = -1;
					}
					else
					{
						// Any other code is reported with the parameter name followed by the raw M
						// value; the direction is not set on this path.
						List<object> arrParameters = new List<object>();
						arrParameters.Add(genG951ISO.MaterialOrderRotation.ParameterName + m_nMaterialOrderRotation.ToString());
						ErrorMessageWithParameters(this, "EPC_AD3586_1", arrParameters);
					}
				}
				else
				{
					m_nMaterialSpindle = (int)m_oExecution.GetVariableValue(2, 0.0, false, false);
					m_nMaterialRotationDirection = 1;
				}

				if (ExistParameter(this, genG951ISO.WorkPieceSpindleSpeed.ParameterName))
				{
					InterpreteIntegerParameter(this, ref m_nMaterialSpindleSpeed, genG951ISO.WorkPieceSpindleSpeed.ParameterName, genG951ISO.WorkPieceSpindleSpeed.IsOptional, true, null, 1.0, 5000.0);
					// S is given as a magnitude of 1..5000; a negative workpiece direction turns
					// it negative, for example M104 S1200 gives -1200.
					if (m_nMaterialRotationDirection == IndexDirection.Negative)
					{
						m_nMaterialSpindleSpeed *= IndexDirection.Negative;
					}
				}
				else
				{
					// Without S, the speed is read from the spindle register named by the
					// parameter name plus the spindle number and truncated to an integer.
					string sVariable = genG951ISO.WorkPieceSpindleSpeed.ParameterName + m_nMaterialSpindle.ToString();
					SpindleRegister oSpindleSpeed = GetSpindleRegister(this, sVariable);
					m_nMaterialSpindleSpeed = (int)ConvertSpindleRegisterToDoubleValue(this, oSpindleSpeed);
				}

				ApplyToolOffset(m_nTool, m_nToolCorrector);

				// R defaults to ActivePersonalToolRatio and is limited to -10..10.
				InterpreteDoubleParameter(this, ref m_dCustomerRatio, genG951ISO.Ratio.ParameterName, genG951ISO.Ratio.IsOptional, false, false, false, ActivePersonalToolRatio, -10.0, 10.0);
				// A zero ratio is reported because it would give a zero synchronisation ratio and
				// has no sign.
				if (m_dCustomerRatio == 0.0)
				{
					List<object> arrParameters = new List<object>();
					arrParameters.Add(genG951ISO.Ratio.ParameterName + m_dCustomerRatio.ToString());
					ErrorMessageWithParameters(this, "EPC_AD3586_1", arrParameters);
				}
				if (m_dCustomerRatio > 0.0)
				{
					m_nRatioSign = 1;
				}
				else
				{
					m_nRatioSign = -1;
				}
				// Counterclockwise multiplies the ratio sign by IndexDirection.Negative; clockwise
				// uses the ratio sign alone.
				if (m_nToolRotationSense == ToolRotationSense.CounterClockwise)
				{
					m_nToolRotationDirection = IndexDirection.Negative * m_nRatioSign;
				}
				else
				{
					m_nToolRotationDirection = m_nRatioSign;
				}

				// The cast forces floating division: 2 cutters and 6 faces give 0.333..., where
				// integer division would give 0; with R = -1.5 the synchronisation ratio becomes
				// 0.5.
				m_dPolygonningRatio = m_nNumberOfCutterOnTool / (double)m_nNumberOfFacesOnPart;
				m_dToolSpindleRatio = m_dPolygonningRatio * Math.Abs(m_dCustomerRatio);
				SetSpindleSynchronisationRatio(this, m_dToolSpindleRatio, 0.0);
				// Tool spindle number and speed come from execution variables 3 and 4, not from
				// the G951 parameters.
				m_nToolSpindle = (int)m_oExecution.GetVariableValue(3, 0.0, false, false);
				m_nToolSpindleSpeed = (int)m_oExecution.GetVariableValue(4, 0.0, false, false);
				// On activation the machining mode variations are applied before either spindle is
				// started.
				ApplyMachiningModeVariations(this, m_nMachiningMode);
				ActiveMaterialSpindleSpeed(this, m_nMaterialSpindle, m_nMaterialSpindleSpeed);
				// The tool speed is signed by the combined direction and carries the angle offset
				// and the workpiece spindle it follows.
				ActiveToolSpindleSpeed(this, m_nToolSpindle, m_nToolSpindleSpeed * m_nToolRotationDirection, m_dAngleOffset, m_nMaterialSpindle);
				// Returning here keeps the deactivation steps below from running after an
				// activation.
				return;
			}
			// Deactivation path: the output string is emitted first, then the machining mode
			// variations captured at the start.
			SendOutputString(this);
			ApplyMachiningModeVariations(this, m_nMachiningMode);
		}
	}
}
