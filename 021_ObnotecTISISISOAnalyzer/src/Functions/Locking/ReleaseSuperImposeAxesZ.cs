/*
 * Releases a superimposed Z coupling by delegating to a RockerUnlocking built on the fly. On the
 * second channel it gives that helper the rocker master and slave values in an order that depends
 * on the axis, runs it against the same interpretation data, and merges its machine actions and
 * exceptions into one result. On any other channel the result carries only channel and axis data.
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
    public class ReleaseSuperImposeAxesZ : SimpleFunction
    {
        public ReleaseSuperImposeAxesZ()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult retval = new InterpreterResult(this);
            retval.ChannelInterpretationResults.Add(_InterpretationData.GetChannelData());
            RockerUnlocking unlocking = new RockerUnlocking();
            // Single() throws unless this function holds exactly one arbitrary code element. The
            // helper is never passed through CreateInstance or Initialize, so these lists are its
            // only input.
            unlocking.ArbitraryCodeElements.Add(ArbitraryCodeElements.Single());
            if (_InterpretationData.GetChannelData().ChannelId == ISOAnalyzerConstants.INTERPRETATION_DEFINITION_CHANNELS.SECOND_CHANNEL)
            {
                // The current axis picks the order: on Z the master value comes first, and on any
                // other axis the slave value does.
                if (_InterpretationData.GetAxis() == ISOAnalyzerConstants.INTERPRETATION_DEFINITION_AXIS.Z_AXIS)
                {
                    unlocking.CodeElements.Add(ISOAnalyzerConstants.SIMPLE_COMMAND_VALUES.ROCKER_MASTER);
                    unlocking.CodeElements.Add(ISOAnalyzerConstants.SIMPLE_COMMAND_VALUES.ROCKER_SLAVE);
                }
                else
                {
                    unlocking.CodeElements.Add(ISOAnalyzerConstants.SIMPLE_COMMAND_VALUES.ROCKER_SLAVE);
                    unlocking.CodeElements.Add(ISOAnalyzerConstants.SIMPLE_COMMAND_VALUES.ROCKER_MASTER);
                }
                List<InterpreterResult> unlockingResults = unlocking.Interprete(_InterpretationData).ToList();
                // Exceptions from the helper are collected rather than thrown, so the caller sees
                // them on this result.
                foreach (var actionBlock in unlockingResults.SelectMany(_InterpreterResult => _InterpreterResult.MachineAction)) retval.MachineAction.Add(actionBlock);
                retval.Exceptions.AddRange(unlockingResults.SelectMany(_InterpreterResult => _InterpreterResult.Exceptions));
            }
            retval.Add(_InterpretationData.GetAxisData());
            List<InterpreterResult> list = new List<InterpreterResult>();
            list.Add(retval);
            return list;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ReleaseSuperImposeAxesZ retval = new ReleaseSuperImposeAxesZ();
            retval.Initialize(_FunctionCodeElement);
            return retval;
        }
    }
}
