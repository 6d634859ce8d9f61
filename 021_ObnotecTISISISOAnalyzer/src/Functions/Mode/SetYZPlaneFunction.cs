/*
 * A function that switches the current channel's active plane. The constructor sets ActivePlaneCZ
 * from an embedded flag. Interprete finds the channel whose key equals the current channel, marks
 * an approach move on it, and sets ActivePlane to one of two embedded plane values chosen by that
 * flag. It then returns one result whose parameters are set before and after those channel
 * changes. CreateInstance makes a new instance per code element, so the flag is read again for
 * each one.
 */
using System.Collections.Generic;
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    [Function(HelpIdent = "G019", Name = nameof(ISOAnalyzerResources.ISOAnalyzerSetYZPlaneFunctionName))]
    public partial class SetYZPlaneFunction : SimpleFunction
    {
        public bool ActivePlaneCZ { get; set; }

        public SetYZPlaneFunction()
        {
            ActivePlaneCZ = EmbeddedDataReader.GetInt(122604) != 0;
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // If no key matches, FirstOrDefault gives a default pair, and .Value is then the
            // type's default.
            InterpretationDataChannel interpretationDataChannel = _InterpretationData.Channels
                .FirstOrDefault(keyValuePair => keyValuePair.Key == _InterpretationData.Channel).Value;

            InterpreterResult result = new InterpreterResult();
            result.SetCreatedByFunction(this);
            result.SetResultParameters(_InterpretationData.ResultParameters);
            interpretationDataChannel.SetGenerateAproachMove();
            // This runs between SetResultParameters and SetFinalResultParameters, so both channel
            // changes fall between the two parameter sets of the result.
            interpretationDataChannel.ActivePlane = ActivePlaneCZ ? (EnumISOPlane)EmbeddedDataReader.GetInt(122600) : (EnumISOPlane)EmbeddedDataReader.GetInt(122596);
            result.SetFinalResultParameters(_InterpretationData.ResultParameters);

            List<InterpreterResult> resultToReturn = new List<InterpreterResult>();
            resultToReturn.Add(result);

            return resultToReturn;
        }

        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            SetYZPlaneFunction function = new SetYZPlaneFunction();
            function.InitializeInstance(_FunctionCodeElement);
            return function;
        }

    }
}
