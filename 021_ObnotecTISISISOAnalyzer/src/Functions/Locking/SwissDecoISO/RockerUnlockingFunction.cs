/*
 * Turns a rocker-unlocking function code into one interpreter result. It hands a RockerUnlocking
 * object, set to the up/high direction, the work for the two accepted codes, and records an
 * InvalidInterpretation exception for any other code. Interprete adds the interpretation state
 * both before and after that work, so the result is framed by state. CreateInstance makes a new
 * instance bound to a given code element.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    public class RockerUnlockingFunction : SimpleFunction
    {
        public RockerUnlockingFunction()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult result = new InterpreterResult();

            result.AddInterpretableLine(this);
            result.Add(_InterpretationData.State);

            // Only these two codes are accepted; every other code id falls through to the error
            // branch.
            if (_InterpretationData.FunctionCodeId == 0xF804C || _InterpretationData.FunctionCodeId == 0xF8050)
            {
                RockerUnlocking rockerLocking = new RockerUnlocking();

                rockerLocking.AddInterpretableLine(this);
                // Code 0xF8050 sets IsDiagnosticMode to false and 0xF804C sets it to true.
                rockerLocking.IsDiagnosticMode = (_InterpretationData.FunctionCodeId != 0xF8050);
                rockerLocking.Up = true;
                rockerLocking.Down = false;
                rockerLocking.Low = false;
                rockerLocking.High = true;

                // ToList collects the delegate's results once, so the two SelectMany passes below
                // read the same list and do not enumerate it twice.
                List<InterpreterResult> interpreterResultList = rockerLocking.Interprete(_InterpretationData).ToList();
                // Only the actions and exceptions of the returned results are copied into this
                // result, flattened across all of them in order.
                foreach (var actionBlock in interpreterResultList.SelectMany(v => v.Actions))
                    result.Add(actionBlock);
                result.Exceptions.AddRange(interpreterResultList.SelectMany(v => v.Exceptions));
            }
            else
            {
                // The error payload is the function's type followed by the rejected code id.
                List<object> list = new List<object>();

                list.Add(GetType());
                list.Add(_InterpretationData.FunctionCodeId);

                InterpreterException e = new InterpreterException(Interpreter.Interpreter.ParseErrors.InvalidInterpretation, list);
                e.AddInterpretableLine(this);
                result.Add(e);
            }

            // The state is added a second time, after the actions or the error.
            result.Add(_InterpretationData.State);

            // The method always returns a single-element list.
            List<InterpreterResult> res = new List<InterpreterResult>();

            res.Add(result);

            return res;
        }

        /// <summary>
        /// Creates a new instance per code element rather than reusing this one, so each instance
        /// has its own CodeElement.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            RockerUnlockingFunction alma = new RockerUnlockingFunction();
            alma.CodeElement = _FunctionCodeElement;
            return alma;
        }
    }
}
