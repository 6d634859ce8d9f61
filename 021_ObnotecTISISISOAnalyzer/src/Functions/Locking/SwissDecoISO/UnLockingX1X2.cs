/*
 * Handles another unlocking call the same way, with a different embedded spindle value and a
 * MirrorUnlocking action. If the selected spindle differs from that value, the mirror action is
 * interpreted and its action blocks and exceptions are copied into one result. If the spindle
 * equals it, only an exception carrying the function name and spindle is added. The returned
 * sequence always holds a single result.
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
    /// Keeps no per-call state, so one instance can interpret repeatedly from the data it is given.
    /// </summary>
    public class   UnLockingX1X2 : SimpleFunction
    {
        public UnLockingX1X2() { }

        #region InterpretableFunction Memebers

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpreterResult lRes = new InterpreterResult();

            lRes.PropagateBlind(this);
            // Captured before delegation, so start and end states can differ if the mirror action
            // changes the machine state.
            lRes.StartState = _InterpretationData.MachineState;
            //check spindle
            if (_InterpretationData.SelectedSpindle != EmbeddedDataReader.GetInt(123276))
            {
                MirrorUnlocking lEcheck = new MirrorUnlocking();
                lEcheck.OriginatingFunction = new FunctionOrigin(this);
                // True for any nonzero embedded value, and false only for zero.
                lEcheck.isSetLocking = EmbeddedDataReader.GetInt(123280) != 0;
                //fill in other parameters
                lEcheck.FirstAxis = StringResources.GetMessage(23696);
                lEcheck.SecondAxis = StringResources.GetMessage(33615);
                //do the interpretation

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
                List<object> lOpers = new List<object> { new FunctionDescriptor(this).Name, _InterpretationData.SelectedSpindle };
                List<InterpreterException> lExpers = lRes.Exceptions;
                // The message is built with the function name and the rejected spindle as its
                // operands.
                InterpreterException lEx = new InterpreterException(StringResources.GetMessage(33518), lOpers.ToArray());
                 lEx.OriginatingFunction = new FunctionOrigin(this);
                lExpers.Add(lEx);
            }
            lRes.EndState = _InterpretationData.MachineState;

            List<InterpreterResult> lReturn = new List<InterpreterResult>();
            lReturn.Add(lRes);

            return lReturn;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            UnLockingX1X2 lRes = new UnLockingX1X2();
            // Copying the code element's data is the only setup the fresh instance receives.
            lRes.CopyFundamentalData(_FunctionCodeElement);

            return lRes;
        }

        #endregion
    }
}
