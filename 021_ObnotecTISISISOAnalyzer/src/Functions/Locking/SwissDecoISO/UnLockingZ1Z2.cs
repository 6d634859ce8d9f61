/*
 * Interprets the Z1/Z2 unlocking function code in the same way as the rocker-unlocking function.
 * It accepts only code 0xF8060 and sets RockerUnlocking to the down/low direction. Any other code
 * id produces an InvalidInterpretation exception that carries the type and the code. The state is
 * recorded before and after, and one result is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    public class UnLockingZ1Z2 : SimpleFunction
    {
        public UnLockingZ1Z2()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult result = new InterpreterResult();

            result.AddInterpretableLine(this);
            result.Add(_InterpretationData.State);

            // Only 0xF8060 goes to RockerUnlocking, and every other code id goes to the error
            // branch.
            if (_InterpretationData.FunctionCodeId == 0xF8060)
            {
                RockerUnlocking rockerLocking = new RockerUnlocking();

                rockerLocking.AddInterpretableLine(this);
                rockerLocking.IsDiagnosticMode = (_InterpretationData.FunctionCodeId != 0xF8064);
                // These flags are the opposite of those in RockerUnlockingFunction, which selects
                // down and low instead of up and high.
                rockerLocking.Up = false;
                rockerLocking.Down = true;
                rockerLocking.Low = true;
                rockerLocking.High = false;

                // Materialising the results once keeps the action and exception merges below
                // working on the same set.
                List<InterpreterResult> interpreterResultList = rockerLocking.Interprete(_InterpretationData).ToList();
                foreach (var actionBlock in interpreterResultList.SelectMany(v => v.Actions))
                    result.Add(actionBlock);
                // Exceptions from RockerUnlocking are gathered into this result next to its
                // actions, so errors from the delegate are kept.
                result.Exceptions.AddRange(interpreterResultList.SelectMany(v => v.Exceptions));
            }
            else
            {
                List<object> list = new List<object>();

                list.Add(GetType());
                list.Add(_InterpretationData.FunctionCodeId);

                InterpreterException e = new InterpreterException(Interpreter.Interpreter.ParseErrors.InvalidInterpretation, list);
                e.AddInterpretableLine(this);
                result.Add(e);
            }

            // Adding the state again closes the result, which matches the state added at its
            // start.
            result.Add(_InterpretationData.State);

            List<InterpreterResult> res = new List<InterpreterResult>();

            res.Add(result);

            return res;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets a new instance that holds that element.
            UnLockingZ1Z2 alma = new UnLockingZ1Z2();
            alma.CodeElement = _FunctionCodeElement;
            return alma;
        }
    }
}
