/*
 * Handles a Z-axis unlocking code. It drops an axis from the synchronized set of the channel
 * picked by the axis parameter, then lets a RockerUnlocking produce the machine actions. All of
 * this runs only on SWISS_DECO machines. On other machine types the result holds just the function
 * and the executor code. The delegate's actions, interpreter exceptions and CheckAxisStatus
 * exceptions are all copied into one result, which is returned as a single-element list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Locking.SwissDecoISO;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    public class UnlockingAxesZ : SimpleFunction
    {

        #region Public Methods 

        //Inherited
        public override IEnumerable<Interpreter.Data.Results.InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The channel data comes from the axis parameter, not from ChannelIndex, so the axis
            // removed below may belong to another channel than the one the result is tagged with.
            InterpretationDataChannel Data = _InterpretationData.GetChannelData(_InterpretationData.GetAxisParameter());

            InterpreterResult Result = new InterpreterResult();
            Result.AddFunction(this);
            Result.ChannelIndex = _InterpretationData.ChannelIndex;

            RockerUnlocking Locking = new RockerUnlocking();
            Locking.ParentCodeElement = CodeElement;

            // On other machine types no delegate runs and no synchronized axis is removed.
            if (_InterpretationData.Machine.MachineType == EnumMachineType.SWISS_DECO)
            {
                if (_InterpretationData.GetAxisParameter() == ParameterAxes.Z1)
                {
                    Locking.AxisX = "";
                    Locking.AxisZ = "";

                    // GetAxis returns null when it finds nothing, and then the set is left alone.
                    // Otherwise the found axis (Item2) is removed before the delegate runs, so the
                    // delegate already sees the changed channel state.
                    Tuple<int, Axis> AxisEntry = Data.GetAxis("");
                    if (AxisEntry != null)
                    {
                        Data.SynchronizedAxes.Remove(AxisEntry.Item2);
                    }

                }
                else 
                {

                    Locking.AxisX = "";
                    Locking.AxisZ = "";

                    Tuple<int, Axis> AxisEntry = Data.GetAxis("");
                    if (AxisEntry != null)
                    {
                        Data.SynchronizedAxes.Remove(AxisEntry.Item2);
                    }
                }

                // ToList makes the delegate run exactly once, so the three SelectMany passes below
                // all read the same results.
                List<Interpreter.Data.Results.InterpreterResult> Results = Locking.Interprete( _InterpretationData ).ToList();

                foreach (ActionBlock ActionBlock in Results.SelectMany(Element => Element.MachineActions))
                {
                    Result.MachineActions.Add(ActionBlock);
                }

                //Propagate interpreter exceptions
                Result.InterpreterExceptions.AddRange(Results.SelectMany(Element => Element.InterpreterExceptions));

                //Propagate CheckAxisStatus exceptions
                Result.CheckAxisStatusExceptions.AddRange(Results.SelectMany(Element => Element.CheckAxisStatusExceptions));
            }

            // The executor code is set on every path, including on machines that are not
            // SwissDeco.
            Result.SetExecutorCode(_InterpretationData.ChannelIndex);

            List<InterpreterResult> InterpreterResults = new List<InterpreterResult>();
            InterpreterResults.Add(Result);

            return InterpreterResults;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            UnlockingAxesZ Function = new UnlockingAxesZ();
            Function.SetCodeElement(_FunctionCodeElement);
            return Function;
        }

        #endregion

    }
}
