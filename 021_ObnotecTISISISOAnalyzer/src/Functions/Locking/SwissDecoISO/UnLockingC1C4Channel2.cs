/*
 * Interprets one unlocking call by first comparing the selected spindle with an embedded integer.
 * When they differ, a RockerUnlocking action is set up and interpreted, and its action blocks and
 * exceptions are merged into a single result. When they match, an exception naming the function
 * and spindle is recorded instead. Either way exactly one InterpreterResult is returned.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO
{
    /// <summary>
    /// Declares no fields of its own, so each Interprete call builds its result only from the
    /// passed interpretation data.
    /// </summary>
    public class   UnLockingC1C4Channel2 : SimpleFunction
    {
        public UnLockingC1C4Channel2() { }

        #region InterpretableFunction Memebers

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult lRes = new InterpreterResult();

            lRes.PropagateBlind(this);
            // The start state is read before the delegated action runs.
            lRes.StartState = _InterpretationData.MachineState;
           //check spindle
            if (_InterpretationData.SelectedSpindle != EmbeddedDataReader.GetInt(123268))
            {

 //create action to be sent to machine in case of no errors
                RockerUnlocking lEcheck = new RockerUnlocking();
                lEcheck.OriginatingFunction = new FunctionOrigin(this);
                // Any nonzero embedded value turns locking on, and zero leaves it off.
                lEcheck.isSetLocking = EmbeddedDataReader.GetInt(123272) != 0;
                //fill in other parameters
                lEcheck.FirstAxis = StringResources.GetMessage(23677);
                lEcheck.SecondAxis = StringResources.GetMessage(23682);
                // ToList materializes the delegate's results once, so both SelectMany passes below
                // read the same list.
                List<InterpreterResult> lResults = lEcheck.Interprete(_InterpretationData).ToList();

//concat actions
                foreach (ActionBlock lBlock in lResults.SelectMany(_res => _res.ActionBlocks))
                {
                    lRes.ActionBlocks.Add(lBlock);
                }
//add exception messages
                lRes.Exceptions.AddRange(lResults.SelectMany(item => item.Exceptions));
            }
            else
            {
                // The message gets two operands: the function's name and the spindle that matched
                // the excluded value.
                List<object> lOpers = new List<object> { new FunctionDescriptor(this).Name, _InterpretationData.SelectedSpindle };
                List<InterpreterException> lExpers = lRes.Exceptions;
                InterpreterException lEx = new InterpreterException(StringResources.GetMessage(33518), lOpers.ToArray());
                 lEx.OriginatingFunction = new FunctionOrigin(this);
                lExpers.Add(lEx);

            }
            // Read after the delegate has run, so it reflects whatever the delegate did to the
            // shared interpretation data.
            lRes.EndState = _InterpretationData.MachineState;
            List<InterpreterResult> lReturn = new List<InterpreterResult>();
            lReturn.Add(lRes);

 //returns only one InterpreterResult
            return lReturn;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            UnLockingC1C4Channel2 lRes = new UnLockingC1C4Channel2();
            // The constructor sets nothing, so the new instance's data comes only from this copy.
            lRes.CopyFundamentalData(_FunctionCodeElement);

            return lRes;
        }

        #endregion
    }
}
