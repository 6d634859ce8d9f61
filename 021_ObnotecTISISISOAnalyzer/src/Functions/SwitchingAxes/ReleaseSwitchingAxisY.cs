/*
 * Returns the switching Y axes to their own channels. When there are exactly two channels, with an
 * axis named Y1 on channel 2 and one named Y4 on channel 1, each channel removes one usable Y axis
 * and takes the other's found axis. Y1 then ends up usable on channel 1 and Y4 on channel 2. A
 * Release-kind AxisSwitchAction on the active channel is added to the result and registered, with
 * snapshots before and after.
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
	class ReleaseSwitchingAxisY : SimpleFunction
	{
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			List<InterpreterResult> Result = new List<InterpreterResult>();
			InterpreterResult CurrentInterpretation = new InterpreterResult();
			CurrentInterpretation.Function = this;
			CurrentInterpretation.StartState = _InterpretationData.GenerateSnapshotState();

            // With any other channel count, only the action is recorded.
            if (_InterpretationData.InterpretionDataChannels.Count == 2)
            {
                InterpretationDataChannel _Channel1 = _InterpretationData.InterpretionDataChannels[1];
                InterpretationDataChannel _Channel2 = _InterpretationData.InterpretionDataChannels[2];

                var _Channel2Y1Axis = _Channel2.SearchChannelAxisByUsualName("Y1");
                // Y4 is looked up only if Y1 was found. A missing axis on either side leaves both
                // channels unchanged.
                if (_Channel2Y1Axis != null)
                {
                    var _Channel1Y4Axis = _Channel1.SearchChannelAxisByUsualName("Y4");
                    if (_Channel1Y4Axis != null)
                    {
                        // Removals run first so the incoming axis is not the one dropped.
                        _Channel1.RemoveOneUsableAxis(EnumAxisDirection.Y);
                        _Channel2.RemoveOneUsableAxis(EnumAxisDirection.Y);

                        // Cross assignment: channel 1 gets the Y1 axis found on channel 2, and
                        // channel 2 gets the Y4 axis found on channel 1.
                        _Channel1.AddOneUsableAxis(_Channel2Y1Axis.Item2);
                        _Channel2.AddOneUsableAxis(_Channel1Y4Axis.Item2);
                    }
                }
            }

            AxisSwitchAction _CurrentSwitchAction;
            CurrentInterpretation.ActionBlocks.Add(new ActionBlock() { MachineActions = new List<MachineAction>() { (_CurrentSwitchAction = new AxisSwitchAction() { Duration = 0.14, Function = this, Path = _InterpretationData.ActiveChannel, SwitchAxes = "X1X4", SwitchAction = AxisSwitchAction.EnumSwitchAction.Release })  }});

			_InterpretationData.AddAxisSwitchAction(_CurrentSwitchAction);

			CurrentInterpretation.EndState = _InterpretationData.GenerateSnapshotState();
			Result.Add(CurrentInterpretation);

			return Result;
		}

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            return new ReleaseSwitchingAxisY() { CodeElement = _FunctionCodeElement };
        }

        public override EnumSynchronizationConstraint SynchronizationConstraint => EnumSynchronizationConstraint.Both;
    }
}
