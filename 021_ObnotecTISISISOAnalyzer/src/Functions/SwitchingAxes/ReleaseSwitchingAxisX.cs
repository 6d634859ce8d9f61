/*
 * Returns the switching X axes after they were taken. With exactly two channels, it looks for an
 * axis with usual name X1 now on channel 2 and one named X4 on channel 1. If both exist, each
 * channel removes one usable X axis and receives the other's found axis, which puts X1 back on
 * channel 1 and X4 back on channel 2. A Release-kind AxisSwitchAction on the active channel is
 * recorded and registered whether or not the swap ran.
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
	class ReleaseSwitchingAxisX : SimpleFunction
	{
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			List<InterpreterResult> Result = new List<InterpreterResult>();
			InterpreterResult CurrentInterpretation = new InterpreterResult();
			CurrentInterpretation.Function = this;
			CurrentInterpretation.StartState = _InterpretationData.GenerateSnapshotState();

            // The lookup roles are the mirror of the activation: X1 is expected on channel 2 and
            // X4 on channel 1.
            if (_InterpretationData.InterpretionDataChannels.Count == 2)
            {
                InterpretationDataChannel _Channel1 = _InterpretationData.InterpretionDataChannels[1];
                InterpretationDataChannel _Channel2 = _InterpretationData.InterpretionDataChannels[2];

                var _Channel2X1Axis = _Channel2.SearchChannelAxisByUsualName("X1");
                // If either axis cannot be found, both channels stay as they are.
                if (_Channel2X1Axis != null)
                {
                    var _Channel1X4Axis = _Channel1.SearchChannelAxisByUsualName("X4");
                    if (_Channel1X4Axis != null)
                    {
                        // The removals precede the additions, so the axis coming back cannot be
                        // the one taken away.
                        _Channel1.RemoveOneUsableAxis(EnumAxisDirection.X);
                        _Channel2.RemoveOneUsableAxis(EnumAxisDirection.X);

                        // Channel 1 regains the X1 axis found on channel 2, and channel 2 regains
                        // the X4 axis found on channel 1.
                        _Channel1.AddOneUsableAxis(_Channel2X1Axis.Item2);
                        _Channel2.AddOneUsableAxis(_Channel1X4Axis.Item2);
                    }
                }
            }

            AxisSwitchAction _CurrentSwitchAction;
            // This differs from the activation only in the Release kind. The duration and
            // active-channel path are the same.
            CurrentInterpretation.ActionBlocks.Add(new ActionBlock() { MachineActions = new List<MachineAction>() { (_CurrentSwitchAction = new AxisSwitchAction() { Duration = 0.14, Function = this, Path = _InterpretationData.ActiveChannel, SwitchAxes = "X1X4", SwitchAction = AxisSwitchAction.EnumSwitchAction.Release }) } });

			_InterpretationData.AddAxisSwitchAction(_CurrentSwitchAction);

			CurrentInterpretation.EndState = _InterpretationData.GenerateSnapshotState();
			Result.Add(CurrentInterpretation);

			return Result;
		}

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            return new ReleaseSwitchingAxisX() { CodeElement = _FunctionCodeElement };
        }

        public override EnumSynchronizationConstraint SynchronizationConstraint => EnumSynchronizationConstraint.Both;
    }
}
