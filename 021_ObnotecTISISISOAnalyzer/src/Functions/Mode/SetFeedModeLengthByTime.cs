/*
 * Finds the active channel's entry and sets its feed mode to FeedModeMinute. It wraps clones of
 * the whole interpretation data, taken before and after the change, in a one-element result list.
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
    [Function(Name = "ISOAnalyzerSetFeedModeLengthByTimeName", HelpIdent = "G094")]

    public class SetFeedModeLengthByTime : SimpleFunction
    {
        public SetFeedModeLengthByTime() { }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            KeyValuePair<int, InterpretationDataChannel> CurChannelData = _InterpretationData.ToList().FirstOrDefault(A => A.Key == _InterpretationData.Channel);
            InterpretationDataChannel ChannelData = CurChannelData.Value;

            InterpreterResult Res = new InterpreterResult();
            Res.OwnerFunction = this;
            Res.InterpretationDataBefore = _InterpretationData.Clone();

            // Overwrites whatever feed mode was active, so Before and After differ only if another
            // mode was set previously.
            ChannelData.FeedMode = EnumFeedMode.FeedModeMinute;

            Res.InterpretationDataAfter = _InterpretationData.Clone();

            // Returned as a list even though it holds exactly one result, to match the IEnumerable
            // return type of Interprete.
            List<InterpreterResult> Res2 = new List<InterpreterResult>();
            Res2.Add(Res);
            return Res2;
        }
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            SetFeedModeLengthByTime F = new SetFeedModeLengthByTime();

            F.DoInitialize(_FunctionCodeElement);

            return F;
        }
    }
}
