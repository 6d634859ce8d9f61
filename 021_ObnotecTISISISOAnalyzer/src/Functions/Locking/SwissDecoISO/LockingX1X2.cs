/*
 * Channel-2 mirror locking is handled with the same delegation pattern, this time through a
 * MirrorLocking function set to activate mirror "2" on channel "2". On drivers other than
 * SwissDeco, the inner function's action blocks and exceptions are gathered into one result for
 * this function. SwissDeco instead yields a FunctionNotSupportedOnMachine exception. Ignored
 * exceptions are removed before the single result is returned, and CreateInstance binds a new
 * instance to a code element.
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
    public class LockingX1X2 : SimpleFunction {
        public LockingX1X2() : base() {
        }

        /// <summary>
        /// The return value is a list with one result, even when the inner function yields several.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData) {
            InterpreterResult l_Result = new InterpreterResult();
            l_Result.add_Function(this);
            l_Result.add_TechnologyInformations(_InterpretationData.TechnologyInformations);

            if (_InterpretationData.Driver != DriverType.SwissDeco) {
                // The inner function reuses this function's MsgKey, so any exception it raises
                // names this function.
                MirrorLocking l_FunctionP = new MirrorLocking();
                l_FunctionP.MsgKey = this.MsgKey;
                l_FunctionP.Activation = true;
                l_FunctionP.Channel = "2";
                l_FunctionP.LockMirrorNumber = "2";

                // ToList forces a single evaluation of the inner Interprete, so the block and
                // exception passes below see identical results.
                List<InterpreterResult> l_List = Enumerable.ToList<InterpreterResult>(l_FunctionP.Interprete(_InterpretationData));

                // Blocks are appended in the order the inner results produced them.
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
                // The exception carries this function's command-line parameters and the rejected
                // driver, in that order.
                InterpreterException l_Exception = new InterpreterException("FunctionNotSupportedOnMachine", l_InfoValues.ToArray());
                l_Exception.FunctionName = this.MsgKey;
                l_Result.Exceptions.Add(l_Exception);
            }

            // Filtering happens last, so it also covers exceptions copied from the inner function.
            l_Result.removeIgnoredExceptions(_InterpretationData.TechnologyInformations);
            List<InterpreterResult> l_Results = new List<InterpreterResult>();
            l_Results.Add(l_Result);
            return l_Results;
        }

        /// <summary>
        /// The new instance receives the code element, and nothing else is set on it here beyond
        /// its constructor.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) {
            LockingX1X2 l_Function = new LockingX1X2();
            l_Function.FunctionCodeElement = _FunctionCodeElement;
            return l_Function;
        }
    }
}
