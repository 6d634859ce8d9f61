/*
 * Turns a programmed spindle speed command into register updates, errors and timed machine actions
 * for one spindle. Interprete gets the speed from the derived class's GetSpindleSpeed and finds
 * the spindle by SpindleName across every machine channel. It clears any active
 * constant-surface-speed register and may let an active ConstantSurfaceSpeedParameter replace the
 * speed. It then checks the speed against the spindle's range, stores it in the shared Spindles
 * dictionary and emits a SpindleFunction for main spindles or a generic M-code action for tool
 * spindles. The protected helpers derive a tool key from the active turret position and push that
 * tool's ratio into a spindle register's transmission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
	using MachineSpindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;

	public abstract partial class SetSpindleRotationSpeed : SpindleSpeedFunctionBase
	{
		/// <summary>
		/// Compared with the first spindle name of the current channel, parsed as an integer, in
		/// SetToolInformationSpindleRegister; the ratio is only applied when the two numbers
		/// differ.
		/// </summary>
		public int MSpindleNumber
		{
			get;
			set;
		}

        /// <summary>
        /// When true, Interprete skips the nominal-speed limit check against the channel's
        /// SpindleSpeedLimits. Other checks and actions are unaffected.
        /// </summary>
        public bool InternalCall
        {
            get;
            set;
        }

        public override bool Parallelizable
		{
			get
			{
				return true;
			}
		}

        [FunctionParameter(UnitType = EnumUnitType.SpindleSpeed, Name = nameof(Properties.Resources.ISOAnalyzerSetSpindleRotationSpeedSpeedName))]
		public FunctionParameter<double> Speed
		{
            get;
            set;
		}

		protected SetSpindleRotationSpeed() : base()
		{
            Speed = new FunctionParameter<double>(Properties.Resources.ISOAnalyzerOptionalName);
            InternalCall = false;
		}

        /// <summary>
        /// Derived commands supply the programmed speed. A null return sends Interprete down the
        /// branch that reuses the stored speed and may reverse its sign, instead of setting a new
        /// value.
        /// </summary>
        public abstract double? GetSpindleSpeed(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result);

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
            // FirstOrDefault over the channel dictionary yields a default pair when no key
            // matches, so this is null if the current channel has no entry.
            InterpretationDataChannel l_InterpretationDataChannel = _InterpretationData.Channels.FirstOrDefault(_params => _params.Key == _InterpretationData.Channel).Value;
            InterpreterResult l_Result = new InterpreterResult();

            l_Result.Source = this;
            l_Result.InitialLocalizationData = _InterpretationData.CurrentLocalizationData;

            // The value may later be replaced by the constant-surface-speed computation, so every
            // later step reads this variable rather than calling GetSpindleSpeed again.
            double? l_RotationSpeed = GetSpindleSpeed(_InterpretationData, l_Result);


            ConstantSurfaceSpeedParameter l_ConstantSurfaceSpeedParameter = null;
            // Set when the spindle leaves a special mode (constant surface speed or positioning).
            // It forces a main-spindle action even if the speed itself did not change.
            bool l_OnAir = false;


            // The search covers spindles of all machine channels, not only the current one. If two
            // channels hold the same key, the first match wins.
            MachineSpindle l_Spindle = _InterpretationData.Machine.Channels.SelectMany(_params => _params.Value.Spindles).FirstOrDefault(_params => _params.Key == SpindleName).Value;
            if (l_Spindle != null)
            {
                // A disabled spindle is recorded as an error, but interpretation continues and can
                // still change registers and emit actions.
                if (!l_Spindle.Enabled)
                {
                    InterpreterException l_Exception = ExceptionManager.GenerateException(Properties.Resources.ISOAnalyzerSpindleNotAvailable, null);
                    l_Exception.LocalizationData = LocalizationData;
                    l_Result.MachiningErrors.Add(l_Exception);
                }

                // SpindleRegisters is a separate collection from the Spindles dictionary used
                // further down. Only it tracks the constant-surface-speed modes handled here.
                SpindleRegister l_ActiveSpindleRegister = _InterpretationData.SpindleRegisters.FirstOrDefault(_params => _params.Spindle == l_Spindle);


                if (l_ActiveSpindleRegister != null)
                {
                    if (l_ActiveSpindleRegister.Mode == EnumSpindleMode.ConstantSurfaceSpeed)
                    {
                        // FindAxis returns a pair of channel key and axis key, used to index the
                        // axis register directly. The else branch falls back to searching the
                        // spindle's own channel by axis name.
                        var axisRegisterKeyPair = l_InterpretationDataChannel.FindAxis(l_ActiveSpindleRegister.Spindle.AxisName);

                        if (axisRegisterKeyPair != null)
                        {
                            AxisRegister axisRegister = _InterpretationData.Channels[axisRegisterKeyPair.Item1].AxisRegisters[axisRegisterKeyPair.Item2];

                            // Zeroing both values and feeding 0.0 through
                            // ConstantSurfaceSpeedInput turns off surface-speed control on that
                            // axis before the plain speed takes over.
                            axisRegister.ConstantSurfaceSpeed = 0.0;
                            axisRegister.ConstantSurfaceSpeedFactor = 0.0;
                            axisRegister.ConstantSurfaceSpeedInput(0.0, l_InterpretationDataChannel);
                        }
                        else
                        {
                            // On a miss, FirstOrDefault returns a default pair whose Value is
                            // null, which the following check relies on.
                            var l_KeyPair = _InterpretationData.Channels[l_ActiveSpindleRegister.Spindle.Channel].AxisRegisters.FirstOrDefault(_params => _params.Key.Name == l_ActiveSpindleRegister.Spindle.AxisName);
                            var l_AxisRegister = l_KeyPair.Value;
                            if (l_AxisRegister != null)
                            {
                                l_AxisRegister.ConstantSurfaceSpeed = 0.0;
                                l_AxisRegister.ConstantSurfaceSpeedFactor = 0.0;
                                l_AxisRegister.ConstantSurfaceSpeedInput(0.0, l_InterpretationDataChannel);
                            }
                        }

                        l_OnAir = true;

                        // Removing the register ends constant-surface-speed mode for this spindle,
                        // so a later command does not find it again.
                        _InterpretationData.SpindleRegisters.Remove(l_ActiveSpindleRegister);
                    }
                    else if (l_ActiveSpindleRegister.Mode == EnumSpindleMode.ConstantSurfaceSpeedPath || l_ActiveSpindleRegister.Mode == EnumSpindleMode.ConstantSurfaceSpeedVector)
                    {
                        // Path and vector surface-speed modes are only reported as errors. Their
                        // register stays in place.
                        InterpreterException l_Exception = ExceptionManager.GenerateException(Properties.Resources.Message_GeneratorConstantCommands, null);
                        l_Exception.LocalizationData = LocalizationData;
                        l_Result.MachiningErrors.Add(l_Exception);
                    }
                }
                // The ContainsKey guard keeps GetFunctionData from being called when the channel
                // has no such parameter stored; the variable then stays null.
                if (l_InterpretationDataChannel.FunctionData.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
                {
                    l_ConstantSurfaceSpeedParameter = l_InterpretationDataChannel.GetFunctionData<ConstantSurfaceSpeedParameter>();
                }
                if (l_ConstantSurfaceSpeedParameter != null)
                {
                    if (l_ConstantSurfaceSpeedParameter.IsActive)
                    {
                        l_ConstantSurfaceSpeedParameter.Extended = true;
                        if (l_RotationSpeed != null)
                        {
                            // In metric units the programmed value is divided by 1000 before
                            // becoming the limit; for example 2000 becomes 2.0. Otherwise it is
                            // used as given.
                            l_ConstantSurfaceSpeedParameter.LimitedSpeed = _InterpretationData.Settings.Units == EnumUnit.Metric ? l_RotationSpeed.Value / 1000 : l_RotationSpeed.Value;

                            if (this is SetSpindleRotationSpeedClockWise || this is SetSpindleRotationSpeedClockWisePTO)
                            {
                                l_ConstantSurfaceSpeedParameter.Direction = EnumCircularDirectionG96.ClockWise;
                                // The floor-and-cast test treats any CurrentSpeedZ in [0, 1) as
                                // unset. For example 0.7 floors to 0, so the spindle's
                                // MaximumSpeed is seeded here, while the counter-clockwise branch
                                // seeds MinimumSpeed.
                                if ((int)Math.Floor(l_ConstantSurfaceSpeedParameter.CurrentSpeedZ) == 0)
                                {
                                    l_ConstantSurfaceSpeedParameter.CurrentSpeedZ = l_Spindle.MaximumSpeed;
                                }
                            }
                            else if (this is SetSpindleRotationSpeedCounterClockWise || this is SetSpindleRotationSpeedCounterClockWisePTO)
                            {
                                l_ConstantSurfaceSpeedParameter.Direction = EnumCircularDirectionG96.CounterClockWise;
                                if ((int)Math.Floor(l_ConstantSurfaceSpeedParameter.CurrentSpeedZ) == 0)
                                {
                                    l_ConstantSurfaceSpeedParameter.CurrentSpeedZ = l_Spindle.MinimumSpeed;
                                }
                            }

                            // Unlike LimitedSpeed, the parameter's maximum always comes from the
                            // machine spindle's NominalSpeed, not from the program.
                            l_ConstantSurfaceSpeedParameter.MaximumSpeed = l_Spindle.NominalSpeed;

                            // The positive-direction surface-speed axis of the current channel
                            // supplies the input position. Without it no speed can be derived, so
                            // interpretation stops with an exception instead of a recorded error.
                            AxisRegister axisRegister = _InterpretationData.GetSurfaceSpeedAxis(_InterpretationData.Channel, EnumAxisDirection.Positive);
                            double surfaceSpeed;
                            if (axisRegister != null)
                            {
                                surfaceSpeed = axisRegister.FinalPosition.Value;
                            }
                            else
                            {
                                // When a parent function exists, the exception carries that
                                // function. Otherwise it carries this function's LocalizationData.
                                if (ParentFunction != null)
                                {
                                    InterpreterException l_Exception = ExceptionManager.GenerateException(Properties.Resources.ISOAnalyzerMachineParameterSurfaceSpeed, null);
                                    l_Exception.Function = ParentFunction;
                                    throw l_Exception;
                                }
                                InterpreterException l_Exception2 = ExceptionManager.GenerateException(Properties.Resources.ISOAnalyzerMachineParameterSurfaceSpeed, null);
                                l_Exception2.LocalizationData = LocalizationData;
                                throw l_Exception2;
                            }

                            // The speed computed by the parameter replaces the programmed one and
                            // goes through the same range check below.
                            double maximumSpeed = l_ConstantSurfaceSpeedParameter.Input(surfaceSpeed);
                            l_RotationSpeed = maximumSpeed;
                        }
                    }
                }

                if (l_RotationSpeed != null)
                {
                    l_InterpretationDataChannel.ActivateSpindle(l_Spindle);
                    // Both bounds are inclusive. With minimum 0 and maximum 4000, a speed of 4000
                    // passes and 4001 only records a maximum-speed error, with no register change.
                    if (l_RotationSpeed.Value <= l_Spindle.MaximumSpeed && l_RotationSpeed.Value >= l_Spindle.MinimumSpeed)
                    {
                        if (!InternalCall)
                            if (l_InterpretationDataChannel.SpindleSpeedLimits.IsLimited(l_Spindle.NominalSpeed) && l_InterpretationDataChannel.SpindleSpeedLimits.Exceeds(l_Spindle.NominalSpeed))
                            {
                                InterpreterException l_Exception = ExceptionManager.GenerateException(Properties.Resources.ISOAnalyzerMachineLimitsSpindleNomimalSpeed, null);
                                l_Exception.LocalizationData = LocalizationData;
                                l_Result.MachiningErrors.Add(l_Exception);
                            }
                        // A first command for this spindle creates its register in Speed mode with
                        // a fresh transmission. Later commands only overwrite speed and mode,
                        // which keeps any stored transmission ratio.
                        if (!_InterpretationData.Spindles.ContainsKey(l_Spindle))
                        {
                            SpindleRegister l_NewSpindleRegister = new SpindleRegister();
                            l_NewSpindleRegister.Spindle = l_Spindle;
                            l_NewSpindleRegister.Speed = l_RotationSpeed.Value;
                            l_NewSpindleRegister.Mode = EnumSpindleMode.Speed;
                            l_NewSpindleRegister.Transmission = new SpindleTransmission();
                            _InterpretationData.Spindles.Add(l_Spindle, l_NewSpindleRegister);
                        }
                        else
                        {
                            _InterpretationData.Spindles[l_Spindle].Speed = l_RotationSpeed.Value;
                            _InterpretationData.Spindles[l_Spindle].Mode = EnumSpindleMode.Speed;
                        }
                        // Leaving a positioned state also clears Synchronized on the first
                        // synchronized register found, whichever spindle it belongs to.
                        if (_InterpretationData.Spindles[l_Spindle].Positioned)
                        {
                            _InterpretationData.Spindles[l_Spindle].Positioned = false;
                            SpindleRegister l_SynchronizedRegister = _InterpretationData.Spindles.FirstOrDefault(_params => _params.Value.Synchronized).Value;
                            if (l_SynchronizedRegister != null)
                            {
                                l_SynchronizedRegister.Synchronized = false;
                            }
                            l_OnAir = true;
                        }
                        // The previous speed comes from the result's PreviousData and is 0.0 when
                        // this spindle has no entry there, so a first start accelerates from
                        // standstill.
                        double l_SpeedPreview = l_Result.PreviousData.Spindles.ContainsKey(l_Spindle) ? l_Result.PreviousData.Spindles[l_Spindle].Speed : 0.0;
                        // Using the absolute difference makes a reversal count as a change. For
                        // example, a previous speed of 1000 and a new speed of -1000 give 2000.
                        double l_AcceleratingSpeed = Math.Abs(l_RotationSpeed.Value - l_SpeedPreview);
                        if (l_Spindle.Type == EnumSpindleType.Main)
                        {
                            // Main spindles get an action when the setting asks for all actions,
                            // when the speed changed, or when a special mode was just left.
                            if (_InterpretationData.Settings.GenerateAllSpindleActions || l_AcceleratingSpeed > 0.0 || l_OnAir)
                            {
                                SpindleFunction l_SpindleFunction = new SpindleFunction();
                                // The duration is the spindle's acceleration time between the old
                                // and new speeds, so unchanged speeds can still produce an action.
                                l_SpindleFunction.Duration = l_Spindle.Acceleration.ComputeTime(l_SpeedPreview, l_RotationSpeed.Value);
                                l_SpindleFunction.Source = this;
                                l_SpindleFunction.OperationNumber = _InterpretationData.MachiningOperationNumber;
                                l_SpindleFunction.Spindle = l_Spindle;
                                l_SpindleFunction.State = EnumSpindleState.Rotating;
                                l_SpindleFunction.RotationSpeed = l_RotationSpeed.Value;
                                l_SpindleFunction.InitialRotationSpeed = l_SpeedPreview;
                                ActionBlock l_ActionBlock = new ActionBlock(l_SpindleFunction);
                                // The operation number is incremented after the action takes it,
                                // so consecutive actions get sequential numbers.
                                _InterpretationData.MachiningOperationNumber = _InterpretationData.MachiningOperationNumber + 1;
                                l_Result.Actions.Add(l_ActionBlock);
                            }
                        }
                        else if (l_Spindle.Type == EnumSpindleType.Tool && l_AcceleratingSpeed > 0.0)
                        {
                            int l_MCodeNumber = 0;
                            // Only the last match survives the loop, multiplied by 100. If nothing
                            // matches, the base stays 0.
                            foreach (Match l_Match in Regex.Matches(l_Spindle.Name, Properties.Resources.ISOAnalyzerSpindleNumberPattern))
                            {
                                l_MCodeNumber = int.Parse(l_Match.Value) * 100;
                            }
                            // The sign picks the suffix: 3 for positive, 4 for negative, 5 for
                            // zero. For example, a last match of 2 with speed -1500 gives 204.
                            // Zero is only reached here when the previous speed was nonzero.
                            if (l_RotationSpeed.Value > 0.0)
                            {
                                l_MCodeNumber += 3;
                            }
                            else if (l_RotationSpeed.Value < 0.0)
                            {
                                l_MCodeNumber += 4;
                            }
                            else
                            {
                                l_MCodeNumber += 5;
                            }
                            // The cast truncates the magnitude, so -1500.7 becomes 1500. A zero
                            // magnitude attaches no speed parameter to the M-code.
                            int l_SpeedValue = (int)Math.Abs(l_RotationSpeed.Value);
                            MCodeChannel l_MCodeChannel = new MCodeChannel();
                            l_MCodeChannel.MCodeProgrammingChannel = _InterpretationData.Channel;
                            MCode l_MCode = new MCode();
                            l_MCode.Number = l_MCodeNumber;
                            l_MCodeChannel.MCode = l_MCode;
                            if (l_SpeedValue != 0)
                            {
                                MCode l_SpeedMCode = new MCode();
                                l_SpeedMCode.Number = l_SpeedValue;
                                l_MCodeChannel.MCode.Parameter = l_SpeedMCode;
                            }
                            GenericMCodeAction l_MCodeAction = new GenericMCodeAction();
                            l_MCodeAction.Duration = l_Spindle.Acceleration.ComputeTime(l_SpeedPreview, l_RotationSpeed.Value);
                            l_MCodeAction.Source = this;
                            l_MCodeAction.OperationNumber = _InterpretationData.MachiningOperationNumber;
                            l_MCodeAction.MCodeChannel = l_MCodeChannel;
                            ActionBlock l_ActionBlock = new ActionBlock(l_MCodeAction);
                            _InterpretationData.MachiningOperationNumber = _InterpretationData.MachiningOperationNumber + 1;
                            l_Result.Actions.Add(l_ActionBlock);
                        }
                    }
                    else
                    {
                        InterpreterException l_Exception3 = ExceptionManager.GenerateException(Properties.Resources.ISOAnalyzerMachineLimitsSpindleMaxSpeed, null);
                        l_Exception3.LocalizationData = LocalizationData;
                        l_Result.MachiningErrors.Add(l_Exception3);
                    }
                }
                else if (!_InterpretationData.Spindles.ContainsKey(l_Spindle) || _InterpretationData.Spindles[l_Spindle].Speed == 0.0 || _InterpretationData.Spindles[l_Spindle].Mode != EnumSpindleMode.Speed)
                {
                    InterpreterException l_Exception = ExceptionManager.GenerateException(Properties.Resources.ISOAnalyzerSpindleSpeedNotDefined, null);
                    l_Exception.LocalizationData = LocalizationData;
                    l_Result.MachiningErrors.Add(l_Exception);
                }
                else
                {
                    l_InterpretationDataChannel.ActivateSpindle(l_Spindle);
                    double l_CurrentSpeed = _InterpretationData.Spindles[l_Spindle].Speed;
                    // A counter-clockwise command on a positive stored speed, or a clockwise
                    // command on a negative one, flips the sign. For example, 1200 becomes -1200.
                    // These checks include the MachineAsia variants, while the surface-speed
                    // branch checks the PTO variants.
                    if (((this is SetSpindleRotationSpeedCounterClockWise || this is SetSpindleRotationSpeedCounterClockWiseMachineAsia) && l_CurrentSpeed > 0.0) || ((this is SetSpindleRotationSpeedClockWise || this is SetSpindleRotationSpeedClockwiseMachineAsia) && l_CurrentSpeed < 0.0))
                    {
                        double l_PreviousSpeed = l_CurrentSpeed;
                        double l_ReversedSpeed = -l_CurrentSpeed;
                        _InterpretationData.Spindles[l_Spindle].Speed = l_ReversedSpeed;
                        _InterpretationData.Spindles[l_Spindle].Mode = EnumSpindleMode.Speed;
                        SpindleFunction l_SpindleFunction = new SpindleFunction();
                        l_SpindleFunction.Duration = l_Spindle.Acceleration.ComputeTime(l_PreviousSpeed, l_ReversedSpeed);
                        l_SpindleFunction.Source = this;
                        l_SpindleFunction.OperationNumber = _InterpretationData.MachiningOperationNumber;
                        l_SpindleFunction.Spindle = l_Spindle;
                        l_SpindleFunction.State = EnumSpindleState.Rotating;
                        l_SpindleFunction.RotationSpeed = l_ReversedSpeed;
                        l_SpindleFunction.InitialRotationSpeed = l_PreviousSpeed;
                        ActionBlock l_ActionBlock = new ActionBlock(l_SpindleFunction);
                        _InterpretationData.MachiningOperationNumber = _InterpretationData.MachiningOperationNumber + 1;
                        l_Result.Actions.Add(l_ActionBlock);
                    }
                }
            }
            else
            {
                InterpreterException l_Exception = ExceptionManager.GenerateException(Properties.Resources.ISOAnalyzerSpindleNotFound, null);
                l_Exception.LocalizationData = LocalizationData;
                l_Result.MachiningErrors.Add(l_Exception);
            }

            // Exactly one result is returned. It carries any errors alongside the actions rather
            // than throwing, except for the surface-speed axis case above.
            l_Result.SetLocalizationData(_InterpretationData.CurrentLocalizationData);
            List<InterpreterResult> l_Results = new List<InterpreterResult>();
            l_Results.Add(l_Result);
            return l_Results;
		}

		/// <summary>
		/// The first spindle name of the current channel must parse as an integer for this
		/// comparison. Any other spindle number divides the speed by the current tool ratio; for
		/// example, 3000 with ratio 2 gives 1500.
		/// </summary>
		protected double MotorSpeedAccordingToToolRatio(InterpretationDataGeneral _InterpretationData, int _SpindleNumber, double _Speed)
		{
			int l_SpindleToEdit = Convert.ToInt32(_InterpretationData.Machine.Channels[_InterpretationData.Channel].SpindleNames[0]);
			if (_SpindleNumber != l_SpindleToEdit)
			{
                _Speed /= RatioCurrentTool(_InterpretationData).Item1;
			}
			return _Speed;
		}

		/// <summary>
		/// Item1 is the ratio and Item2 the tool's NegativeRatio flag. A tool missing from
		/// ToolTable yields (1.0, false).
		/// </summary>
		protected Tuple<double, bool> RatioCurrentTool(InterpretationDataGeneral _InterpretationData)
		{
			double l_Ratio = 1.0;
			int l_ToolKey = CurrentTool(_InterpretationData);
			IDictionary<int, ToolInformation> ToolTable = _InterpretationData.Machine.ToolTable;
			if (ToolTable.ContainsKey(l_ToolKey))
			{
				l_Ratio = ToolTable[l_ToolKey].Ratio;
				// Ratios with magnitude below 1 are replaced by 1.0, so 0.5 and -0.5 both become
				// 1.0 while -2 is kept. This also prevents dividing by zero in
				// MotorSpeedAccordingToToolRatio.
				if (Math.Abs(l_Ratio) < 1.0)
				{
					l_Ratio = 1.0;
				}
				return new Tuple<double, bool>(l_Ratio, ToolTable[l_ToolKey].NegativeRatio);
			}
			return new Tuple<double, bool>(l_Ratio, false);
		}

		/// <summary>
		/// The tool key is the turret number times 100 plus the turret place. For example, turret 2
		/// place 5 gives 205, which must match the ToolTable keys.
		/// </summary>
		protected int CurrentTool(InterpretationDataGeneral _InterpretationData)
		{
			ActiveToolValue mCodeActiveToolValue = _InterpretationData.Channels[_InterpretationData.Channel].ActiveTool;
			int turretNumber = mCodeActiveToolValue.TurretNumber;
			int turretPlace = mCodeActiveToolValue.TurretPlace;
			return turretNumber * 100 + turretPlace;
		}

		/// <summary>
		/// The ratio and negative flag of the current tool are copied into the transmission of this
		/// spindle's register in Spindles. Nothing happens if the spindle has no register yet or
		/// MSpindleNumber equals the channel's first spindle number.
		/// </summary>
		protected void SetToolInformationSpindleRegister(InterpretationDataGeneral _InterpretationData)
		{
			MachineSpindle l_Spindle = _InterpretationData.Machine.Channels.SelectMany(_params => _params.Value.Spindles).FirstOrDefault(_params => _params.Key == SpindleName).Value;
			SpindleRegister l_ActiveSpindleRegister = _InterpretationData.Spindles.FirstOrDefault(_params => _params.Key == l_Spindle).Value;
			int l_FirstSpindleNumber = Convert.ToInt32(_InterpretationData.Machine.Channels[_InterpretationData.Channel].SpindleNames[0]);
			if (l_ActiveSpindleRegister != null && MSpindleNumber != l_FirstSpindleNumber)
			{
                Tuple<double, bool> l_RatioCurrentTool = RatioCurrentTool(_InterpretationData);
                l_ActiveSpindleRegister.Transmission.Ratio = l_RatioCurrentTool.Item1;
                l_ActiveSpindleRegister.Transmission.NegativeRatio = l_RatioCurrentTool.Item2;
            }
        }
    }
}
