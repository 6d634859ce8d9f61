/*
 * Turns a rocker lock code element into machine actions through the shared LockingFunctionBase
 * flow, generating per-axis actions and then axis-group actions. It sets neither IsLocking nor
 * IsMirror, so both keep the base class defaults. IsGroupLocking is read from the
 * RockerLockingWithAxisGroup setting when each instance is built.
 */
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    public class RockerLocking : LockingFunctionBase
    {

        public RockerLocking()
        {
            IsGroupLocking = Settings.Default.RockerLockingWithAxisGroup;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            RockerLocking retval = new RockerLocking();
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
