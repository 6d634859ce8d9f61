/*
 * Defines the base G946 post-processor macro function, registered under the G946 help identifier.
 * CreateInstance binds a new object to a code element through InitFunctionCodeElement.
 * InterpreteFunction is empty, so the base reads no parameters and emits no companions.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [Function(HelpIdent = "G946", PostProcessor = true, Name = "ISOAnalyzerG946_BASE_PneumaticDrillerManagement")]
    public class G946_PP_BASE_PneumaticDrillerManagement : MacroFunctionBase
    {
        public G946_PP_BASE_PneumaticDrillerManagement() : base() { }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G946_PP_BASE_PneumaticDrillerManagement newInstance = new G946_PP_BASE_PneumaticDrillerManagement();
            InitFunctionCodeElement(newInstance, _FunctionCodeElement);
            return newInstance;
        }

        protected override void InterpreteFunction()
        {
        }
    }
}
