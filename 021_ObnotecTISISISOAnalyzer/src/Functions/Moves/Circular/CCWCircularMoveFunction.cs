/*
 * Registers a CircularMoveFunction subtype through the Function attribute and gives it a factory
 * that builds a new instance for each code element.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
    [Function(
        HelpIdent = "G003",
        Name = "ISOAnalyzerCCWCircularMoveFunctionName"
    )]
    public partial class CCWCircularMoveFunction : CircularMoveFunction
    {
        public CCWCircularMoveFunction() : base() { }
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            CCWCircularMoveFunction ret = new CCWCircularMoveFunction();
            // Setup runs on the new object, not on this one, so each code element gets its own
            // instance.
            ret.RawSetupThis(_FunctionCodeElement);
            return ret;
        }
    }
}
