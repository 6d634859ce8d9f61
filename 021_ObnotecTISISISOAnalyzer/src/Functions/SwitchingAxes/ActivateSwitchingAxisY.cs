/*
 * Takes the switching Y axes when exactly two channels exist. Channel 1 must have an axis with
 * usual name Y1 and channel 2 one named Y4; if so, each channel drops one usable Y axis and gains
 * the other's found axis. A Get-kind AxisSwitchAction lasting 0.14 on the active channel is then
 * recorded in the result and registered with the interpretation data, even when no swap took
 * place. StartState and EndState snapshots surround the whole sequence.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.SwitchingAxes
{
	class ActivateSwitchingAxisY : SimpleFunction
	{
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			List<InterpreterResult> Result = new List<InterpreterResult>();
			InterpreterResult CurrentInterpretation = new InterpreterResult();
			CurrentInterpretation.Function = this;
			CurrentInterpretation.StartState = _InterpretationData.GenerateSnapshotState();

            // A machine with one channel, or more than two, keeps its axes. Only the recorded
            // action remains.
            if (_InterpretationData.InterpretionDataChannels.Count == 2)
            {
                InterpretationDataChannel _Channel1 = _InterpretationData.InterpretionDataChannels[1];
                InterpretationDataChannel _Channel2 = _InterpretationData.InterpretionDataChannels[2];

                var _Channel1Y1Axis = _Channel1.SearchChannelAxisByUsualName("Y1");
                // The Y4 lookup runs only after Y1 is found, so both must exist before either
                // channel is modified.
                if (_Channel1Y1Axis != null)
                {
                    var _Channel2Y4Axis = _Channel2.SearchChannelAxisByUsualName("Y4");
                    if (_Channel2Y4Axis != null)
                    {
                        // Removing first from both channels keeps the freshly received axis out of
                        // reach of RemoveOneUsableAxis.
                        _Channel1.RemoveOneUsableAxis(EnumAxisDirection.Y);
                        _Channel2.RemoveOneUsableAxis(EnumAxisDirection.Y);

                        // This is the crosswise hand-over: Y4 from channel 2 becomes usable on
                        // channel 1, and Y1 from channel 1 becomes usable on channel 2.
                        _Channel1.AddOneUsableAxis(_Channel2Y4Axis.Item2);
                        _Channel2.AddOneUsableAxis(_Channel1Y1Axis.Item2);
                    }
                }
            }

            AxisSwitchAction _CurrentSwitchAction;
            CurrentInterpretation.ActionBlocks.Add(new ActionBlock() { MachineActions = new List<MachineAction>() { (_CurrentSwitchAction = new AxisSwitchAction() { Duration = 0.14, Function = this, Path = _InterpretationData.ActiveChannel, SwitchAxes = "Y1Y4", SwitchAction = AxisSwitchAction.EnumSwitchAction.Get })  }});

			// The action is registered after it is placed in the action block, and it is the very
			// same object.
			_InterpretationData.AddAxisSwitchAction(_CurrentSwitchAction);

			CurrentInterpretation.EndState = _InterpretationData.GenerateSnapshotState();
			Result.Add(CurrentInterpretation);

			return Result;
		}

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            return new ActivateSwitchingAxisY() { CodeElement = _FunctionCodeElement };
        }

        public override EnumSynchronizationConstraint SynchronizationConstraint => EnumSynchronizationConstraint.Both;
    }
}
