/*
 * Interprets an oscillation activation or deactivation on the current channel and returns one
 * InterpreterResult. When an axis can be chosen, the result carries a single SLOActivationAction.
 * The constructor loads default parameters from embedded data, and CreateInstance makes a fresh
 * instance bound to a code element. Interprete snapshots the interpretation data and picks primary
 * and secondary axes from those in the active XYZ plane. It then checks the spindle against the
 * time slave register, sets the channel's SLOActive flag and advances the current block line. When
 * no plane is active, or neither candidate axis lies in it, the result holds only an exception and
 * no action block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.SLOFunction
{
    using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;
	public class SLOFunction : SimpleFunction
	{
		public bool Activation {get; set;}
		public double FrequencyOscillation {get; set;}
		public double AmplitudeOscillation {get; set;}
		public int OscillationAxis {get; set;}

		public SLOFunction()
		{
			// Defaults come from embedded data, and any nonzero integer there counts as
			// activation.
			Activation = EmbeddedDataReader.ReadInt32(119744) != 0;
			FrequencyOscillation = EmbeddedDataReader.ReadDouble(119748);
			AmplitudeOscillation = EmbeddedDataReader.ReadDouble(119756);
			OscillationAxis = EmbeddedDataReader.ReadInt32(119764);
		}

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			// Later steps dereference this channel state, so the current channel must be present
			// in Channels.
			InterpretationDataChannel _InterpretationDataChannel = _InterpretationData.Channels.FirstOrDefault(m => m.Key == _InterpretationData.Channel).Value;
			List<InterpreterResult> _InterpreterResults = new List<InterpreterResult>();
			InterpreterResult _InterpreterResult = new InterpreterResult();
			_InterpreterResult.FunctionCall = this;
			// The snapshot is taken before any state changes, and every return path also sets
			// InterpretationDataAfter.
			_InterpreterResult.InterpretationDataBefore = _InterpretationData.Copy();

			SLOActivationAction _SLOActivationAction = new SLOActivationAction();
			_SLOActivationAction.Activation = Activation;
			_SLOActivationAction.FrequencyOscillation = FrequencyOscillation;
			_SLOActivationAction.AmplitudeOscillation = AmplitudeOscillation;

			// With no active plane no axis can be chosen, so the call returns early with an
			// SLOException, no action block, and SLOActive and the block line left unchanged.
			if (_InterpretationData.MachineState.GetActiveXYZPlane().Count == 0)
			{
				_InterpreterResult.Exceptions.Add(new SLOException(StringResources.ReadString(28801), CodeElement, null));
				_InterpreterResult.InterpretationDataAfter = _InterpretationData.Copy();
				_InterpreterResults.Add(_InterpreterResult);
				return _InterpreterResults;
			}

			// GetAxisTuple may return null for a direction the channel lacks, and the null checks
			// below handle that case.
			Tuple<int, Axis> _FirstAxis = _InterpretationDataChannel.GetAxisTuple((EnumAxisDirection)EmbeddedDataReader.ReadInt32(119720));
			Tuple<int, Axis> _SecondAxis = _InterpretationDataChannel.GetAxisTuple((EnumAxisDirection)EmbeddedDataReader.ReadInt32(119724));

			List<string> _ActivePlanes = _InterpretationData.MachineState.GetActiveXYZPlane();

			// If both axes lie in the plane, OscillationAxis matching the embedded value makes the
			// first axis primary; otherwise the roles swap. If only one axis lies in the plane, it
			// becomes primary and SecondaryAxis stays unset.
			if (_FirstAxis != null && _ActivePlanes.Any(m => m == _FirstAxis.Item2.Name) && _SecondAxis != null && _ActivePlanes.Any(m => m == _SecondAxis.Item2.Name))
			{
				if (OscillationAxis == EmbeddedDataReader.ReadInt32(119728))
				{
					_SLOActivationAction.PrimaryAxis = _FirstAxis.Item2;
					_SLOActivationAction.SecondaryAxis = _SecondAxis.Item2;
				}
				else
				{
					_SLOActivationAction.PrimaryAxis = _SecondAxis.Item2;
					_SLOActivationAction.SecondaryAxis = _FirstAxis.Item2;
				}
			}
			else if (_FirstAxis != null && _ActivePlanes.Any(m => m == _FirstAxis.Item2.Name))
			{
				_SLOActivationAction.PrimaryAxis = _FirstAxis.Item2;
			}
			else if (_SecondAxis != null && _ActivePlanes.Any(m => m == _SecondAxis.Item2.Name))
			{
				_SLOActivationAction.PrimaryAxis = _SecondAxis.Item2;
			}
			else
			{
				_InterpreterResult.Exceptions.Add(new SLOException(StringResources.ReadString(28858), CodeElement, null));
				_InterpreterResult.InterpretationDataAfter = _InterpretationData.Copy();
				_InterpreterResults.Add(_InterpreterResult);
				return _InterpreterResults;
			}

			// The exception is recorded, but interpretation continues and the action is still
			// produced.
			if (_InterpretationDataChannel.IsDefaultSet())
			{
				List<InterpreterException> _Exceptions = _InterpreterResult.Exceptions;
				InterpreterException _IncorrectChannelException = new InterpreterException(StringResources.ReadString(23588), null);
				_IncorrectChannelException.CodeElement = CodeElement;
				_Exceptions.Add(_IncorrectChannelException);
			}

			// Without a channel spindle, the channel's default spindle from the machine state is
			// used.
			Spindle _Spindle = _InterpretationDataChannel.Spindle ?? _InterpretationData.MachineState.GetChannel(_InterpretationData.Channel).DefaultSpindle.Spindle;

			if (_Spindle != null)
			{
				_SLOActivationAction.Spindle = _Spindle;
				// For a spindle missing from Spindles, FirstOrDefault yields a default pair whose
				// Value is null. A null TimeSlaveRegister therefore matches it in the comparison
				// below.
				KeyValuePair<Spindle, SpindleRegister> _CurrentSpindleRegister = _InterpretationData.Spindles.FirstOrDefault(m => m.Key == _Spindle);
				SpindleRegister _SpindleRegister = _CurrentSpindleRegister.Value;

				if (Object.Equals(_InterpretationData.TimeSlaveRegister, _SpindleRegister))
				{
					// Only activation is reported; deactivating on the time slave spindle adds no
					// exception.
					if (Activation)
					{
						List<object> _ExceptionParameters = new List<object>();
						_ExceptionParameters.Add(_Spindle.Number);
						_InterpreterResult.Exceptions.Add(new SLOException(StringResources.ReadString(28915), CodeElement, _ExceptionParameters.ToArray()));
					}
				}
			}

			// This is set even when exceptions were recorded above, as long as an axis was chosen.
			_InterpretationDataChannel.SLOActive = Activation;
			_SLOActivationAction.Function = this;
			_SLOActivationAction.Line = _InterpretationData.Line;

			// The line is advanced before the final snapshot, so InterpretationDataAfter includes
			// the increment.
			_InterpretationData.CurrentBlock.Line += EmbeddedDataReader.ReadInt32(119732);
			_SLOActivationAction.Duration = EmbeddedDataReader.ReadDouble(119736);

			ActionBlock _ActionBlock = new ActionBlock(_SLOActivationAction);
			_InterpreterResult.ActionBlocks.Add(_ActionBlock);
			_InterpreterResult.InterpretationDataAfter = _InterpretationData.Copy();
			_InterpreterResults.Add(_InterpreterResult);
			return _InterpreterResults;
		}

		public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
		{
			// The constructor re-reads the embedded defaults, and the code element is what the
			// exceptions in Interprete reference.
			SLOFunction _SLOFunction = new SLOFunction();
			_SLOFunction.CodeElement = _FunctionCodeElement;
			return _SLOFunction;
		}
	}
}
