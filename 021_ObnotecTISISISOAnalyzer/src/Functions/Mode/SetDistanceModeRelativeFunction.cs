/*
 * Marks the current channel as not using absolute distance mode and returns one result with
 * snapshots of the interpreter state taken before and after. The attribute links the class to the
 * help entry "G091". CreateInstance builds a separate instance for each parsed code element.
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
    [Function(Name = "ISOAnalyzerSetDistanceModeRelativeFunctionName", HelpIdent = "G091")]

    public class SetDistanceModeRelativeFunction : SimpleFunction
    {
        public SetDistanceModeRelativeFunction() { }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the entry whose key matches the active channel; if none matches,
            // FirstOrDefault returns a default pair and ChannelData becomes the default of its
            // type.
            KeyValuePair<int, InterpretationDataChannel> CurChannelData = _InterpretationData.ToList().FirstOrDefault(A => A.Key == _InterpretationData.Channel);
            InterpretationDataChannel ChannelData = CurChannelData.Value;
            InterpreterResult Res = new InterpreterResult();
            Res.OwnerFunction = this;
            Res.InterpretationDataBefore = _InterpretationData.Clone();
            ChannelData.IsModeDistanceAbsolute = false;
            // This clone is taken after the flag is cleared, so comparing it with the Before
            // snapshot shows the mode change.
            Res.InterpretationDataAfter = _InterpretationData.Clone();
            List<InterpreterResult> Res2 = new List<InterpreterResult>();
            Res2.Add(Res);
            return Res2;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            SetDistanceModeRelativeFunction F = new SetDistanceModeRelativeFunction();

            F.DoInitialize(_FunctionCodeElement);

            return F;
        }


    }
}
