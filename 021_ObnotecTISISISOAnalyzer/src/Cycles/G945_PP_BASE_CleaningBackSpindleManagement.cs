/*
 * Defines the base G945 post-processor macro function, registered under the G945 help identifier.
 * CreateInstance makes a fresh object and binds it to the given code element through
 * InitFunctionCodeElement.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;


namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [Function(HelpIdent = "G945", PostProcessor = true, Name = "ISOAnalyzerG945_BASE_CleaningBackSpindleManagement")]
    public class G945_PP_BASE_CleaningBackSpindleManagement : MacroFunctionBase
    {

        public G945_PP_BASE_CleaningBackSpindleManagement() : base() { }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G945_PP_BASE_CleaningBackSpindleManagement newInstance = new G945_PP_BASE_CleaningBackSpindleManagement();
            InitFunctionCodeElement(newInstance, _FunctionCodeElement);
            return newInstance;
        }

        /// <summary>
        /// This body is empty, so the base type reads no parameters and adds no companions; derived
        /// variants override it to do the work.
        /// </summary>
        protected override void InterpreteFunction()
        {
        }
    }
}
