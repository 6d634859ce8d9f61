/*
 * Interprets a pause instruction and turns it into a MachinePause. The duration comes from at most
 * one of three optional parameters. If two or more are set, an error is reported. If none is set,
 * a default from embedded data is used. A duration at or above an embedded threshold produces a
 * pause. When the current channel has data, the pause goes into that channel's current action
 * block. Otherwise the pause's own action block goes into the result data and RowIndex is
 * advanced. The before snapshot is cloned first and the after snapshot last, so any RowIndex shift
 * shows only in the latter.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Pause
{
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using System.Collections.Generic;
using System.Linq;

	[Function(HelpIdent = "G004", Name = "ISOAnalyzerPauseFunctionName")]
	public partial class PauseFunctionIsoC : SimpleFunction
	{
		public PauseFunctionIsoC()
		{
			// Each parameter's display name is read from string resources by a numeric key. A new
			// instance starts with all three parameters unset.
			this.Duration = new FunctionParameter<double>(Singletons.StringResources.ReadString(2879));
			this.OtherDuration = new FunctionParameter<double>(Singletons.StringResources.ReadString(8329));
			this.TenthMilliDuration = new FunctionParameter<int>(Singletons.StringResources.ReadString(9614));
		}

		[FunctionParameter(UnitType = EnumUnitType.Time, Name = "ISOAnalyzerPauseFunctionDurationName")]
		public FunctionParameter<double> Duration { get; set; }

		[FunctionParameter(UnitType = EnumUnitType.Time, Name = "ISOAnalyzerPauseFunctionDurationName")]
		public FunctionParameter<double> OtherDuration { get; set; }

		[FunctionParameter(UnitType = EnumUnitType.TenthMilliTime, Name = "ISOAnalyzerPauseFunctionDurationName")]
		public FunctionParameter<int> TenthMilliDuration { get; set; }

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			KeyValuePair<int, InterpretationDataChannel> currentChannel;
			InterpretationDataChannel currentChannelData;
			InterpreterResult result;
			double durationValue;

			// If no channel key matches CurrentChannelType, FirstOrDefault yields a default pair
			// whose Value is null, and that null selects the branch without channel data further
			// down.
			currentChannel = _InterpretationData.Channels.FirstOrDefault(channelData => (channelData.Key == _InterpretationData.CurrentChannelType));

			currentChannelData = currentChannel.Value;
			result = new InterpreterResult();
			result.SetFunctionInstance(this);
			result.SetInterpretationData(_InterpretationData.Clone());

			// This start value survives only in the conflict branch, because every other branch
			// overwrites it.
			durationValue = Singletons.EmbeddedDataReader.ReadDouble(117864);
			
			// True whenever any two of the three parameters are set, which includes the case where
			// all three are set.
			if (this.Duration.HasValue && this.OtherDuration.HasValue || this.Duration.HasValue && this.TenthMilliDuration.HasValue || this.OtherDuration.HasValue && this.TenthMilliDuration.HasValue)
			{
				List<InterpreterException> l = result.Exception;
				var i = new InterpreterException(Singletons.StringResources.ReadString(25415), null);
				i.CodeElement = this.FunctionCodeElement;

				l.Add(i);
			}
			else if (this.Duration.HasValue)
			{
				durationValue = GetFunctionParameterValue(Duration, _InterpretationData, result);
			}
			else if (this.OtherDuration.HasValue)
			{
				durationValue = GetFunctionParameterValue(OtherDuration, _InterpretationData, result);
			}
			else if (this.TenthMilliDuration.HasValue)
			{
				// The integer tenth-milli value is divided by an embedded divisor before it is
				// compared with the threshold.
				durationValue = GetFunctionParameterValue(TenthMilliDuration, _InterpretationData, result) / Singletons.EmbeddedDataReader.ReadDouble(117872);
			}
			else 
			{
				durationValue = Singletons.EmbeddedDataReader.ReadDouble(117880);
			}

			// Below the threshold no pause is created and no error is added, but a result is still
			// returned.
			if (durationValue >= Singletons.EmbeddedDataReader.ReadDouble(117888))
			{
				MachinePause machinePause = new MachinePause();
				machinePause.SetDurationPause(durationValue);
				machinePause.SetFunction(this);
				machinePause.SetRowIndex(_InterpretationData.RowIndex);

				MachinePause machinePauseAux = machinePause;

				if (currentChannelData != null)
				{
					// An action block may hold only one pause. A second pause is dropped and
					// reported as an error instead of being added.
					if (currentChannelData.CurrentActionBlock.MachinePauses.Count == 0)
					{
						currentChannelData.CurrentActionBlock.MachineActions.Add(machinePauseAux);
					}
					else
					{
						List<InterpreterException> l = result.Exception;
						var i = new InterpreterException(Singletons.StringResources.ReadString(25512), null);
						i.CodeElement = this.FunctionCodeElement;

						l.Add(i);
					}
				}
				else
				{
					// With no data for the current channel, the pause's own action block is
					// returned as result data instead.
					ActionBlock actionBlock = machinePauseAux.GetActionBlock();
					InterpretationDataGeneral interpretationData = _InterpretationData;
					int getAccumulateTime = interpretationData.RowIndex;

					// RowIndex is changed on the live interpretation data, so the after snapshot
					// cloned below includes the increment.
					_InterpretationData.RowIndex = getAccumulateTime + Singletons.EmbeddedDataReader.ReadInt32(117896);

					result.GetResultData().Add(actionBlock);
				}
			}

			result.SetInterpretationDataAfter(_InterpretationData.Clone());
			List<InterpreterResult> toReturn = new List<InterpreterResult>();
			toReturn.Add(result);

			return toReturn;
		}

		/// <summary>
		/// Returns a separate instance bound to the code element, with unset parameters, as built
		/// by the constructor.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			PauseFunctionIsoC pauseFunction = new PauseFunctionIsoC();

			pauseFunction.SetFunctionCodeElement(_FunctionCodeElement);

			return pauseFunction;
		}
	}
}
