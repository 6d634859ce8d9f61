/*
 * Unlocks the channel II rocker coupling with slave C by the same pattern as
 * ReleaseSuperImposeAxesZ. A directly built RockerUnlocking receives the channel II and slave C
 * values in an order chosen by the current axis and runs on the same interpretation data, and its
 * machine actions and exceptions are merged into a single result. Before the helper runs, the axis
 * entry recorded for the value listed second is removed from the channel's
 * ArbitraryCodeElementsAxis, so the helper sees that change. Outside the second channel only
 * channel and axis data are returned.
 */
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    public class UnlockingAxesC : SimpleFunction
    {
        public UnlockingAxesC()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // This channel data is looked up by the current axis rather than through the
            // parameterless GetChannelData used below, and it is only touched on the second
            // channel.
            InterpretationDataChannel channelinterpretationData = _InterpretationData.GetChannelData(_InterpretationData.GetAxis());
            InterpreterResult retval = new InterpreterResult(this);
            retval.ChannelInterpretationResults.Add(_InterpretationData.GetChannelData());
            RockerUnlocking unlocking = new RockerUnlocking();
            unlocking.ArbitraryCodeElements.Add(ArbitraryCodeElements.Single());
            if (_InterpretationData.GetChannelData().ChannelId == ISOAnalyzerConstants.INTERPRETATION_DEFINITION_CHANNELS.SECOND_CHANNEL)
            {
                if (_InterpretationData.GetAxis() == ISOAnalyzerConstants.INTERPRETATION_DEFINITION_AXIS.Z_AXIS)
                {
                    // On Z, channel II comes first and the slave C entry is the one dropped; the
                    // else branch reverses both.
                    unlocking.CodeElements.Add(ISOAnalyzerConstants.SIMPLE_COMMAND_VALUES.ROCKER_CHANNEL_II);
                    unlocking.CodeElements.Add(ISOAnalyzerConstants.SIMPLE_COMMAND_VALUES.ROCKER_CHANNEL_II_SLAVE_C);
                    Tuple<int, Axis> axis = channelinterpretationData.FindArbitraryCodeElementAxis(ISOAnalyzerConstants.SIMPLE_COMMAND_VALUES.ROCKER_CHANNEL_II_SLAVE_C);
                    // A null tuple means no axis is recorded for that value, and the removal is
                    // skipped.
                    if (axis != null) channelinterpretationData.ArbitraryCodeElementsAxis.Remove(axis.Item2);
                }
                else
                {
                    unlocking.CodeElements.Add(ISOAnalyzerConstants.SIMPLE_COMMAND_VALUES.ROCKER_CHANNEL_II_SLAVE_C);
                    unlocking.CodeElements.Add(ISOAnalyzerConstants.SIMPLE_COMMAND_VALUES.ROCKER_CHANNEL_II);
                    Tuple<int, Axis> axis = channelinterpretationData.FindArbitraryCodeElementAxis(ISOAnalyzerConstants.SIMPLE_COMMAND_VALUES.ROCKER_CHANNEL_II);
                    if (axis != null) channelinterpretationData.ArbitraryCodeElementsAxis.Remove(axis.Item2);
                }
                List<InterpreterResult> unlockingResults = unlocking.Interprete(_InterpretationData).ToList();
                foreach (var actionBlock in unlockingResults.SelectMany(_InterpreterResult => _InterpreterResult.MachineAction)) retval.MachineAction.Add(actionBlock);
                // Helper exceptions are carried on this result rather than thrown.
                retval.Exceptions.AddRange(unlockingResults.SelectMany(_InterpreterResult => _InterpreterResult.Exceptions));
            }
            retval.Add(_InterpretationData.GetAxisData());
            List<InterpreterResult> list = new List<InterpreterResult>();
            list.Add(retval);
            return list;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            UnlockingAxesC retval = new UnlockingAxesC();
            retval.Initialize(_FunctionCodeElement);
            return retval;
        }
    }
}
