/*
 * Sets the current channel's feed mode to FeedModeRotation and returns a single result that holds
 * snapshots of the interpreter state taken just before and just after the change. CreateInstance
 * gives each parsed code element its own initialized instance.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    [Function(Name = "ISOAnalyzerSetFeedModeLengthByRotationName", HelpIdent = "G095")]
    public class SetFeedModeLengthByRotation : SimpleFunction
    {        
        public SetFeedModeLengthByRotation() { }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            KeyValuePair<int, InterpretationDataChannel> CurChannelData = _InterpretationData.ToList().FirstOrDefault(A => A.Key == _InterpretationData.Channel);
            InterpretationDataChannel ChannelData = CurChannelData.Value;

            InterpreterResult Res = new InterpreterResult();
            Res.OwnerFunction = this;
            // The Before snapshot has to be cloned ahead of the assignment below; if it were taken
            // later it would already carry the new feed mode.
            Res.InterpretationDataBefore = _InterpretationData.Clone();


            ChannelData.FeedMode = EnumFeedMode.FeedModeRotation; 

            Res.InterpretationDataAfter = _InterpretationData.Clone();
            
            List<InterpreterResult> Res2 = new List<InterpreterResult>();
            Res2.Add(Res);
            return Res2;
        }
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            SetFeedModeLengthByRotation F = new SetFeedModeLengthByRotation();

            // DoInitialize comes from the SimpleFunction base and binds the new instance to this
            // code element.
            F.DoInitialize(_FunctionCodeElement);

            return F;
        }
    }
}
