/*
 * Mirror counterpart of unlocking: reports itself to LockingFunctionBase as a non-locking mirror
 * function and emits only the per-axis machine actions. It reads IsGroupLocking from the
 * MirrorUnlockingWithAxisGroup setting when each instance is built.
 */
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    public class MirrorUnlocking : LockingFunctionBase
    {
        protected override bool IsLocking { get { return false; } }
        protected override bool IsMirror { get { return true; } }

        public MirrorUnlocking()
        {
            IsGroupLocking = Settings.Default.MirrorUnlockingWithAxisGroup;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            MirrorUnlocking retval = new MirrorUnlocking();
            retval.Initialize(_FunctionCodeElement);
            return retval;
        }

        protected override void GenerateMachineAction(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, LockElement _LockElement)
        {
            // Unlike MirrorLocking, no GenerateMachineActionAxesGroup call follows the axis step.
            GenerateMachineActionAxes(_InterpretationData, _Result, _LockElement);
        }
    }
}
