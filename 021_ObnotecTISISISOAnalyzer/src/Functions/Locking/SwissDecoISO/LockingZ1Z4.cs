/*
 * Interprets a locking function for every channel except Channel3. For other channels it hands the
 * input to a RockerLocking set up from this function's channel identifier and two geometry points,
 * then merges the rocker's action blocks and exceptions into one result. For Channel3 it emits no
 * actions and records an InterpreterException instead. CreateInstance builds the configured copies
 * that get interpreted.
 */
#region Using

using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    public class LockingZ1Z4:SimpleFunction
    {

        #region Constructors

        public LockingZ1Z4()
        {
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Whichever branch runs, the returned list holds exactly one result, carrying this
        /// function as its interprete and the input's motion parameters.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult myInterprete = new InterpreterResult();
            myInterprete.SetInterprete(this);
            myInterprete.CreateMotionParameters(_InterpretationData.MotionParametersData);
            // Only Channel3 is rejected; every other channel value takes the rocker path.
            if (_InterpretationData.Channel != ChannelId.Channel3)
            {
                RockerLocking rocker = new RockerLocking();
                // The rocker is given this function's own ChannelIdentifier, not the input's
                // Channel that was just tested.
                rocker.SetChannel(ChannelIdentifier);
                rocker.SetCycleOn(true);
                rocker.SetStrokeLimit(GeometryPoints.SR1Point_X);
                rocker.SetHardStrokeLimit(GeometryPoints.SR3Point_X);
                // ToList makes sure the rocker's results are enumerated only once, because they
                // are read twice below.
                List<InterpreterResult> result = rocker.Interprete(_InterpretationData).ToList();
                // Action blocks from all rocker results are flattened into the single result,
                // keeping their order.
                foreach (ActionBlock action in result.SelectMany(_Result => _Result.ActionBlocks))
                {
                    myInterprete.ActionBlocks.Add(action);
                }
                myInterprete.InterpreterExceptions.AddRange(result.SelectMany(_Result => _Result.InterpreterExceptions));
            }
            else
            {
                // The exception payload holds two items: this function's geometry first, then the
                // rejected channel.
                var myGeometries = new List<object>();
                myGeometries.Add(this.InterpretLockingSwissDecoZ1Z4Geometry());
                myGeometries.Add(_InterpretationData.Channel);
                List<object> myPayload = myGeometries;
                var lockingException = new InterpreterException("(34071)",myPayload.ToArray());
                lockingException.SetInterpretableFunction(this);
                myInterprete.InterpreterExceptions.Add(lockingException);
            }
            myInterprete.SetMotionParameters(_InterpretationData.MotionParametersData);
            var myList = new List<InterpreterResult>();
            myList.Add(myInterprete);
            return myList;
        }

        /// <summary>
        /// Returns a new instance set from the given code element instead of returning this one.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            LockingZ1Z4 myFunction = new LockingZ1Z4();
            myFunction.SetInstanceParameters(_FunctionCodeElement);
            return myFunction;
        }

        #endregion


    }
}
