/*
 * Declares a left tool compensation call with feed adaptation. The constructor registers its
 * parameter words, and CreateInstance produces a new instance tied to a code element.
 * Interpretation is inherited from ToolCompensationFunctionBase.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    public class LeftToolCompensationWithFeedAdapt : ToolCompensationFunctionBase
    {
        public LeftToolCompensationWithFeedAdapt() : base()
        {
            // Four parameter slots are registered, each with true as the first argument. The
            // fourth has no word letter (Invalid) and sits at the FeadAdaptFlag position.
            this.AddParameter(true, EnumWordLetterIdentifier.L, (int)ParametersOrder.L);
            this.AddParameter(true, EnumWordLetterIdentifier.j, (int)ParametersOrder.j);
            this.AddParameter(true, EnumWordLetterIdentifier.F, (int)ParametersOrder.F);
            this.AddParameter(true, EnumWordLetterIdentifier.Invalid, (int)ParametersOrder.FeadAdaptFlag);
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            LeftToolCompensationWithFeedAdapt LLeftToolCompensation = new LeftToolCompensationWithFeedAdapt();
            LLeftToolCompensation.SetCodeElement(_FunctionCodeElement);

            return LLeftToolCompensation;
        }
    }
}
