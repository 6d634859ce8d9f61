/*
 * Interprets a command that switches on constant surface speed for a channel and records its
 * settings in a per-channel ConstantSurfaceSpeedParameter. Interprete picks a spindle: the one
 * named by Spindle, otherwise the channel's current spindle. For a turning spindle it stores the
 * spindle id, direction, index, X-axis dependency, maximum speed and scaled surface speed, then
 * runs a clockwise or counter-clockwise SetSpindleRotationSpeed and copies its action blocks into
 * the result. A milling spindle adds an error instead. The virtual hooks SetXAxis and
 * TestG96AlreadyEngaged run in that order, before the maximum speed is chosen.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using MachineSpindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    using Resources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;
	[Function(Name = "ISOAnalyzerConstantSurfaceSpeedFunctionONName")]
	public partial class ConstantSurfaceSpeedFunctionON : SimpleFunction
	{
		private FunctionParameter<int> m_SpindleCommand;
		private FunctionParameter<double> m_SurfaceSpeed;
		/// <summary>
		/// Matched against the Name of each spindle register key; an empty string skips the lookup
		/// and uses the channel's current spindle.
		/// </summary>
		private String m_Spindle;
		private EnumCircularDirectionG96 m_CircularDirection;

		#region Object Constructor

		/// <summary>
		/// Both parameters exist from construction, so Interprete can test SurfaceSpeed.IsSet
		/// without a null check.
		/// </summary>
		public ConstantSurfaceSpeedFunctionON()
		{
			SurfaceSpeed = new FunctionParameter<double>(Resources.ISOAnalyzerConstantSurfaceSpeedFunctionONSurfaceSpeedName);
			SpindleCommand = new FunctionParameter<int>(Resources.ISOAnalyzerConstantSurfaceSpeedFunctionOFFSpindleCommand);
		}

		#endregion

		#region Property

		[FunctionParameter(IsOptional = true, UnitType = EnumUnitType.None,
			Name = "ISOAnalyzerConstantSurfaceSpeedFunctionOFFSpindleCommand")]
		public FunctionParameter<int> SpindleCommand
		{
			get { return m_SpindleCommand; }
			set { m_SpindleCommand = value; }
		}

		[FunctionParameter(UnitType = EnumUnitType.SurfaceSpindleSpeed, Name = "ISOAnalyzerConstantSurfaceSpeedFunctionONSurfaceSpeedName")]
		public FunctionParameter<double> SurfaceSpeed
		{
			get { return m_SurfaceSpeed; }
			set { m_SurfaceSpeed = value; }
		}

		public String Spindle
		{
			get { return m_Spindle; }
			set { m_Spindle = value; }
		}

		public EnumCircularDirectionG96 CircularDirection
		{
			get { return m_CircularDirection; }
			set { m_CircularDirection = value; }
		}

		#endregion

		#region Public Methods

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			// Requires an entry for CurrentChannelId: a missing key gives a default pair with a
			// null Value, which the following lines dereference.
			InterpretationDataChannel channelInterpretationData = _InterpretationData.ChannelInterpretationData.FirstOrDefault(x => x.Key == _InterpretationData.CurrentChannelId).Value;
			List<InterpreterResult> functionResultSet = new List<InterpreterResult>();
			InterpreterResult currentResult = new InterpreterResult();
			currentResult.SetFunction(this);
			currentResult.SetStartSequenceListener(_InterpretationData.ModeRegister);
			// Created only once per channel, so later commands on the channel reuse this object
			// and any values it already holds, such as MaximumSpeed.
			if (!channelInterpretationData.FunctionData.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
			{
				channelInterpretationData.FunctionData.Add(typeof(ConstantSurfaceSpeedParameter), new ConstantSurfaceSpeedParameter());
			}
			ConstantSurfaceSpeedParameter constantSpeedFunctionData = channelInterpretationData.GetFunctionData<ConstantSurfaceSpeedParameter>();
			// These two flags are set even when no surface speed is given.
			constantSpeedFunctionData.IsTurret = true;
			constantSpeedFunctionData.IsIndirectRailSetting = true;

			if (SurfaceSpeed.IsSet)
			{
				MachineSpindle currentSpindle = null;
				EnumCircularDirectionG96 currentSpindleCircularDirection = EnumCircularDirectionG96.None;

				if (Spindle != "")
				{
					// If no spindle has this name, the default pair's Key is null and the
					// channel's current spindle is used below instead.
					KeyValuePair<MachineSpindle, SpindleRegister> currentSpindlePair = _InterpretationData.SpindlesRegister.FirstOrDefault(pair =>
							pair.Key.Name == Spindle);
					currentSpindle = currentSpindlePair.Key;
					currentSpindleCircularDirection = CircularDirection;
				}

				if (currentSpindle == null && channelInterpretationData.CurrentSpindle != null)
				{
					currentSpindle = channelInterpretationData.CurrentSpindle;
					// Taken from the channel's current spindle, the direction follows the sign of
					// its register: zero or positive gives M03, negative gives M04.
					currentSpindleCircularDirection =
						_InterpretationData.SpindlesRegister[currentSpindle].Value >= 0 ? EnumCircularDirectionG96.M03 : EnumCircularDirectionG96.M04;
				}

				if (currentSpindle != null)
				{
					if (currentSpindle.Type == EnumSpindleType.Turning)
					{
						constantSpeedFunctionData.SpindleId = currentSpindle.Id;
						constantSpeedFunctionData.CircularDirection = currentSpindleCircularDirection;
						// Takes the global count before incrementing it: the first activation gets
						// index 0, the next gets 1.
						constantSpeedFunctionData.Index = _InterpretationData.ConstantSurfaceSpeedCount;
						++_InterpretationData.ConstantSurfaceSpeedCount;

						//Set X Axis
						SetXAxis(channelInterpretationData, constantSpeedFunctionData, currentResult);

						//Test if M03-M04 are already engaged for G96
						TestG96AlreadyEngaged(_InterpretationData, constantSpeedFunctionData, currentResult);

						//Set limit speed based on the circular direction
						if (constantSpeedFunctionData.MaximumSpeed == 0)
						{
							// Runs only when no limit is stored yet. For example, M03 takes
							// MaximumSpeedCW; with None, a register value of -50 switches the
							// direction to M04 and takes MaximumSpeedCCW.
							if (constantSpeedFunctionData.CircularDirection == EnumCircularDirectionG96.M03)
							{
								constantSpeedFunctionData.MaximumSpeed = currentSpindle.MaximumSpeedCW;
							}
							else if (constantSpeedFunctionData.CircularDirection == EnumCircularDirectionG96.M04)
							{
								constantSpeedFunctionData.MaximumSpeed = currentSpindle.MaximumSpeedCCW;
							}
							else
							{
								SpindleRegister spindleDataRegister = _InterpretationData.SpindlesRegister.FirstOrDefault(pair => pair.Key == currentSpindle).Value;
								if (spindleDataRegister.Value >= 0)
								{
									constantSpeedFunctionData.CircularDirection = EnumCircularDirectionG96.M03;
									constantSpeedFunctionData.MaximumSpeed = currentSpindle.MaximumSpeedCW;
								}
								else if (spindleDataRegister.Value < 0)
								{
									constantSpeedFunctionData.CircularDirection = EnumCircularDirectionG96.M04;
									constantSpeedFunctionData.MaximumSpeed = currentSpindle.MaximumSpeedCCW;
								}
							}
						}

						// Scales the given value by 1000 in metric units and by 12 otherwise; for
						// example, 200 in metric is stored as 200000.
						constantSpeedFunctionData.SurfaceSpeed = _InterpretationData.ModalDataRegister.LengthUnit == EnumUnit.Metric
							? GetFunctionParameterValue<double>(SurfaceSpeed, _InterpretationData, currentResult)*1000
							: GetFunctionParameterValue<double>(SurfaceSpeed, _InterpretationData, currentResult)*12;

						// The direction can still be None here, for example with a named spindle,
						// a None direction and a limit already stored. In that case no rotation
						// action is produced and the channel's current spindle is left unchanged.
						SetSpindleRotationSpeed spindleRotationSpeed = null;
						if (constantSpeedFunctionData.CircularDirection == EnumCircularDirectionG96.M03)
						{
							spindleRotationSpeed = new SetSpindleRotationSpeedClockWise();
						}
						else if (constantSpeedFunctionData.CircularDirection == EnumCircularDirectionG96.M04)
						{
							spindleRotationSpeed = new SetSpindleRotationSpeedCounterClockWise();
						}

						if (spindleRotationSpeed != null)
						{
							channelInterpretationData.CurrentSpindle = currentSpindle;
							spindleRotationSpeed.CodeElement = CodeElement;
							spindleRotationSpeed.Spindle = currentSpindle.Id;
							// The rotation action receives the unscaled surface speed, with the
							// unit taken from GetFunctionParameterUnit.
							spindleRotationSpeed.RotationSpeed =
								new ValueFunctionParameter<double>(Resources.ISOAnalyzerConstantSurfaceSpeedFunctionONSurfaceSpeedName,
									GetFunctionParameterValue<double>(SurfaceSpeed, _InterpretationData, currentResult),
									GetFunctionParameterUnit());

							// Only the nested action blocks are copied into this result; any
							// errors reported by the nested results are not carried over.
							foreach (ActionBlock actionBlock in spindleRotationSpeed.Interprete(_InterpretationData).SelectMany(
								x => x.ActionBlocks))
							{
								currentResult.ActionBlocks.Add(actionBlock);
							}
						}
					}
					else if (currentSpindle.Type == EnumSpindleType.Milling)
					{
						// The error is added to the result's error list, and no further parameter
						// fields are written. A spindle of any other type produces neither an
						// error nor an action.
						List<InterpreterException> errors = currentResult.GetErrors();
						InterpreterException newException = new InterpreterException(Resources.ISOAnalyzerConstantSurfaceSpeedFunctionONSpindleCircularIsNotSupportedExceptionMessage, null);
						newException.CodeElement = CodeElement;
						errors.Add(newException);
					}
				}
			}

			// Called after every action block is added, so the start and stop listeners on the
			// mode register surround all of them.
			currentResult.SetStopSequenceListener(_InterpretationData.ModeRegister);
			functionResultSet.Add(currentResult);
			return functionResultSet;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Empty hook that a subclass can override. It runs after SetXAxis and before the maximum
		/// speed is chosen, so it sees the new spindle id, direction and index.
		/// </summary>
		protected virtual void TestG96AlreadyEngaged(InterpretationDataGeneral _InterpretationData, ConstantSurfaceSpeedParameter _ConstantSpeedFunctionData, InterpreterResult _Result)
		{
			
		}

		/// <summary>
		/// Prefers the axis mapped to XC, taking Item2 of its tuple. Otherwise it uses the first
		/// axis register with direction X. If neither exists, SpindleDependency keeps whatever an
		/// earlier call stored in the shared parameter.
		/// </summary>
		protected virtual void SetXAxis(InterpretationDataChannel _InterpretationDataChannel, ConstantSurfaceSpeedParameter _ConstantSpeedParameter, InterpreterResult _Result)
		{
			if (_InterpretationDataChannel.ContainsAxisDirection(EnumAxisDirection.XC))
			{
				_ConstantSpeedParameter.SpindleDependency = _InterpretationDataChannel.AxisDirections.FirstOrDefault(
					dictionaryPair => dictionaryPair.Key == EnumAxisDirection.XC).Value.Item2;
			}
			else
			{
				KeyValuePair<Axis, AxisRegister> axisRegister =
					_InterpretationDataChannel.AxisRegisters.FirstOrDefault(dictionaryPair => dictionaryPair.Key.Direction == EnumAxisDirection.X);
				if (axisRegister.Key != null)
				{
					_ConstantSpeedParameter.SpindleDependency = axisRegister.Key;
				}
			}
		}

		#endregion

		#region Override Methods

		/// <summary>
		/// Each code element gets its own initialized instance, so property values are never shared
		/// between interpreted commands.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			ConstantSurfaceSpeedFunctionON instance = new ConstantSurfaceSpeedFunctionON();
			instance.InitializeInstance(_FunctionCodeElement);
			return instance;
		}

		#endregion
	}
}
