/*
 * Translates a SwissDeco locking code into one interpreter result for the current channel. If the
 * axis parameter is anything other than C4, a RockerLocking built with Value false does the work,
 * and its machine actions and interpreter exceptions are merged into that result. A C4 parameter
 * adds no actions and records an InterpreterException instead. CreateInstance binds a fresh copy
 * to each parsed code element.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Locking;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    public class LockingC1C4 : SimpleFunction
    {
        #region Public Methods

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var Results = new InterpreterResult();
            Results.AddFunction(this);
            Results.ChannelIndex = _InterpretationData.ChannelIndex;

            // The C4 case is the error path. Every other axis parameter goes to the rocker
            // delegate.
            if (_InterpretationData.GetAxisParameter() != ParameterAxes.C4)
            {
                // The delegate shares this function's code element as its parent, so anything it
                // reports points back to the same source line.
                RockerLocking Locking = new RockerLocking();
                Locking.ParentCodeElement = CodeElement;
                Locking.Value = false;
                Locking.AxisX = "";
                Locking.AxisZ = "";
            
                // ToList runs the delegate once, so the two SelectMany passes below read the same
                // results and do not interpret again.
                List<InterpreterResult> LockingResults = Locking.Interprete(_InterpretationData).ToList();


                foreach (ActionBlock ActionBlock in LockingResults.SelectMany(Element => Element.MachineActions))
                {
                    Results.MachineActions.Add(ActionBlock);
                }

                //Propagate interpreter exceptions
                Results.InterpreterExceptions.AddRange(LockingResults.SelectMany(Element => Element.InterpreterExceptions));
            }
            else
            {
                List<object> FieldValues = new List<object>();
                FieldValues.Add(GetFunctionCode().ToString());
                FieldValues.Add(_InterpretationData.GetAxisParameter());

                // The exception carries the function code and the rejected axis as field values
                // and is tied to this code element. Nothing else is added to the result.
                Results.InterpreterExceptions.Add(new InterpreterException("", FieldValues.ToArray()) { GCodeElement = CodeElement });
            }
          

            // This runs on both paths, so even an error-only result gets the channel's executor
            // code.
            Results.SetExecutorCode(_InterpretationData.ChannelIndex);

            List<InterpreterResult> Response = new List<InterpreterResult>();
            Response.Add(Results);

            return Response;
        }

        /// <summary>
        /// Each parsed occurrence gets its own instance with its code element set before Interprete
        /// is called.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            LockingC1C4 Function = new LockingC1C4();
            Function.SetCodeElement(_FunctionCodeElement);
            return Function;
        }

        /// <summary>
        /// Specifies the synchronization level that will be taken into account by the function
        /// </summary>
        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            // SynchronizedReadOnly is returned unconditionally.
            get { return EnumSynchronizationConstraint.SynchronizedReadOnly; }
        }

        #endregion
    }
}
