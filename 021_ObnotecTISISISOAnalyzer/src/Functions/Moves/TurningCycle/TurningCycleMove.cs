/*
 * Registers a turning-cycle move under help ident G020 that inherits all interpretation from
 * ThreadingCycleMove. CreateInstance is its only override, so instances made from code elements
 * are TurningCycleMove rather than the base type.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.ThreadingCycle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.TurningCycle
{
	[Function(Name = "ISOAnalyzerTurningCycleMoveMoveName", HelpIdent = "G020")]
    class TurningCycleMove : ThreadingCycleMove
	{
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Without this override, the inherited factory could return the base type and lose the
            // G020 registration.
            return new TurningCycleMove() { CodeElement = _FunctionCodeElement };
        }
    }
}
