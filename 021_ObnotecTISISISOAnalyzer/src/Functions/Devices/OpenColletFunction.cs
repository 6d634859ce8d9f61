/*
 * Interprets an open-collet function call. It produces a single InterpreterResult that records
 * this function, the machine state and either one queued action block or an error. Interprete
 * branches on whether the highest enabled M code exceeds an embedded integer. Above it, a
 * channel-specific M code must be enabled, and its matching channel is tagged and cloned into the
 * action. Otherwise an action with no channel is queued. Each queued action advances the shared
 * channel timestamp in the interpretation data, so later functions are placed after it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    [Function(Name = "ISOAnalyzerOpenColletFunctionFunctionName", HelpIdent = "M011")]
    public partial class OpenColletFunction : ThreeMCodeFunctionBase
    {
        public OpenColletFunction() : base()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var interpreterResult = new InterpreterResult();
            interpreterResult.AddProcessedFunction(this);
            interpreterResult.SetInitialMachineState(_InterpretationData.MachineState);
            // The comparison is strict, so a last enabled M code equal to the read value takes the
            // channel-less branch.
            if (_InterpretationData.BsxData.MCodeCollection.LastEnabledMCode() > EmbeddedDataReader.GetInt(89092))
            {
                // The checked code scales with the channel, so channel 2 checks twice the read
                // value.
                long chuckPositionCode = ChannelNumber * EmbeddedDataReader.GetInt(89096);
                if (_InterpretationData.BsxData.MCodeCollection.MCodesAreEnabled(chuckPositionCode))
                {
                    // Of the channels registered for that code, this takes the first whose Channel
                    // equals the current M code channel, and null when none match.
                    var mCodeChannel =
                        _InterpretationData.BsxData.MCodeCollection.MCodeChannels(chuckPositionCode)
                            .FirstOrDefault(channel => channel.Channel == _InterpretationData.CurrentMCodeChannel);
                    if (mCodeChannel != null)
                    {
                        // Naming happens on the collection's own channel object before the clone
                        // below, so the clone carries the name too.
                        mCodeChannel.SetFunctionName(FunctionName);
                    }
                    var genericMCodeAction = new GenericMCodeAction();
                    genericMCodeAction.SetDuration(Duration);
                    genericMCodeAction.SetFunctionCodeElement(this);
                    genericMCodeAction.SetTimestamp(_InterpretationData.ChannelTimestamp);
                    // The action receives a clone, not the collection's object; when no channel
                    // matched, the ?. operator passes null instead.
                    genericMCodeAction.SetChannel((MCodeChannel)mCodeChannel?.Clone());
                    var actionBlock = genericMCodeAction.CreateActionBlock();
                    // The timestamp is advanced only after the action was stamped with the old
                    // value, using a different key than the channel-less branch.
                    _InterpretationData.ChannelTimestamp = _InterpretationData.ChannelTimestamp + EmbeddedDataReader.GetInt(89100);
                    interpreterResult.ActionQueue.Enqueue(actionBlock);
                }
                else
                {
                    // When the computed code is disabled, no action is queued and the timestamp
                    // stays unchanged; only an ignored-function error tied to the source element
                    // is added.
                    var errors = interpreterResult.GetErrors();
                    var exception = new InterpreterException(Resources._S.GetString("ISOAnalyzerFunctionIsIgnored"), null);
                    exception.AddSourceCodeElement(FunctionCodeElement);

                    errors.Add(exception);
                }
            }
            else
            {
                var genericMCodeAction = new GenericMCodeAction();
                genericMCodeAction.SetDuration(Duration);
                genericMCodeAction.SetFunctionCodeElement(this);
                genericMCodeAction.SetTimestamp(_InterpretationData.ChannelTimestamp);
                // Below the threshold no channel lookup happens, so the action carries no channel.
                genericMCodeAction.SetChannel(null);
                var actionBlock = genericMCodeAction.CreateActionBlock();
                _InterpretationData.ChannelTimestamp = _InterpretationData.ChannelTimestamp + EmbeddedDataReader.GetInt(89104);
                interpreterResult.ActionQueue.Enqueue(actionBlock);
            }
            // No step here modifies MachineState, so initial and final states are read from the
            // same property.
            interpreterResult.SetFinalMachineState(_InterpretationData.MachineState);
            var interpreterResultList = new List<InterpreterResult>();
            interpreterResultList.Add(interpreterResult);
            return interpreterResultList;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh instance is returned and bound to the given code element, starting from the
            // base constructor defaults.
            var simpleFunction = new OpenColletFunction();
            simpleFunction.SetFunctionCodeElement(_FunctionCodeElement);
            return simpleFunction;
        }
    }
}
