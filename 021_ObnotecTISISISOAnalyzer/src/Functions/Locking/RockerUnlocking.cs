/*
 * Rocker unlocking through LockingFunctionBase: overrides IsLocking to false and emits per-axis
 * actions only. Besides working as an interpretable function of its own, it is the helper that
 * ReleaseSuperImposeAxesZ and UnlockingAxesC build directly and fill with code elements before
 * calling Interprete.
 */
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    public class RockerUnlocking : LockingFunctionBase
    {
        protected override bool IsLocking { get { return false; } }

        public RockerUnlocking()
        {
            IsGroupLocking = Settings.Default.RockerUnlockingWithAxisGroup;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            RockerUnlocking retval = new RockerUnlocking();
            retval.Initialize(_FunctionCodeElement);
            return retval;
        }

        protected override void GenerateMachineAction(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, LockElement _LockElement)
        {
            // No group step runs here, whatever RockerUnlockingWithAxisGroup sets.
            GenerateMachineActionAxes(_InterpretationData, _Result, _LockElement);
        }
    }
}
