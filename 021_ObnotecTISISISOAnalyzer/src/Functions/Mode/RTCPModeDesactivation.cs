/*
 * Interprets the RTCP deactivation function. For the channel whose key equals this function's
 * Channel, it clears RTCPActif and sets RTCPSave to null, and it returns one result in a pooled
 * list. Unlike activation, it makes no tool check and adds no error, so the mode is switched off
 * whatever the channel state. CreateInstance binds a fresh instance to a code element.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using System.Collections;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    public class RTCPModeDesactivation : SimpleFunction
    {
        public RTCPModeDesactivation()
                    : base()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var vfirstChannel = _InterpretationData.InterpretationDataChannels.FirstOrDefault(e => e.Key == this.Channel);

            InterpreterResult vInterpreterResult = ResultFactory.NewResult();
            vInterpreterResult.SetOriginator(this);

            InterpretationDataChannel vInterpretationDataChannel = vfirstChannel.Value;

            vInterpreterResult.AddOriginator(this.CodeElement.GetFirst());
  
            // Both fields are reset together, so RTCPSave never keeps a value once the mode is
            // off.
            vInterpretationDataChannel.RTCPActif = false;

            vInterpretationDataChannel.RTCPSave = null;

            vInterpreterResult.AddOriginator(this.CodeElement.GetFirst());

            // As in activation, the single result goes into a pooled list.
            List<InterpreterResult> vInterpreterResult_ = CollectionPoolInterpreterResult.New();

            vInterpreterResult_.AddFirst(vInterpreterResult);

            return vInterpreterResult_;
        }

        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            // Each call builds a new object, so several deactivation code elements never share one
            // instance.
            RTCPModeDesactivation vInit = new RTCPModeDesactivation();
            vInit.CodeElement = _FunctionCodeElement;

            return vInit;
        }
    }
}
