/*
 * On any driver other than SwissDeco, the interpretation is delegated to a RockerLocking function
 * set to activate lock rocker "3" on channel "2". Its action blocks and exceptions are merged into
 * one result of this function. On SwissDeco, the result instead gets a
 * FunctionNotSupportedOnMachine exception. Both paths then drop exceptions that the technology
 * information marks as ignored. CreateInstance produces a fresh copy bound to a parsed code
 * element.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Locking;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO {
    public class LockingC1C4Channel2 : SimpleFunction {
        public LockingC1C4Channel2() : base() {
        }

        /// <summary>
        /// The returned list always holds exactly one result, whichever branch runs.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData) {
            InterpreterResult l_Result = new InterpreterResult();
            l_Result.add_Function(this);
            l_Result.add_TechnologyInformations(_InterpretationData.TechnologyInformations);

            if (_InterpretationData.Driver != DriverType.SwissDeco) {
                // A new inner function is built and configured on each call, and it takes this
                // function's MsgKey, so its messages are reported under this function's key.
                RockerLocking l_FunctionP = new RockerLocking();
                l_FunctionP.MsgKey = this.MsgKey;
                l_FunctionP.Activation = true;
                l_FunctionP.Channel = "2";
                l_FunctionP.LockRockerNumber = "3";
                // The inner sequence is materialised once, so both SelectMany passes below read
                // the same results and the inner interpretation is enumerated a single time.
                List<InterpreterResult> l_List = Enumerable.ToList<InterpreterResult>(l_FunctionP.Interprete(_InterpretationData));

                // Action blocks from every inner result are flattened into this single result,
                // keeping their order.
                foreach (ActionBlock ab in Enumerable.SelectMany<InterpreterResult, ActionBlock>(l_List, (p) => p.ActionBlocks)) {
                    l_Result.ActionBlocks.Add(ab);
                }

                l_Result.Exceptions.AddRange(Enumerable.SelectMany<InterpreterResult, InterpreterException>(l_List, (p) => p.Exceptions));
            }
            else {
                List<object> l_ValuesList = new List<object>();
                l_ValuesList.Add(this.CommandLineParams);
                l_ValuesList.Add(_InterpretationData.Driver);
                List<object> l_InfoValues = l_ValuesList;
                // The info values are passed in the order command-line parameters first, then
                // driver.
                InterpreterException l_Exception = new InterpreterException("FunctionNotSupportedOnMachine", l_InfoValues.ToArray());
                l_Exception.FunctionName = this.MsgKey;
                l_Result.Exceptions.Add(l_Exception);
            }

            // This filter runs after either branch, so it applies to copied inner exceptions as
            // well as the not-supported one.
            l_Result.removeIgnoredExceptions(_InterpretationData.TechnologyInformations);
            List<InterpreterResult> l_Results = new List<InterpreterResult>();
            l_Results.Add(l_Result);
            return l_Results;
        }

        /// <summary>
        /// Apart from what the constructor sets, only the code element is assigned to the new
        /// instance.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) {
            LockingC1C4Channel2 l_Function = new LockingC1C4Channel2();
            l_Function.FunctionCodeElement = _FunctionCodeElement;
            return l_Function;
        }
    }
}
