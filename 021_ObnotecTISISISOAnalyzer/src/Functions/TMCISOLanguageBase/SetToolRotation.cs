/*
 * Interprets a tool rotation command (help identifier G950) by reading five parameters and either
 * stopping the addressed spindle or selecting a tool and starting the spindle at a derived speed.
 * The work is handed to StopSpindle, ToolSetFunction and a clockwise or counter-clockwise
 * SetSpindleRotationSpeed, and their action blocks are merged into one InterpreterResult.
 * Validation problems are not thrown: they are added to that result as InterpreterExceptions, and
 * interpretation goes on. The channel's RotatingSpindles map and the shared SpindleStates entry
 * for the spindle are updated as side effects, so later functions see the spindle as rotating or
 * stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using SetSpindleRotationSpeedReversed = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedCounterClockWise;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
	/// <summary>
	/// Represents the set tool rotation function.
	/// </summary>
	[Function(Name = "ISOAnalyzerSetToolRotationName", HelpIdent = "G950")]
    public partial class SetToolRotation : SimpleFunction
	{
		/// <summary>
		/// The tool rotation.
		/// </summary>
		private FunctionParameter<int> toolRotation;

		/// <summary>
		/// Gets or sets the tool rotation.
		/// </summary>
		[FunctionParameter(
			Name = "ISOAnalyzerSetToolRotationToolRotationName",
			Description = "ISOAnalyzerSetToolRotationToolRotationDescription",
			Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G950_M_ISO.png",
			LineOrder = 1
		)]
		public FunctionParameter<int> ToolRotation
		{
			get { return this.toolRotation; }
			set { this.toolRotation = value; }
		}

		/// <summary>
		/// Represents the tool speed.
		/// </summary>
		private FunctionParameter<int> toolSpeed;

		/// <summary>
		/// Gets or sets the tool speed.
		/// </summary>
		[FunctionParameter(
			Name = "ISOAnalyzerSetToolRotationToolSpeedName",
			UnitType = EnumUnitType.SpindleSpeed,
			Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G950_S_ISO.png",
			LineOrder = 2
		)]
		public FunctionParameter<int> ToolSpeed
		{
			get { return this.toolSpeed; }
			set { this.toolSpeed = value; }
		}

		/// <summary>
		/// Represents the tool number.
		/// </summary>
		private FunctionParameter<int> toolNumber;

		/// <summary>
		/// Gets or sets the tool number.
		/// </summary>
		[FunctionParameter(
			Name = "ISOAnalyzerSetToolRotationToolNumberName",
			IsOptional = true,
			Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G950_T_ISO.png",
			LineOrder = 3
		)]
		public FunctionParameter<int> ToolNumber
		{
			get { return this.toolNumber; }
			set { this.toolNumber = value; }
		}

		/// <summary>
		/// Represents the tool geometry number.
		/// </summary>
		private FunctionParameter<int> toolGeometry;

		/// <summary>
		/// Gets or sets the tool geometry number.
		/// </summary>
		[FunctionParameter(
			Name = "ISOAnalyzerSetToolRotationToolGeometryName",
			IsOptional = true,
			Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G950_D_ISO.png",
			LineOrder = 4
		)]
		public FunctionParameter<int> ToolGeometry
		{
			get { return this.toolGeometry; }
			set { this.toolGeometry = value; }
		}

		/// <summary>
		/// Represents the tool speed ratio.
		/// </summary>
		private FunctionParameter<double> toolRatio;

		/// <summary>
		/// Gets or sets the tool speed ratio.
		/// </summary>
		[FunctionParameter(
			Name = "ISOAnalyzerSetToolRotationToolRatioName",
			Description = "ISOAnalyzerSetToolRotationToolRatioDescription",
			Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G950_R_ISO.png",
			IsOptional = true,
			LineOrder = 5
		)]
		public FunctionParameter<double> ToolRatio
		{
			get { return this.toolRatio; }
			set { this.toolRatio = value; }
		}

		/// <summary>
		/// Initializes an instance of <see cref="SetToolRotation"/>.
		/// </summary>
		public SetToolRotation()
		{
			// Every parameter object is created up front, so Interprete can test HasValue on each
			// without a null check; each is labelled by its resource letter.
			this.ToolRotation = new FunctionParameter<int>(ApplicationResources.G950_M);
			this.ToolSpeed = new FunctionParameter<int>(ApplicationResources.G950_S);
			this.ToolNumber = new FunctionParameter<int>(ApplicationResources.G950_T);
			this.ToolGeometry = new FunctionParameter<int>(ApplicationResources.G950_D);
			this.ToolRatio = new FunctionParameter<double>(ApplicationResources.G950_R);
		}

		/// <summary>
		/// Interprete the current function.
		/// </summary>
		/// <param name="_InterpretationData">
		/// Represents the interpretation data general.
		/// </param>
		/// <returns>
		/// Results sequence.
		/// </returns>
		public override IEnumerable<InterpreterResult> Interprete(
			InterpretationDataGeneral _InterpretationData
		)
		{
			// Selects the channel entry matching the current ChannelNr; its ActiveTool and
			// RotatingSpindles are read and written below.
			var channelData = _InterpretationData.InterpretationDataByChannel
				.FirstOrDefault(
					channel =>
						channel.Key == _InterpretationData.ChannelNr
				);
			InterpretationDataChannel interpretationDataChannel = channelData.Value;
			List<InterpreterResult> results = new List<InterpreterResult>();
			// One result gathers everything, including child action blocks and exceptions from the
			// delegated functions, so the caller receives a single-element sequence.
			InterpreterResult lastResult = new InterpreterResult();

			results.Add(lastResult);
			lastResult.AddChildResults(this);
			// The start position is taken before any delegated interpretation runs, so the result
			// spans their work too.
			lastResult.SetStartPosition(_InterpretationData.CurrentPosition);

			int spindleIndex = ApplicationConstants.Arrays.UndefinedArrayIndex;
			int toolRotationIndex = ApplicationConstants.Arrays.UndefinedArrayIndex;
			// The speed, tool and geometry locals reuse the undefined-index sentinel to mean "not
			// given".
			int toolSpeedValue = ApplicationConstants.Arrays.UndefinedArrayIndex;
			int toolNumber = ApplicationConstants.Arrays.UndefinedArrayIndex;
			int toolGeometryNumber = ApplicationConstants.Arrays.UndefinedArrayIndex;
			double toolRatioNumber = ApplicationConstants.Undefined.DecimalValue;

			if (ToolRotation.HasValue)
			{
				int toolRotationValue = GetFunctionParameterValue(
						ToolRotation,
						_InterpretationData,
						lastResult
				);

				// The rotation value packs two fields: the quotient by TwoDigitsMaxValue is the
				// spindle index, and the remainder is the rotation code. With divisor N, a value
				// of 3N+1 gives spindle 3 and code 1.
				spindleIndex =
					toolRotationValue / ApplicationConstants.Conversions.TwoDigitsMaxValue;
				toolRotationIndex = toolRotationValue % ApplicationConstants.Conversions.TwoDigitsMaxValue;
			}
			else
			{
				// Without a rotation value both indices keep their sentinel; the error is recorded
				// on the result instead of being thrown.
				var ex = new InterpreterException(
					ApplicationResources.T_IsMissing,
					null
				);
				ex.ApplyToElement(CommandElement);
				lastResult.ElementRuntimeExceptions.Add(ex);
			}

			if (ToolSpeed.HasValue)
			{
				toolSpeedValue = GetFunctionParameterValue(
						ToolSpeed,
						_InterpretationData,
						lastResult
				);
			}
			else if (toolRotationIndex != 0)
			{
				var ex = new InterpreterException(
					ApplicationResources.X_IsMissing,
					null
				);
				ex.ApplyToElement(CommandElement);
				lastResult.ElementRuntimeExceptions.Add(ex);
			}

			// Tool number and geometry must be given together. If only one is present, the missing
			// one is reported. If neither is present, both fall back to the channel's active tool.
			if (ToolNumber.HasValue)
			{
				toolNumber = GetFunctionParameterValue(
						ToolNumber,
						_InterpretationData,
						lastResult
				);
			}
			else if (ToolGeometry.HasValue)
			{
				var ex = new InterpreterException(
					ApplicationResources.Y_IsMissing,
					null
				);
				ex.ApplyToElement(CommandElement);
				lastResult.ElementRuntimeExceptions.Add(ex);
			}
			else
			{
				toolNumber = interpretationDataChannel.ActiveTool.ToolNumber;
			}

			if (ToolGeometry.HasValue)
			{
				toolGeometryNumber = GetFunctionParameterValue(
						ToolGeometry,
						_InterpretationData,
						lastResult
				);
			}
			else if (ToolNumber.HasValue)
			{
				var ex = new InterpreterException(
					ApplicationResources.Z_IsMissing,
					null
				);
				ex.ApplyToElement(CommandElement);
				lastResult.ElementRuntimeExceptions.Add(ex);
			}
			else
			{
				toolGeometryNumber = interpretationDataChannel.ActiveTool.ToolGeometry;
			}

			// If the ratio is not given it stays undefined here, and it is later taken from the
			// tool's SpindleSpeedRatio.
			if (ToolRatio.HasValue)
			{
				toolRatioNumber = GetFunctionParameterValue(
					ToolRatio,
					_InterpretationData,
					lastResult
				);
			}

			// Goes on either for a positive spindle index with a non-zero speed, or for rotation
			// code zero (stop).
			if ((spindleIndex > 0 && Math.Abs(toolSpeedValue) > 0) || toolRotationIndex == 0)
			{
				// Only one spindle is accepted: ChannelNr times HundredConversion plus
				// FirstSpindleNumber. Any other index leads to IncorrectToolAndSpindleWarning.
				int expectedSpindleIndex = _InterpretationData.ChannelNr * Factors.HundredConversion + Factors.FirstSpindleNumber;

				if (spindleIndex == expectedSpindleIndex)
				{
					// The spindle key is the S resource text followed by the index, and it is
					// looked up among the current channel's spindles.
					string spindleName = ApplicationResources.G950_S + spindleIndex;
					var spindle = _InterpretationData.MachineStructure.Channels[_InterpretationData.ChannelNr].Spindles.FirstOrDefault(
						spindleEntry => spindleEntry.Key == spindleName
					).Value;

					if (toolRotationIndex == 0)
					{
						// Stopping is delegated to StopSpindle, and only its action blocks are
						// copied, not its exceptions.
						StopSpindle stopSpindleFunction = new StopSpindle();

						stopSpindleFunction.ApplyToElement(CommandElement);
						stopSpindleFunction.SpindleName = spindleName;

						foreach (ActionBlock actionBlock in stopSpindleFunction.Interprete(_InterpretationData).SelectMany(result => result.ChildInformation))
						{
							lastResult.ChildInformation.Add(actionBlock);
						}

						// Marks the spindle as not rotating, adding the key if it is missing, so
						// the indexer is never used on an absent key.
						if (interpretationDataChannel.RotatingSpindles.ContainsKey(spindleName))
						{
							interpretationDataChannel.RotatingSpindles[spindleName] = false;
						}
						else
						{
							interpretationDataChannel.RotatingSpindles.Add(spindleName, false);
						}

						if (_InterpretationData.SpindleStates.ContainsKey(spindle))
						{
							// A stopped spindle no longer drives a tool, so the ratio is cleared
							// and synchronisation is turned off.
							_InterpretationData.SpindleStates[spindle].RotatingTool.Ratio = 0;
							_InterpretationData.SpindleStates[spindle].RotatingTool.IsSynchronized = false;
						}
					}
					else
					{
						// Tools are keyed as toolNumber times HundredConversion plus geometry;
						// that key must exist in the machine's tool table.
						int toolTypeAndNumberValue = toolNumber * Factors.HundredConversion + toolGeometryNumber;

						IDictionary<int, ToolInformation> availableTools =
							_InterpretationData.MachineStructure.Tools;

						if (availableTools.ContainsKey(toolTypeAndNumberValue))
						{
							ToolInformation toolInformation = availableTools[toolTypeAndNumberValue];

							if (!ToolRatio.HasValue)
							{
								toolRatioNumber = toolInformation.SpindleSpeedRatio;
							}

							// A ToolSetFunction is built with explicit T and D values, so the tool
							// selection is emitted as actions before the speed change.
							ToolSetFunction toolSetFunction = new ToolSetFunction();

							toolSetFunction.ApplyToElement(CommandElement);
							toolSetFunction.ToolSelection = new FunctionParameter<int>(ApplicationResources.G950_T, toolNumber, null);
							toolSetFunction.ToolGeometry = new FunctionParameter<int>(ApplicationResources.G950_D, toolGeometryNumber, null);

							foreach (ActionBlock actionBlock in toolSetFunction.Interprete(_InterpretationData).SelectMany(result => result.ChildInformation))
							{
								lastResult.ChildInformation.Add(actionBlock);
							}

							// The tool speed is turned into spindle speed by dividing by the
							// ratio. For example, a tool speed of 3000 with a ratio of 1.5 gives
							// 2000. The int is promoted to double before the division.
							double spindleSpeed = toolSpeedValue / toolRatioNumber;
							SetSpindleRotationSpeed setSpindleRotationSpeed = new SetSpindleRotationSpeedClockWise();

							// Counter-clockwise is chosen when the code is forward with a positive
							// speed, or reverse with a negative speed. A negative tool speed or
							// ratio therefore flips the direction, and only the magnitude is
							// passed on.
							if (toolRotationIndex == Directions.forward && spindleSpeed > 0
								|| toolRotationIndex == Directions.reverse && spindleSpeed < 0)
							{
								setSpindleRotationSpeed = new SetSpindleRotationSpeedReversed();
							}

							// IsToolSpindle is set before interpretation so the speed function
							// treats this as a tool-driven spindle.
							setSpindleRotationSpeed.IsToolSpindle = true;
							setSpindleRotationSpeed.ApplyToElement(CommandElement);
							setSpindleRotationSpeed.SpindleName = spindleName;
							setSpindleRotationSpeed.SpindleSpeed = new FunctionParameter<double>(ApplicationResources.G950_S, Math.Abs(spindleSpeed), null);

							IEnumerable<InterpreterResult> spindleSpeedResults = setSpindleRotationSpeed.Interprete(_InterpretationData);

							foreach (ActionBlock actionBlock in spindleSpeedResults.SelectMany(result => result.ChildInformation))
							{
								lastResult.ChildInformation.Add(actionBlock);
							}

							// Unlike the tool selection and stop paths, exceptions raised while
							// setting the speed are forwarded onto this result.
							foreach (InterpreterException exception in spindleSpeedResults.SelectMany(result => result.ElementRuntimeExceptions))
							{
								lastResult.ElementRuntimeExceptions.Add(exception);
							}

							if (_InterpretationData.SpindleStates.ContainsKey(spindle))
							{
								// Records the ratio in use and the tool's synchronisation flag on
								// the spindle's shared state, so later functions can derive tool
								// speed from spindle speed.
								_InterpretationData.SpindleStates[spindle].RotatingTool.Ratio = toolRatioNumber;
								_InterpretationData.SpindleStates[spindle].RotatingTool.IsSynchronized = toolInformation.IsSynchronized;
							}

							// Marks the spindle as rotating with the same add-or-update pattern as
							// the stop path.
							if (interpretationDataChannel.RotatingSpindles.ContainsKey(spindleName))
							{
								interpretationDataChannel.RotatingSpindles[spindleName] = true;
							}
							else
							{
								interpretationDataChannel.RotatingSpindles.Add(spindleName, true);
							}
						}
						else
						{
							var ex = new InterpreterException(
								ApplicationResources.NonExistingGeometryWarning,
								null
							);
							// This warning is attached to the function code element, not to the
							// whole command, to point at the tool/geometry pair that has no entry.
							ex.ApplyToElement(FunctionCodeElement);
							lastResult.ElementRuntimeExceptions.Add(ex);
						}
					}
				}
				else
				{
					var ex = new InterpreterException(
						ApplicationResources.IncorrectToolAndSpindleWarning,
						null
					);
					ex.ApplyToElement(CommandElement);
					lastResult.ElementRuntimeExceptions.Add(ex);
				}
			}

			// The end position is taken after all delegated interpretation, so the result covers
			// the whole command.
			lastResult.SetEndPosition(_InterpretationData.CurrentPosition);

			return results;
		}
		
		/// <summary>
		/// Generate the interpretable function.
		/// </summary>
		/// <returns>
		/// Interpretable function instance.
		/// </returns>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			// Each parsed occurrence gets a fresh instance bound to its own code element, so
			// parameter values are never shared between commands.
			SetToolRotation function = new SetToolRotation();

			function.ApplyCodeElement(_FunctionCodeElement);

			return function;
		}
	}
}
