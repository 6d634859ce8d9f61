/*
 * Creates a new PartIdentificationGraving for a code element and has the SimpleFunction base
 * initialise it before returning it.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class PartIdentificationGraving : SimpleFunction
    {
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var function = new PartIdentificationGraving();

            // The new instance is initialised here, so this object only serves as a factory and
            // its own state stays untouched.
            base.Init(function, _FunctionCodeElement);
            return function;
        }
    }
}
