/*
 * Takes the switching X axes on a two-channel setup. When exactly two channels exist, channel 1
 * has an axis with usual name X1 and channel 2 has one named X4, each channel gives up one usable
 * X axis and receives the other channel's found axis. Whether or not that swap happens, one
 * AxisSwitchAction of kind Get is stored in the result and registered with the shared
 * interpretation data. Snapshots bracket both steps, and the function reports the Both
 * synchronization constraint.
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
	class ActivateSwitchingAxesX : SimpleFunction
	{
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			List<InterpreterResult> Result = new List<InterpreterResult>();
			InterpreterResult CurrentInterpretation = new InterpreterResult();
			CurrentInterpretation.Function = this;
			CurrentInterpretation.StartState = _InterpretationData.GenerateSnapshotState();

            // Any channel count other than two skips the swap. The switch action below is still
            // recorded either way.
            if (_InterpretationData.InterpretionDataChannels.Count == 2)
            {
                InterpretationDataChannel _Channel1 = _InterpretationData.InterpretionDataChannels[1];
                InterpretationDataChannel _Channel2 = _InterpretationData.InterpretionDataChannels[2];

                var _Channel1X1Axis = _Channel1.SearchChannelAxisByUsualName("X1");
                // Both lookups must succeed. If either X1 on channel 1 or X4 on channel 2 is
                // missing, neither channel changes, so the swap is never half done.
                if (_Channel1X1Axis != null)
                {
                    var _Channel2X4Axis = _Channel2.SearchChannelAxisByUsualName("X4");
                    if (_Channel2X4Axis != null)
                    {
                        // Both removals run before either addition. This way a removal cannot act
                        // on an axis just handed over from the other channel.
                        _Channel1.RemoveOneUsableAxis(EnumAxisDirection.X);
                        _Channel2.RemoveOneUsableAxis(EnumAxisDirection.X);
                        
                        // The second element of each search result is passed across: channel 1
                        // gets the X4 axis, and channel 2 gets the X1 axis.
                        _Channel1.AddOneUsableAxis(_Channel2X4Axis.Item2);
                        _Channel2.AddOneUsableAxis(_Channel1X1Axis.Item2);
                    }
                }
            }

            AxisSwitchAction _CurrentSwitchAction;
            // The action is assigned inside the initializer, so the same instance sits in the
            // action block and is passed to AddAxisSwitchAction. Path is the active channel, not a
            // fixed channel number.
            CurrentInterpretation.ActionBlocks.Add(new ActionBlock() {MachineActions = new List<MachineAction>() { (_CurrentSwitchAction = new AxisSwitchAction() { Duration = 0.14, Function = this, Path = _InterpretationData.ActiveChannel, SwitchAxes = "X1X4", SwitchAction = AxisSwitchAction.EnumSwitchAction.Get }) } });

			_InterpretationData.AddAxisSwitchAction(_CurrentSwitchAction);

			CurrentInterpretation.EndState = _InterpretationData.GenerateSnapshotState();
			Result.Add(CurrentInterpretation);

			return Result;
		}

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            return new ActivateSwitchingAxesX() { CodeElement = _FunctionCodeElement };
        }

        public override EnumSynchronizationConstraint SynchronizationConstraint => EnumSynchronizationConstraint.Both;
    }
}
