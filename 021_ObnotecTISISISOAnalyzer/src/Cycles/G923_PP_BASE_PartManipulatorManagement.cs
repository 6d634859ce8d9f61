/*
 * Interprets a G923 part-manipulator block. It checks which key letters appear together, lets a
 * derived class run four handling hooks, reads keys H and O to W into fields, and turns each
 * present key into integer or double parameter writes. Control runs from InterpreteFunction into
 * CheckFunctionType, then the hooks, then the reads, then three write passes: a direct write per
 * action key, the U dwell, and a follow-up write when a check key matches a looked-up constant.
 * The protected fields are the state shared between the reads and the writes, and derived classes
 * can see them. Every integer code written comes from InterpreterRuntime.NumericConstants, so the
 * emitted codes change there and not in this class.
 */
using System.Collections.Generic;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	// Each attribute declares one optional key of the block with its parameter name, value type,
	// unit and help image. Every key is an int except U, which is a double in milliseconds with
	// default text 0. The code below finds keys by their letter strings, so a renamed KeyName must
	// also be changed in every ReadIntParameter and IsParameterPresent call that uses it.
	[FunctionAttribute(Name = "ISOAnalyzerG923PartManipulatorManagement", HelpIdent = "G923", PostProcessor = true)]
	[MacroParametersAttribute(LineOrder = 1, KeyName = "H", ParameterName = "ChuckManipulatorState",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_H_PTO.png",
		Description = "ISOAnalyzerG923_ChuckManipulatorStateDescription", UnitType = EnumUnitType.None,
		IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerG923_ChuckManipulatorStateName")]
	[MacroParametersAttribute(LineOrder = 8, KeyName = "O", ParameterName = "MovingForwardEjectorLongPart",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_O_PTO.png",
		Description = "ISOAnalyzerG923_MovingForwardEjectorLongPartDescription", UnitType = EnumUnitType.None,
		IsOptional = true, ParameterType = typeof(int),
		Name = "ISOAnalyzerG923_MovingForwardEjectorLongPartName")]
	[MacroParametersAttribute(LineOrder = 9, KeyName = "P", ParameterName = "CheckPositionEjectorLongPart",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_P_PTO.png",
		Description = "ISOAnalyzerG923_CheckPositionEjectorLongPartDescription", UnitType = EnumUnitType.None,
		IsOptional = true, ParameterType = typeof(int),
		Name = "ISOAnalyzerG923_CheckPositionEjectorLongPartName")]
	[MacroParametersAttribute(LineOrder = 10, KeyName = "Q", ParameterName = "MovingForwardExitLongPart",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_Q_PTO.png",
		Description = "ISOAnalyzerG923_MovingForwardExitLongPartDescription", UnitType = EnumUnitType.None,
		IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerG923_MovingForwardExitLongPartName")]
	[MacroParametersAttribute(LineOrder = 11, KeyName = "R", ParameterName = "CheckExitLongPart",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_R_PTO.png",
		Description = "ISOAnalyzerG923_CheckExitLongPartDescription", UnitType = EnumUnitType.None,
		IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerG923_CheckExitLongPartName")]
	[MacroParametersAttribute(LineOrder = 12, KeyName = "S", ParameterName = "OpeningDoorExitLongPart",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_S_PTO.png",
		Description = "ISOAnalyzerG923_OpeningDoorExitLongPartDescription", UnitType = EnumUnitType.None,
		IsOptional = true, ParameterType = typeof(int),
		Name = "ISOAnalyzerG923_OpeningDoorExitLongPartName")]
	[MacroParametersAttribute(LineOrder = 13, KeyName = "T", ParameterName = "CheckDoorExitLongPart",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_T_PTO.png",
		Description = "ISOAnalyzerG923_CheckDoorExitLongPartDescription", UnitType = EnumUnitType.None,
		IsOptional = true, ParameterType = typeof(int),
		Name = "ISOAnalyzerG923_CheckDoorExitLongPartName")]
	[MacroParametersAttribute(LineOrder = 16, KeyName = "U", ParameterName = "DwellAfterPneumaticAction",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_U_PTO.png",
		Description = "ISOAnalyzerG923_DwellAfterPneumaticActionDescription", UnitType = EnumUnitType.MilliTime,
		DefaultText = "0", IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerG923_DwellAfterPneumaticActionName")]
	[MacroParametersAttribute(LineOrder = 14, KeyName = "V", ParameterName = "TiltLongPart",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_V_PTO.png",
		Description = "ISOAnalyzerG923_TiltLongPartDescription", UnitType = EnumUnitType.None,
		IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerG923_TiltLongPartName")]
	[MacroParametersAttribute(LineOrder = 15, KeyName = "W", ParameterName = "CheckTiltLongPart",
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_W_PTO.png",
		Description = "ISOAnalyzerG923_CheckTiltLongPartDescription", UnitType = EnumUnitType.None,
		IsOptional = true, ParameterType = typeof(int), Name = "ISOAnalyzerG923_CheckTiltLongPartName")]
	public abstract partial class G923_PP_BASE_PartManipulatorManagement : MacroFunctionBase
	{
		// The decoded key values live in these fields. The Read calls fill them, and the write
		// passes compare them against 0 or a looked-up constant. A field keeps its default of 0
		// until a read sets it.
		protected int m_ChuckManipulatorState = default;
		protected int m_MovingForwardEjectorLongPart = default;
		protected int m_CheckPositionEjectorLongPart = default;
		protected int m_MovingForwardExitLongPart = default;
		protected int m_CheckExitLongPart = default;
		protected int m_OpeningDoorExitLongPart = default;
		protected int m_CheckDoorExitLongPart = default;
		// Holds key U, not a key named Dwell. It is read with a lower bound of 0 in MilliTime
		// units and written back unchanged only when U is present.
		protected double m_Dwell = default;
		protected int m_TiltLongPart = default;
		protected int m_CheckTiltLongPart = default;

		// The steps run in a fixed order: validate, run the hooks, read, then write. The write
		// passes depend on the fields being filled by the reads just above them.
		protected override void InterpreteFunction()
		{
			// Validation only records errors. Nothing in this method tests whether any were added
			// before it goes on to the hooks and writes.
			CheckFunctionType();

			// The four hooks run on every block, and they run before the reads below. When they
			// execute, the fields have not yet been filled from this block.
			EjectorManagement();
			ArmManipulatorManagement();
			DoorForManipulatorManagement();
			RecuperatorOfPartManagement();

			// Every int key is read with min 0 and max 1. U is read with only a lower bound of 0.
			ReadIntParameter(this, "H", ref m_ChuckManipulatorState, EnumUnitType.None, CheckParameterCount, min: 0, max: 1);
			ReadIntParameter(this, "O", ref m_MovingForwardEjectorLongPart, EnumUnitType.None, CheckParameterCount, min: 0, max: 1);
			ReadIntParameter(this, "P", ref m_CheckPositionEjectorLongPart, EnumUnitType.None, CheckParameterCount, min: 0, max: 1);
			ReadIntParameter(this, "Q", ref m_MovingForwardExitLongPart, EnumUnitType.None, CheckParameterCount, min: 0, max: 1);
			ReadIntParameter(this, "R", ref m_CheckExitLongPart, EnumUnitType.None, CheckParameterCount, min: 0, max: 1);
			ReadIntParameter(this, "S", ref m_OpeningDoorExitLongPart, EnumUnitType.None, CheckParameterCount, min: 0, max: 1);
			ReadIntParameter(this, "T", ref m_CheckDoorExitLongPart, EnumUnitType.None, CheckParameterCount, min: 0, max: 1);
			ReadDoubleParameter(this, "U", ref m_Dwell, EnumUnitType.MilliTime, CheckParameterCount, min: 0);
			ReadIntParameter(this, "V", ref m_TiltLongPart, EnumUnitType.None, CheckParameterCount, min: 0, max: 1);
			ReadIntParameter(this, "W", ref m_CheckTiltLongPart, EnumUnitType.None, CheckParameterCount, min: 0, max: 1);

			// For each action key, 0 selects one code and the looked-up constant selects another.
			// A value that matches neither writes nothing for that key. With H, only the constant
			// branch also calls CheckPresencePartInGripper, after its code is written.
			if (IsParameterPresent("H") == true)
			{
				if (m_ChuckManipulatorState == 0)
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129904));
				}
				else if (m_ChuckManipulatorState == InterpreterRuntime.NumericConstants.GetInt(129908))
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129912));
					CheckPresencePartInGripper();
				}
			}
			// O is written here whatever P holds. P only decides whether the second write for O
			// happens further down.
			if (IsParameterPresent("O") == true)
			{
				if (m_MovingForwardEjectorLongPart == 0)
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129916));
				}
				else if (m_MovingForwardEjectorLongPart == InterpreterRuntime.NumericConstants.GetInt(129920))
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129924));
				}
			}
			if (IsParameterPresent("Q") == true)
			{
				if (m_MovingForwardExitLongPart == 0)
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129928));
				}
				else if (m_MovingForwardExitLongPart == InterpreterRuntime.NumericConstants.GetInt(129932))
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129936));
				}
			}
			// Both S branches write three integer codes in a single call, where the other keys
			// write one.
			if (IsParameterPresent("S") == true)
			{
				if (m_OpeningDoorExitLongPart == 0)
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129940),
						InterpreterRuntime.NumericConstants.GetInt(129944),
						InterpreterRuntime.NumericConstants.GetInt(129948));
				}
				else if (m_OpeningDoorExitLongPart == InterpreterRuntime.NumericConstants.GetInt(129952))
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129956),
						InterpreterRuntime.NumericConstants.GetInt(129960),
						InterpreterRuntime.NumericConstants.GetInt(129964));
				}
			}
			// V follows the same two-way choice as H, O and Q, with one code per branch.
			if (IsParameterPresent("V") == true)
			{
				if (m_TiltLongPart == 0)
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129968));
				}
				else if (m_TiltLongPart == InterpreterRuntime.NumericConstants.GetInt(129972))
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129976));
				}
			}

			// The dwell is written only when U is given. If U is absent, this pass writes no
			// double, even though the field holds 0.
			if (IsParameterPresent("U") == true)
			{
				WriteDoubleParameter(m_Dwell);
			}

			// Si hay parámetros O y P hay que vigilar que el parámetro O se ajuste a P
			if (IsParameterPresent("O") == true && m_CheckPositionEjectorLongPart == InterpreterRuntime.NumericConstants.GetInt(129980))
			{
				// This block runs when O is present and the P field equals a looked-up constant.
				// Only P's field value is tested here, not whether P was present in the block.
				// CheckFunctionType reports P without O as an error, but P with O always reaches
				// this test.
				if (m_MovingForwardEjectorLongPart == 0)
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129984));
				}
				else if (m_MovingForwardEjectorLongPart == InterpreterRuntime.NumericConstants.GetInt(129988))
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(129992));
				}

				// A fixed looked-up double follows the re-emitted code and does not depend on U.
				// It is written even when O matched neither branch above.
				WriteDoubleParameter(InterpreterRuntime.NumericConstants.GetDouble(129996));
			}
			// Si hay parámetros Q y R hay que vigilar que el parámetro Q se ajuste a R
			if (IsParameterPresent("Q") == true && m_CheckExitLongPart == InterpreterRuntime.NumericConstants.GetInt(130004))
			{
				// Same pattern for Q gated by R: the Q code is written a second time from its own
				// constants, then a looked-up double follows.
				if (m_MovingForwardExitLongPart == 0)
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(130008));
				}
				else if (m_MovingForwardExitLongPart == InterpreterRuntime.NumericConstants.GetInt(130012))
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(130016));
				}

				// Fixed double for the Q and R pass, written whether or not a code was written
				// just above.
				WriteDoubleParameter(InterpreterRuntime.NumericConstants.GetDouble(130020));
			}
			// Si hay parámetros S y T hay que vigilar que el parámetro S se ajuste a T
			if (IsParameterPresent("S") == true && m_CheckDoorExitLongPart == InterpreterRuntime.NumericConstants.GetInt(130028))
			{
				// Same pattern for S gated by T, again writing three integer codes per branch.
				if (m_OpeningDoorExitLongPart == 0)
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(130032),
						InterpreterRuntime.NumericConstants.GetInt(130036),
						InterpreterRuntime.NumericConstants.GetInt(130040));
				}
				else if (m_OpeningDoorExitLongPart == InterpreterRuntime.NumericConstants.GetInt(130044))
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(130048),
						InterpreterRuntime.NumericConstants.GetInt(130052),
						InterpreterRuntime.NumericConstants.GetInt(130056));
				}

				// Fixed double for the S and T pass, written whatever the value of S.
				WriteDoubleParameter(InterpreterRuntime.NumericConstants.GetDouble(130060));
			}
			// Si hay parámetros V y W hay que vigilar que el parámetro V se ajuste a W
			if (IsParameterPresent("V") == true && m_CheckTiltLongPart == InterpreterRuntime.NumericConstants.GetInt(130068))
			{
				// Same pattern for V gated by W, but this pass writes three codes per branch,
				// while the first V pass wrote one.
				if (m_TiltLongPart == 0)
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(130072),
						InterpreterRuntime.NumericConstants.GetInt(130076),
						InterpreterRuntime.NumericConstants.GetInt(130080));
				}
				else if (m_TiltLongPart == InterpreterRuntime.NumericConstants.GetInt(130084))
				{
					WriteIntParameter(this, InterpreterRuntime.NumericConstants.GetInt(130088),
						InterpreterRuntime.NumericConstants.GetInt(130092),
						InterpreterRuntime.NumericConstants.GetInt(130096));
				}

				// Fixed double for the V and W pass, written whatever the value of V.
				WriteDoubleParameter(InterpreterRuntime.NumericConstants.GetDouble(130100));
			}
		}

		// Records syntax errors for the combination of keys in the block and writes nothing. It
		// checks three pairing rules, then a weighted count of keys against an upper and a lower
		// limit.
		private void CheckFunctionType()
		{
			// A check key without its action key is an error that names the missing action key.
			// For example, P without O reports O.
			if (IsParameterPresent("O") == false && IsParameterPresent("P") == true)
			{
				AddError(EnumSyntaxError.MacroNoMacroVariables,
					new List<object> { "O" });
			}
			if (IsParameterPresent("Q") == false && IsParameterPresent("R") == true)
			{
				AddError(EnumSyntaxError.MacroNoMacroVariables,
					new List<object> { "Q" });
			}
			if (IsParameterPresent("S") == false && IsParameterPresent("T") == true)
			{
				AddError(EnumSyntaxError.MacroNoMacroVariables,
					new List<object> { "S" });
			}

			// Each of the ten counters starts at a looked-up base value. A counter is replaced by
			// a second constant when its key is present, so the limits below depend only on which
			// keys appear, not on their values. Five of these keys are named by string-table
			// entries rather than letters.
			int iCountH = InterpreterRuntime.NumericConstants.GetInt(130108);
			int iCountExtra1 = InterpreterRuntime.NumericConstants.GetInt(130112);
			int iCountExtra2 = InterpreterRuntime.NumericConstants.GetInt(130116);
			int iCountExtra3 = InterpreterRuntime.NumericConstants.GetInt(130120);
			int iCountExtra4 = InterpreterRuntime.NumericConstants.GetInt(130124);
			int iCountExtra5 = InterpreterRuntime.NumericConstants.GetInt(130128);
			int iCountO = InterpreterRuntime.NumericConstants.GetInt(130132);
			int iCountQ = InterpreterRuntime.NumericConstants.GetInt(130136);
			int iCountS = InterpreterRuntime.NumericConstants.GetInt(130140);
			int iCountV = InterpreterRuntime.NumericConstants.GetInt(130144);

			// Only presence is tested here, so a key given as 0 counts the same as one given as 1.
			if (IsParameterPresent("H") == true)
			{
				iCountH = InterpreterRuntime.NumericConstants.GetInt(130148);
			}
			if (IsParameterPresent(InterpreterRuntime.StringTable.GetMessage(9080)) == true)
			{
				iCountExtra1 = InterpreterRuntime.NumericConstants.GetInt(130152);
			}
			if (IsParameterPresent(InterpreterRuntime.StringTable.GetMessage(9083)) == true)
			{
				iCountExtra2 = InterpreterRuntime.NumericConstants.GetInt(130156);
			}
			if (IsParameterPresent(InterpreterRuntime.StringTable.GetMessage(9086)) == true)
			{
				iCountExtra3 = InterpreterRuntime.NumericConstants.GetInt(130160);
			}
			if (IsParameterPresent(InterpreterRuntime.StringTable.GetMessage(7801)) == true)
			{
				iCountExtra4 = InterpreterRuntime.NumericConstants.GetInt(130164);
			}
			if (IsParameterPresent(InterpreterRuntime.StringTable.GetMessage(9092)) == true)
			{
				iCountExtra5 = InterpreterRuntime.NumericConstants.GetInt(130168);
			}
			if (IsParameterPresent("O") == true)
			{
				iCountO = InterpreterRuntime.NumericConstants.GetInt(130172);
			}
			if (IsParameterPresent("Q") == true)
			{
				iCountQ = InterpreterRuntime.NumericConstants.GetInt(130176);
			}
			if (IsParameterPresent("S") == true)
			{
				iCountS = InterpreterRuntime.NumericConstants.GetInt(130180);
			}
			if (IsParameterPresent("V") == true)
			{
				iCountV = InterpreterRuntime.NumericConstants.GetInt(130184);
			}

			// The sum of the ten weights is the single figure compared with both limits.
			int iCount = iCountH + iCountExtra1 + iCountExtra2 + iCountExtra3 + iCountExtra4 + iCountExtra5
				+ iCountO + iCountQ + iCountS + iCountV;
			// Above the upper limit, the code builds one string from each present key followed by
			// its integer value. The order is fixed: H, the five table keys, then O, Q, S and V.
			// For example, H=1 and O=0 give "H1O0", which is the single error argument.
			if (iCount > InterpreterRuntime.NumericConstants.GetInt(130188))
			{
				string strError = "";

				if (IsParameterPresent("H") == true)
				{
					// ParameterValue<int> reads the raw value from the block, not the field, which
					// the reads in InterpreteFunction have not yet filled.
					int iParameter = ParameterValue<int>("H");
					strError += "H" + iParameter;
				}
				if (IsParameterPresent(InterpreterRuntime.StringTable.GetMessage(9080)) == true)
				{
					int iParameter = ParameterValue<int>(InterpreterRuntime.StringTable.GetMessage(9080));
					strError += InterpreterRuntime.StringTable.GetMessage(9080) + iParameter;
				}
				if (IsParameterPresent(InterpreterRuntime.StringTable.GetMessage(9083)) == true)
				{
					int iParameter = ParameterValue<int>(InterpreterRuntime.StringTable.GetMessage(9083));
					strError += InterpreterRuntime.StringTable.GetMessage(9083) + iParameter;
				}
				if (IsParameterPresent(InterpreterRuntime.StringTable.GetMessage(9086)) == true)
				{
					int iParameter = ParameterValue<int>(InterpreterRuntime.StringTable.GetMessage(9086));
					strError += InterpreterRuntime.StringTable.GetMessage(9086) + iParameter;
				}
				if (IsParameterPresent(InterpreterRuntime.StringTable.GetMessage(7801)) == true)
				{
					int iParameter = ParameterValue<int>(InterpreterRuntime.StringTable.GetMessage(7801));
					strError += InterpreterRuntime.StringTable.GetMessage(7801) + iParameter;
				}
				if (IsParameterPresent(InterpreterRuntime.StringTable.GetMessage(9092)) == true)
				{
					int iParameter = ParameterValue<int>(InterpreterRuntime.StringTable.GetMessage(9092));
					strError += InterpreterRuntime.StringTable.GetMessage(9092) + iParameter;
				}
				if (IsParameterPresent("O") == true)
				{
					int iParameter = ParameterValue<int>("O");
					strError += "O" + iParameter;
				}
				if (IsParameterPresent("Q") == true)
				{
					int iParameter = ParameterValue<int>("Q");
					strError += "Q" + iParameter;
				}
				if (IsParameterPresent("S") == true)
				{
					int iParameter = ParameterValue<int>("S");
					strError += "S" + iParameter;
				}
				if (IsParameterPresent("V") == true)
				{
					int iParameter = ParameterValue<int>("V");
					strError += "V" + iParameter;
				}

				// One error carries every present counted key. Check keys P, R, T and W are not
				// part of the count and never appear in this string.
				AddError(EnumSyntaxError.MacroIllegalMacroVariables,
					new List<object> { strError });
			}
			else if (iCount < InterpreterRuntime.NumericConstants.GetInt(130192))
			{
				// Below the lower limit, the error is reported with an empty argument because no
				// single key is at fault.
				AddError(EnumSyntaxError.MacroNoMacroVariables,
					new List<object> { "" });
			}
		}

		// Hook for a derived class. InterpreteFunction calls it on every block, before any key is
		// read.
		public abstract void EjectorManagement();

		// Hook for a derived class, called unconditionally right after EjectorManagement.
		public abstract void ArmManipulatorManagement();

		// Hook for a derived class, called unconditionally right after ArmManipulatorManagement.
		public abstract void DoorForManipulatorManagement();

		// Hook for a derived class, called last of the four, before the first ReadIntParameter.
		public abstract void RecuperatorOfPartManagement();

		// Called only from the H branch, and only after that branch's code is written. It runs
		// when H equals the looked-up constant, not when H is 0 or absent.
		public abstract void CheckPresencePartInGripper();
	}
}
