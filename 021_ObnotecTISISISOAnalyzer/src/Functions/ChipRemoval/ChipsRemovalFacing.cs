/*
 * Defines the facing variant of chip removal on ChipsRemovalBase. Its constructor turns on
 * prompting only when the description text is non-empty. CreateInstance returns a fresh copy for
 * each code element.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.ChipRemoval
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

    public partial class ChipsRemovalFacing : ChipsRemovalBase
    {
        public ChipsRemovalFacing()
        {
            this.IsPromptFunction = (Resources.ChipsRemovalTexts.ISOAnalyzerG928_RemoveChipsFacingDescription.Length != 0);
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var _instance = new ChipsRemovalFacing();

            // The new copy is bound to the given code element before it is returned.
            _instance.Initialize(_FunctionCodeElement);

            return _instance;
        }
    }
}
