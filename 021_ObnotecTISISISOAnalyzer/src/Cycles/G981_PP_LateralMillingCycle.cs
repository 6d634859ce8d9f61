/*
 * Interprets a G981 lateral milling cycle as a macro function and emits its moves. ReadParameters
 * fills the private fields from the code element, checks the machine axes and raises warnings for
 * bad combinations. PrepareCycle then applies the saved state, a feed limit, the part orientation
 * and a mode-specific setup. ApproachPart moves to X and to the depth from
 * CalculateProfunditySizing. For one action type only, MachineProfile feeds back by
 * CalculateReturnSizing and FinishCycle reapplies the saved state. The fields are shared state, so
 * ReadParameters must run before every later step.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	// Declares the thirteen cycle parameters by key letter (A, B, E, I, C, F, H, X, Y, Z, T, D, S)
	// in display order. X is the only non-optional one, and C, H, Y and D carry default text. Name
	// and Description are resource keys, not literal text.
	[MacroParameters(LineOrder= 1, ParameterName = "ActionType", KeyName = "A", ParameterType = typeof(int), IsOptional = true, Name="ISOAnalyzerLateralMillingActionTypeName", Description = "ISOAnalyzerLateralMillingActionTypeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_A_PTO.png")]
	[MacroParameters(LineOrder= 2, ParameterName = "MachiningType", KeyName = "B", ParameterType = typeof(int), IsOptional = true, UnitType = EnumUnitType.None, Name = "ISOAnalyzerMachiningTypeName", Description = "ISOAnalyzerMachiningTypeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_B_PTO.png")]
	[MacroParameters(LineOrder= 3, ParameterName = "MachiningMode", KeyName = "E", ParameterType = typeof(int), IsOptional = true, Name="ISOAnalyzerLateralMillingMachiningModeName", Description = "ISOAnalyzerLateralMillingMachiningModeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_E_PTO.png")]
	[MacroParameters(LineOrder= 4, ParameterName = "SensOfWork", KeyName = "I", ParameterType = typeof(int), IsOptional = true, UnitType = EnumUnitType.None, Name="ISOAnalyzerLateralMillingSensOfWorkName", Description = "ISOAnalyzerLateralMillingSensOfWorkDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_I_PTO.png")]
	[MacroParameters(LineOrder= 5, ParameterName = "Orientation", KeyName = "C", ParameterType = typeof(double), IsOptional = true, UnitType = EnumUnitType.Angle, DefaultText ="0", Name="ISOAnalyzerOrientationPartName", Description = "ISOAnalyzerOrientationPartDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_C_PTO.png")]
	[MacroParameters(LineOrder= 6, ParameterName = "MillingFeed", KeyName = "F", ParameterType = typeof(double), IsOptional = true, UnitType = EnumUnitType.Feed, Name="ISOAnalyzerMillingFeedName", Description = "ISOAnalyzerMillingFeedDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_F_PTO.png")]
	[MacroParameters(LineOrder= 7, ParameterName = "GrossDiameter", KeyName = "H", ParameterType = typeof(double), IsOptional = true, UnitType = EnumUnitType.Length, DefaultText ="#500", Name="ISOAnalyzerGrossDiameterName", Description = "ISOAnalyzerGrossDiameterDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_H_PTO.png")]
	[MacroParameters(LineOrder= 8, ParameterName = "XPosition", KeyName = "X", ParameterType = typeof(double), IsOptional = false, UnitType = EnumUnitType.Length, Name="ISOAnalyzerLateralMillingXPositionName", Description = "ISOAnalyzerLateralMillingXPositionDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_X_PTO.png")]
	[MacroParameters(LineOrder= 9, ParameterName = "SecurityValue", KeyName = "Y", ParameterType = typeof(double), IsOptional = true, UnitType = EnumUnitType.Length, DefaultText ="0.2", Name="ISOAnalyzerSecurityValueName", Description = "ISOAnalyzerSecurityValueDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_Y_PTO.png")]
	[MacroParameters(LineOrder= 10, ParameterName = "ZPosition", KeyName = "Z", ParameterType = typeof(double), IsOptional = true, UnitType = EnumUnitType.Length, Name="ISOAnalyzerLateralMillingZPositionName", Description = "ISOAnalyzerLateralMillingZPositionDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_Z_PTO.png")]
	[MacroParameters(LineOrder= 11, ParameterName = "ToolNumber", KeyName = "T", ParameterType = typeof(int), IsOptional = true, UnitType = EnumUnitType.None, Name="ISOAnalyzerSpecialFunctionToolNumberName", Description = "ISOAnalyzerSpecialFunctionToolNumberDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_T_PTO.png")]
	[MacroParameters(LineOrder= 12, ParameterName = "CorrectorToolNumber", KeyName = "D", ParameterType = typeof(int), IsOptional = true, DefaultText ="0", UnitType = EnumUnitType.None, Name="ISOAnalyzerSpecialFunctionToolCorrectorName", Description = "ISOAnalyzerSpecialFunctionToolCorrectorDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_D_PTO.png")]
	[MacroParameters(LineOrder= 13, ParameterName = "ToolSpindleSpeed", KeyName = "S", ParameterType = typeof(int), IsOptional = true, UnitType = EnumUnitType.SpindleSpeed, Name="ISOAnalyzerToolSpindleSpeedName", Description = "ISOAnalyzerToolSpindleSpeedDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G981_S_PTO.png")]
	[FunctionAttribute(HelpIdent = "G981", PostProcessor = true, Name = "ISOAnalyzerLateralMillingCycleFunctionName")]
	public class G981_PP_LateralMillingCycle : MacroFunctionBase
	{
		// Each of these fields is written by ReadParameters through ref arguments. Later steps
		// only read them, except iSavedState, which PrepareCycle and FinishCycle pass back to the
		// runtime.
		private int iActionType;
		private int cycleType;
		private int iMachiningMode;
		private int iSensOfWork;
		private double dOrientationOfPartAngle;
		private double dMillingFeed;
		private double dGrossDiameter;
		private double dXPosition;
		private double dSecurityValue;
		private double dZPosition;
		private int iToolNumber;
		private int iCorrectorOfPrincipalTool;
		private int iToolSpindleSpeed;
		private double dInitialOrientation;
		// Captured before any parameter is applied, so PrepareCycle and FinishCycle can reapply
		// the state that was active when the cycle started.
		private int iSavedState;

		#region Constructors
		// Gets an instance from the service locator and binds it to the given code element before
		// returning it, so the interpreter works on that bound instance rather than on this one.
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			G981_PP_LateralMillingCycle entity = ServiceLocator.InstanceHolder24.Create();

			InterpreterRuntime.FunctionBinder.Initialize(entity, _FunctionCodeElement);

			return entity;
		}
		#endregion
		// The order matters: parameters are read and validated, the function start hook runs, and
		// the cycle is prepared before any approach move is written. The profile, finish and end
		// hook run only for one action type. For any other action type the cycle ends after the
		// approach, with no FinishCycle call.
		protected override void InterpreteFunction()
		{
			ReadParameters();
			InterpreterRuntime.FunctionStarter.Run(this);
			PrepareCycle();
			ApproachPart();
			if (iActionType == InterpreterRuntime.NumericConstants.ReadInt32(187448))
			{
				MachineProfile();
				FinishCycle();
				ServiceLocator.FunctionEndHook.Run(this);
			}
		}

		// Looks up an axis in the given direction on the spindle selected for the current context.
		// If none exists, it raises a warning whose hover argument is the axis name from the
		// string table. It only warns and does not stop interpretation.
		private void ReportMissingAxis(int axisDirectionConstant, int axisNameKey)
		{
			if (ServiceLocator.SingletonHolder0945.FindAxis(InterpreterRuntime.AxisIndexProvider.GetContext(this), ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(axisDirectionConstant)) == null)
			{
				List<object> hoverargs = InterpreterRuntime.ObjectListFactory.CreateList();
				InterpreterRuntime.ListAdder.Add(hoverargs, InterpreterRuntime.StringTable.ReadString(axisNameKey));
				InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13921), hoverargs);
			}
		}

		// Reads every parameter into its field with its flags and limits, then writes the tool
		// data and checks combinations. Later parameters depend on earlier ones: the X limits use
		// the gross diameter, and the corrector default depends on whether the tool number was
		// given.
		private void ReadParameters()
		{
			// The channel is built from the machine and spindle of the current context. It is used
			// to fetch the active tool and the compensation that the tool-number and corrector
			// defaults below rely on.
			InterpretationDataChannel dataChannel = ServiceLocator.SingletonHolder0733.CreateChannel(
				ServiceLocator.SingletonHolder0163.SelectMachine(InterpreterRuntime.AxisIndexProvider.GetContext(this)),
				ServiceLocator.Sentinel5.SelectSpindle(InterpreterRuntime.AxisIndexProvider.GetContext(this)));
			ActiveToolValue activeTool = ServiceLocator.InstanceHolder11312.GetActiveTool(dataChannel);

			// The first two axis checks run unconditionally. The third runs only when the
			// parameter keyed by string 3165, the same key dZPosition is read with, appears on the
			// block.
			ReportMissingAxis(187452, 2879);
			ReportMissingAxis(187456, 2876);
			if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
			{
				ReportMissingAxis(187460, 3165);
			}

			// Read before any parameter is applied, so the value reflects the state in force when
			// the cycle was called.
			iSavedState = ServiceLocator.StaticHolder026.Read(this);
			dInitialOrientation = ServiceLocator.InstanceHolder36.Read(this, InterpreterRuntime.StringTable.ReadString(2876));
			ServiceLocator.ColorPalette.GetCompensation(dataChannel);

			// Read all parameters
			InterpreterRuntime.ParameterLoader.Apply(this, ref iActionType, InterpreterRuntime.StringTable.ReadString(4852),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187464) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187468) != 0),
				new double?(InterpreterRuntime.NumericConstants.ReadInt32(187472)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(187476)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(187480)));
			// The integer loads take two flags and three numeric values. For the tool number
			// below, the first numeric slot receives the active tool's number.
			InterpreterRuntime.ParameterLoader.Apply(this, ref cycleType, InterpreterRuntime.StringTable.ReadString(4855),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187484) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187488) != 0),
				new double?(InterpreterRuntime.NumericConstants.ReadInt32(187492)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(187496)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(187500)));

			// These three locals are reused for several parameters. A value stays set until it is
			// reassigned, so any new use must assign each limit right before passing it, or it
			// will inherit the previous parameter's limit.
			double? defaultValue = null;
			double? minimumValue = null;
			double? maximumValue = null;
			InterpreterRuntime.NullableAssigner.Assign(ref defaultValue, InterpreterRuntime.NumericConstants.ReadDouble(187512));
			InterpreterRuntime.NullableAssigner.Assign(ref minimumValue, InterpreterRuntime.NumericConstants.ReadDouble(187520));
			InterpreterRuntime.NullableAssigner.Assign(ref maximumValue, InterpreterRuntime.NumericConstants.ReadDouble(187528));
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dOrientationOfPartAngle, InterpreterRuntime.StringTable.ReadString(2876),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187504) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187508) != 0),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187536) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187540) != 0),
				defaultValue, minimumValue, maximumValue);

			InterpreterRuntime.ParameterLoader.Apply(this, ref iMachiningMode, InterpreterRuntime.StringTable.ReadString(9089),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187544) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187548) != 0),
				new double?(InterpreterRuntime.NumericConstants.ReadInt32(187552)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(187556)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(187560)));
			InterpreterRuntime.ParameterLoader.Apply(this, ref iSensOfWork, InterpreterRuntime.StringTable.ReadString(9077),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187564) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187568) != 0),
				new double?(InterpreterRuntime.NumericConstants.ReadInt32(187572)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(187576)), new double?(InterpreterRuntime.NumericConstants.ReadInt32(187580)));

			InterpreterRuntime.NullableAssigner.Assign(ref minimumValue, InterpreterRuntime.NumericConstants.ReadDouble(187592));
			// The feed has no default (null), only a minimum from the local and an explicit
			// maximum constant.
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dMillingFeed, InterpreterRuntime.StringTable.ReadString(8338),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187584) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187588) != 0),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187600) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187604) != 0),
				null, minimumValue, new double?(InterpreterRuntime.NumericConstants.ReadDouble(187608)));

			// Unlike the other defaults, the gross diameter default is computed by
			// NumberParser.Evaluate in the current context rather than taken as a plain constant.
			InterpreterRuntime.NullableAssigner.Assign(ref defaultValue, InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this),
				InterpreterRuntime.NumericConstants.ReadInt32(187624), InterpreterRuntime.NumericConstants.ReadDouble(187628),
				InterpreterRuntime.NumericConstants.ReadInt32(187636) != 0, InterpreterRuntime.NumericConstants.ReadInt32(187640) != 0));
			InterpreterRuntime.NullableAssigner.Assign(ref minimumValue, InterpreterRuntime.NumericConstants.ReadDouble(187644));
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dGrossDiameter, InterpreterRuntime.StringTable.ReadString(9074),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187616) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187620) != 0),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187652) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187656) != 0),
				defaultValue, minimumValue, new double?(InterpreterRuntime.NumericConstants.ReadDouble(187660)));

			// The X limits are derived from the gross diameter just read, so H must be read first.
			// With H = 80, X may be at most 80 and at least 80 times the constant factor.
			InterpreterRuntime.NullableAssigner.Assign(ref minimumValue, dGrossDiameter * InterpreterRuntime.NumericConstants.ReadDouble(187676));
			InterpreterRuntime.NullableAssigner.Assign(ref maximumValue, dGrossDiameter);
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dXPosition, InterpreterRuntime.StringTable.ReadString(2879),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187668) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187672) != 0),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187684) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187688) != 0),
				null, minimumValue, maximumValue);

			InterpreterRuntime.NullableAssigner.Assign(ref defaultValue, InterpreterRuntime.NumericConstants.ReadDouble(187700));
			InterpreterRuntime.NullableAssigner.Assign(ref minimumValue, InterpreterRuntime.NumericConstants.ReadDouble(187708));
			// The default and minimum are reassigned here, so the X limits above do not leak into
			// this parameter.
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dSecurityValue, InterpreterRuntime.StringTable.ReadString(2873),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187692) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187696) != 0),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187716) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187720) != 0),
				defaultValue, minimumValue, new double?(InterpreterRuntime.NumericConstants.ReadDouble(187724)));

			// Z has no default and passes its limits directly as constants, so it does not touch
			// the shared locals.
			InterpreterRuntime.MacroBlockWriter.Invoke(this, ref dZPosition, InterpreterRuntime.StringTable.ReadString(3165),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187732) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187736) != 0),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187740) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187744) != 0),
				null, new double?(InterpreterRuntime.NumericConstants.ReadDouble(187748)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(187756)));

			// The spindle speed has no default (null). ApproachPart only uses it when the
			// parameter is actually present.
			InterpreterRuntime.ParameterLoader.Apply(this, ref iToolSpindleSpeed, InterpreterRuntime.StringTable.ReadString(9003),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187764) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187768) != 0),
				null, new double?(InterpreterRuntime.NumericConstants.ReadDouble(187772)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(187780)));
			// The active tool's number is passed as the first numeric value, so the current tool
			// fills that slot when T is not given.
			InterpreterRuntime.ParameterLoader.Apply(this, ref iToolNumber, InterpreterRuntime.StringTable.ReadString(1480),
				new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187788) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187792) != 0),
				new double?(ServiceLocator.ActiveToolNumberReader.Wrap(activeTool)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(187796)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(187804)));
			// If T was given, the corrector gets a constant in its first numeric slot. Otherwise
			// that slot gets a value read from the active tool, so D follows the tool that stays
			// in use.
			if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(1480)))
			{
				InterpreterRuntime.ParameterLoader.Apply(this, ref iCorrectorOfPrincipalTool, InterpreterRuntime.StringTable.ReadString(9000),
					new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187812) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187816) != 0),
					new double?(InterpreterRuntime.NumericConstants.ReadDouble(187820)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(187828)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(187836)));
			}
			else
			{
				InterpreterRuntime.ParameterLoader.Apply(this, ref iCorrectorOfPrincipalTool, InterpreterRuntime.StringTable.ReadString(9000),
					new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187844) != 0), new bool?(InterpreterRuntime.NumericConstants.ReadInt32(187848) != 0),
					new double?(ServiceLocator.SelfHolder0082.Read(activeTool)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(187852)), new double?(InterpreterRuntime.NumericConstants.ReadDouble(187860)));
			}

			// Both the table write and the offset use the final tool and corrector values, so they
			// must come after both loads.
			ServiceLocator.TableHolder.WriteParameter(this, iToolNumber, iCorrectorOfPrincipalTool);
			ServiceLocator.StaticHolder094.SetOffset(this, iToolNumber, iCorrectorOfPrincipalTool);

			// The same FeedModeReader value is added into the depth calculation below, so matching
			// this constant is reported as a warning here.
			if (InterpreterRuntime.FeedModeReader.Read(this) == InterpreterRuntime.NumericConstants.ReadDouble(187868))
			{
				InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38152), null);
			}

			// A specific pairing of cycle type and machining mode raises a warning. Its hover text
			// is formatted from both parameter names and their current values.
			if (cycleType == InterpreterRuntime.NumericConstants.ReadInt32(187876) && iMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(187880))
			{
				List<object> hoverargs = InterpreterRuntime.ObjectListFactory.CreateList();
				InterpreterRuntime.ListAdder.Add(hoverargs, ServiceLocator.SingletonHolder0822.Format(
					InterpreterRuntime.StringTable.ReadString(4855), InterpreterRuntime.ValueBoxer.Box(ref cycleType),
					InterpreterRuntime.StringTable.ReadString(36283), InterpreterRuntime.ValueBoxer.Box(ref iMachiningMode)));
				InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(13810), hoverargs);
			}

			// For this machining mode, the axis keyed by string 2873 must also exist, or a warning
			// is raised.
			if (iMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(187884))
			{
				ReportMissingAxis(187888, 2873);
			}

			if (iActionType == InterpreterRuntime.NumericConstants.ReadInt32(187892))
			{
				// The value from InstanceHolder1242 is read twice and compared with two constants.
				// The same test also switches branches in CalculateProfunditySizing.
				if (ServiceLocator.InstanceHolder1242.Read(this) == InterpreterRuntime.NumericConstants.ReadInt32(187896) || ServiceLocator.InstanceHolder1242.Read(this) == InterpreterRuntime.NumericConstants.ReadInt32(187900))
				{
					InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.ReadString(38615), null);
				}
			}
		}

		// Reapplies the saved state, applies the slider and a constant feed limit, then writes a
		// move that sets only the orientation slot to the C angle. One machining mode gets its own
		// two-call setup and returns early. Every other mode takes the single InstanceHolder073
		// call.
		private void PrepareCycle()
		{
			InterpreterRuntime.ParameterSetter.Apply(this, iSavedState);
			double? orientation = null;
			// orientation is still null at this point. It receives the C angle only afterwards, so
			// the slider call gets no orientation.
			ServiceLocator.SliderHolder.Apply(this, iSavedState, orientation);
			InterpreterRuntime.FeedLimitApplier.Apply(this, new double?(InterpreterRuntime.NumericConstants.ReadDouble(187904)));
			InterpreterRuntime.NullableAssigner.Assign(ref orientation, dOrientationOfPartAngle);
			// Only the sixth argument is non-null, so this move changes nothing but the
			// orientation.
			InterpreterRuntime.MoveCommandWriter.Write(this, null, null, null, null, null, orientation, null, null, null, null, null, null, null, null);
			if (iMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(187912))
			{
				ServiceLocator.SingletonHolder007.Apply(this, InterpreterRuntime.NumericConstants.ReadInt32(187916) != 0, InterpreterRuntime.NumericConstants.ReadInt32(187920) != 0);
				ServiceLocator.SelfHolder118.Run(this);
				// Returning here keeps the InstanceHolder073 call from also running for this mode.
				return;
			}
			ServiceLocator.InstanceHolder073.Apply(this, InterpreterRuntime.NumericConstants.ReadInt32(187924) != 0);
		}

		// Runs the mode-specific end step for one machining mode, then reapplies the state saved
		// in ReadParameters. It is reached only on the machining action branch.
		private void FinishCycle()
		{
			if (iMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(187928))
			{
				// Runs only when the machining mode matches this constant; for any other mode the
				// saved state is simply reapplied.
				ServiceLocator.Sentinel54.Run(this);
			}
			InterpreterRuntime.ParameterSetter.Apply(this, iSavedState);
		}

		// Runs the pre-step hook and picks one of two motion calls based on the milling feed. It
		// sets the spindle only when S is present, then writes one approach move to X plus the
		// computed depth, and closes the step.
		private void ApproachPart()
		{
			InterpreterRuntime.PreStepHandler.Run(this);
			// A milling feed below this constant takes MotionEnder. Any other feed takes the
			// InstanceHolder575 call.
			if (dMillingFeed < InterpreterRuntime.NumericConstants.ReadDouble(187932))
			{
				ServiceLocator.MotionEnder.Run(this);
			}
			else
			{
				ServiceLocator.InstanceHolder575.Run(this);
			}
			if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(9003)))
			{
				// Spindle speed is applied only when S was on the block, so an omitted S keeps
				// whatever speed is already active.
				ServiceLocator.StaticHolder056.SetSpindle(this, ServiceLocator.SingletonHolder119.Read(this), iToolSpindleSpeed);
			}

			// These nullable locals stay null unless a branch assigns them. A null argument leaves
			// that slot out of the move.
			double? sizing = null;
			double? zPosition = null;
			bool zPresent;
			// In this machining mode the depth goes in the second argument slot. In the other
			// branches it goes in the sixth slot, the one PrepareCycle used for orientation.
			if (iMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(187940))
			{
				zPresent = InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165));
				if (zPresent)
				{
					// Z is added only when it was given, so an omitted Z never moves that axis to
					// the field's unset value.
					InterpreterRuntime.MoveCommandWriter.Write(this, new double?(dXPosition), new double?(CalculateProfunditySizing()), new double?(dZPosition), null, null, null, null, null, null, null, null, null, null, null);
				}
				else
				{
					InterpreterRuntime.MoveCommandWriter.Write(this, new double?(dXPosition), new double?(CalculateProfunditySizing()), null, null, null, null, null, null, null, null, null, null, null, null);
				}
			}
			else if (InterpreterRuntime.ParameterPresence.IsParameterPresent(this, InterpreterRuntime.StringTable.ReadString(3165)))
			{
				// Same move as the next branch, but also carrying Z, because Z was given on the
				// block.
				InterpreterRuntime.NullableAssigner.Assign(ref sizing, CalculateProfunditySizing());
				InterpreterRuntime.NullableAssigner.Assign(ref zPosition, dZPosition);
				InterpreterRuntime.MoveCommandWriter.Write(this, new double?(dXPosition), null, zPosition, null, null, sizing, null, null, null, null, null, null, null, null);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref sizing, CalculateProfunditySizing());
				// Neither this machining mode nor Z applies here, so the move carries only X and
				// the depth in the sixth slot.
				InterpreterRuntime.MoveCommandWriter.Write(this, new double?(dXPosition), null, null, null, null, sizing, null, null, null, null, null, null, null, null);
			}
			// Closes the step opened by PreStepHandler.Run at the start of the approach.
			InterpreterRuntime.StepCompleter.Run(this);
		}

		// Writes one linear move at the milling feed to the return depth. The target sits in the
		// second slot for one machining mode and in the sixth otherwise, the same two slots
		// ApproachPart uses for the approach depth.
		private void MachineProfile()
		{
			double? target = null;
			double? feed = null;
			if (iMachiningMode == InterpreterRuntime.NumericConstants.ReadInt32(187944))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref target, CalculateReturnSizing());
				InterpreterRuntime.NullableAssigner.Assign(ref feed, dMillingFeed);
				InterpreterRuntime.LinearMoveWriter.Write(this, null, target, null, null, null, null, null, null, null, null, null, feed, null, null, null);
				// Returning keeps the move in the sixth slot from also being written for this
				// mode.
				return;
			}
			InterpreterRuntime.NullableAssigner.Assign(ref target, CalculateReturnSizing());
			InterpreterRuntime.NullableAssigner.Assign(ref feed, dMillingFeed);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, target, null, null, null, null, null, feed, null, null, null);
		}

		// Computes the approach depth from the gross diameter, X, the security value and the
		// FeedModeReader value, using one formula per cycle type. It then makes the magnitude
		// non-negative and applies the sense-of-work branch. The fields it reads are final after
		// ReadParameters, so repeated calls give the same result for the same reader values.
		private double CalculateProfunditySizing()
		{
			double travelSizingVertical;
			if (cycleType == InterpreterRuntime.NumericConstants.ReadInt32(187948))
			{
				// For an X below this constant the first formula ignores X. With H = 80, Y = 0.2
				// and a reader value of 1, the result is 80 divided by the constant, plus 1.2.
				if (dXPosition < InterpreterRuntime.NumericConstants.ReadDouble(187952))
				{
					travelSizingVertical = dGrossDiameter / InterpreterRuntime.NumericConstants.ReadDouble(187960) + dSecurityValue + InterpreterRuntime.FeedModeReader.Read(this);
				}
				else
				{
					// Otherwise the diameter and X terms are each passed through
					// InstanceHolder0026, subtracted, and passed through InstanceHolder0083 before
					// the security value and reader value are added.
					travelSizingVertical = ServiceLocator.InstanceHolder0083.Evaluate(
						ServiceLocator.InstanceHolder0026.Evaluate(dGrossDiameter / InterpreterRuntime.NumericConstants.ReadDouble(187968), InterpreterRuntime.NumericConstants.ReadDouble(187976))
						- ServiceLocator.InstanceHolder0026.Evaluate(dXPosition / InterpreterRuntime.NumericConstants.ReadDouble(187984), InterpreterRuntime.NumericConstants.ReadDouble(187992)))
						+ dSecurityValue + InterpreterRuntime.FeedModeReader.Read(this);
				}
				// For the two InstanceHolder1242 values that also trigger a warning in
				// ReadParameters, the reader value is applied a second time. It is subtracted for
				// one sense of work and added for any other.
				if (ServiceLocator.InstanceHolder1242.Read(this) == InterpreterRuntime.NumericConstants.ReadInt32(188000) || ServiceLocator.InstanceHolder1242.Read(this) == InterpreterRuntime.NumericConstants.ReadInt32(188004))
				{
					if (iSensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(188008))
					{
						travelSizingVertical -= InterpreterRuntime.FeedModeReader.Read(this);
					}
					else
					{
						travelSizingVertical += InterpreterRuntime.FeedModeReader.Read(this);
					}
				}
			}
			else
			{
				// The second cycle type derives an angle from X relative to the diameter term plus
				// the security value. The radial and tool travels below both depend on that angle.
				double angle = ServiceLocator.InstanceHolder0324.Evaluate(dXPosition / InterpreterRuntime.NumericConstants.ReadDouble(188012) / (dGrossDiameter / InterpreterRuntime.NumericConstants.ReadDouble(188020) + dSecurityValue));
				double radialTravel = ServiceLocator.InstanceHolder0603.Invert(angle) * (dXPosition / InterpreterRuntime.NumericConstants.ReadDouble(188028));
				// When AdjustRadius returns this constant for the angle, the radial travel is
				// replaced by the diameter term plus the security value.
				if (ServiceLocator.SelfHolder0522.AdjustRadius(this, angle) == InterpreterRuntime.NumericConstants.ReadDouble(188036))
				{
					radialTravel = dGrossDiameter / InterpreterRuntime.NumericConstants.ReadDouble(188044) + dSecurityValue;
				}
				double toolTravel = ServiceLocator.InstanceHolder102.Cosine(angle) * InterpreterRuntime.FeedModeReader.Read(this);
				// For the same two InstanceHolder1242 values, only the radial travel is used.
				// Otherwise the angle-scaled tool travel is added to it.
				if (ServiceLocator.InstanceHolder1242.Read(this) == InterpreterRuntime.NumericConstants.ReadInt32(188052) || ServiceLocator.InstanceHolder1242.Read(this) == InterpreterRuntime.NumericConstants.ReadInt32(188056))
				{
					travelSizingVertical = radialTravel;
				}
				else
				{
					travelSizingVertical = radialTravel + toolTravel;
				}
			}
			// Abs discards the sign of the intermediate value, so only this branch on the sense of
			// work shapes the final result: one sense keeps the magnitude, any other multiplies it
			// by a constant factor.
			if (iSensOfWork == InterpreterRuntime.NumericConstants.ReadInt32(188060))
			{
				travelSizingVertical = InterpreterRuntime.MathOps.Abs(travelSizingVertical);
			}
			else
			{
				travelSizingVertical = InterpreterRuntime.MathOps.Abs(travelSizingVertical) * InterpreterRuntime.NumericConstants.ReadDouble(188064);
			}

			return travelSizingVertical;
		}

		// Recomputes the approach depth, rather than caching it, and scales it by a constant. The
		// return move therefore uses the same fields and the reader value current when
		// MachineProfile runs.
		private double CalculateReturnSizing()
		{
			return CalculateProfunditySizing() * InterpreterRuntime.NumericConstants.ReadDouble(188072);
		}
	}
}
