/*
 * Right-hand tool compensation function. The constructor fixes the side to RC and zeroes the tool
 * and geometry numbers. CreateInstance returns a new instance bound to the given code element's
 * tokens, and the shared base interprets it.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation
{
    public class RightToolCompensation : ToolCompensationFunctionBase
    {
        public RightToolCompensation()
        {
            base.ToolNumber = 0;
            base.GeomNumber = 0;
            base.ToolCompensation = EnumToolCompensation.RC;
            // The flag is true for any nonzero ToolCompensationFeedrateAdaptation value.
            base.WithFeedAdaptation = ((ToolCompensationFeedrateAdaptation == 0) ? false : true);
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            RightToolCompensation rightToolCompensation = new RightToolCompensation();
            rightToolCompensation.InitializeTokenCollection(_FunctionCodeElement);
            return rightToolCompensation;
        }
    }
}
