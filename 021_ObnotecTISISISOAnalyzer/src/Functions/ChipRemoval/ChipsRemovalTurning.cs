/*
 * Defines the turning variant of chip removal on ChipsRemovalBase. Its constructor enables
 * prompting only when the turning description resource is not empty. CreateInstance builds and
 * initializes a separate copy for each code element, so no two calls share one object.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.ChipRemoval
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Resources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;

    public class ChipsRemovalTurning : ChipsRemovalBase
    {
        public ChipsRemovalTurning()
        {
            this.IsPromptFunction = (Resources.ISOAnalyzerG930_RemoveChipTurningDescription.Length != 0);
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var _instance = new ChipsRemovalTurning();

            _instance.Initialize(_FunctionCodeElement);

            return _instance;
        }
    }
}
