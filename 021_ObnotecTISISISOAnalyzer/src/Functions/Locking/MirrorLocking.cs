/*
 * Turns a mirror lock code element into machine actions through the shared LockingFunctionBase
 * flow. It marks itself as a mirror function and, unlike MirrorUnlocking, produces both per-axis
 * and axis-group actions. Whether group locking applies is read from application settings in the
 * constructor.
 */
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    public class MirrorLocking : LockingFunctionBase
    {
        protected override bool IsMirror { get { return true; } }

        public MirrorLocking()
        {
            IsGroupLocking = Settings.Default.MirrorLockingWithAxisGroup;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            MirrorLocking retval = new MirrorLocking();
            // Every created function gets a fresh instance, so IsGroupLocking is read from
            // settings again for each code element.
            retval.Initialize(_FunctionCodeElement);
            return retval;
        }


        protected override void GenerateMachineAction(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, LockElement _LockElement)
        {
            GenerateMachineActionAxes(_InterpretationData, _Result, _LockElement);
            GenerateMachineActionAxesGroup(_InterpretationData, _Result, _LockElement);
        }
    }
}
