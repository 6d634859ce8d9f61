/*
 * Interprets the enable-threading call for the current CNC channel and returns a single result.
 * The call is refused with an interpreter exception, and no machine action, if tool compensation
 * is active or threading is already in process. Otherwise it picks a spindle: first the numbered
 * spindle named by the optional parameter, then the channel's material spindle. It then stores a
 * new ThreadingBlockAction on the shared channel state, where later functions can read it.
 * CreateInstance builds the instance from a parsed code element before Interprete runs.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Threading
{
    using System.Collections.Generic;
    using System.Linq;
    using Interpreter.Data;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
    
    
    /// <summary>
    /// Starts the threading of the part to be machined
    /// </summary>
    [Function(Name="ISOAnalyzerEnableThreading")]
    public partial class EnableThreading : SimpleFunction
    {
        
        /// <summary>
        /// Backing field for SpindleNumber.
        /// </summary>
        private FunctionParameter<int> spindleNumber;
        
        public EnableThreading()
        {
            // The same string resource is later used in Interprete as the format string that turns
            // the spindle number into a spindle name.
            this.SpindleNumber = new FunctionParameter<int>(StringResources.ReadString(9003));
        }
        
        /// <summary>
        /// Spindle number to be used
        /// </summary>
        [FunctionParameter(LineOrder=1, Name="ISOAnalyzerEnableThreadingSpindleNumberName")]
        public Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> SpindleNumber
        {
            get
            {
                return this.spindleNumber;
            }
            set
            {
                this.spindleNumber = value;
            }
        }
        
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            Spindle ThreadingSpindle;
            // Precondition: an entry keyed by CNCElementId must exist, because with no match
            // FirstOrDefault returns a default pair whose Value is null.
            InterpretationDataChannel chnl = _InterpretationData.InterpretationDataChannels.FirstOrDefault((kvp) => (kvp.Key == _InterpretationData.CNCElementId)).Value;
            List<InterpreterResult> rslts = new List<InterpreterResult>();
            // One result carries the sources and a snapshot of the not-interpreted codes, and the
            // snapshot is refreshed before every return.
            InterpreterResult rslt = new InterpreterResult();
            rslts.Add(rslt);
            rslt.AddSource(this);
            rslt.AddNotInterpreted(_InterpretationData.GetNotInterpretedCodesClone());
            ThreadingSpindle = null;
            // With active tool compensation, the exception is added and the result returns without
            // any machine actions.
            if ((chnl.ToolCompensation != Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumToolCompensation.None))
            {
                List<InterpreterException> excsn = rslt.InterpreterExceptions;
                InterpreterException excsnIN = new InterpreterException(StringResources.ReadString(23475), null);
                excsnIN.AddSource(this.CodeElement);
                excsn.Add(excsnIN);
                rslt.UpdateNotInterpreted(_InterpretationData.GetNotInterpretedCodesClone());
                return rslts;
            }
            // A second enable while threading is still in process is refused in the same way.
            if (chnl.ThreadingInProcess)
            {
                List<InterpreterException> excsn = rslt.InterpreterExceptions;
                InterpreterException excsnIN = new InterpreterException(StringResources.ReadString(23588), null);
                excsnIN.AddSource(this.CodeElement);
                excsn.Add(excsnIN);
                rslt.UpdateNotInterpreted(_InterpretationData.GetNotInterpretedCodesClone());
                return rslts;
            }
            if (this.SpindleNumber.IsAssigned)
            {
                // Evaluating the parameter receives rslt. The number is then put into the resource
                // format, and the spindle is matched by exact Name. Here the channel is taken by
                // position through ElementAt, while chnl was looked up by key, so CNCElementId
                // must mean the same in both.
                int spIndxTmp = this.GetFunctionParameterValue<int>(this.SpindleNumber, _InterpretationData, rslt);
                string spindleName = string.Format(StringResources.ReadString(9003), spIndxTmp);
                ThreadingSpindle = _InterpretationData.Machine.Channels.ElementAt(_InterpretationData.CNCElementId).Value.Spindles.FirstOrDefault((kvp) => (kvp.Value.Name == spindleName)).Value;
            }
            if ((ThreadingSpindle == null))
            {
                // Covers both an unassigned parameter and a number that matches no spindle name.
                ThreadingSpindle = _InterpretationData.Machine.Channels.ElementAt(_InterpretationData.CNCElementId).Value.MaterialSpindle;
            }
            // If no spindle is found either way, the result has no machine actions and no
            // exception.
            if ((ThreadingSpindle != null))
            {
                // The spindle's register must be in SpindlesStatus, because its SpeedType is
                // copied into the threading action.
                SpindleRegister spndlRgstr = _InterpretationData.SpindlesStatus.FirstOrDefault((kvp) => (kvp.Key == ThreadingSpindle)).Value;
                // The flag comes from an embedded data value. Once it is nonzero, the next enable
                // call hits the in-process check above.
                chnl.ThreadingInProcess = (EmbeddedDataReader.ReadInt32(115416) != 0);
                // Replaces any earlier threading action on the channel.
                chnl.ThreadingBlockAction = new ThreadingBlockAction();
                chnl.ThreadingBlockAction.AddSource(this);
                chnl.ThreadingBlockAction.Spindle = ThreadingSpindle;
                chnl.ThreadingBlockAction.SpeedType = spndlRgstr.SpeedType;
                chnl.ThreadingBlockAction.ChannelIndex = _InterpretationData.CNCElementId;
                ThreadingBlockAction threadingBlckAction = chnl.ThreadingBlockAction;
                EnableThreadingBlockAction enThrdgBlcAct = new EnableThreadingBlockAction();
                enThrdgBlcAct.AddSource(this);
                enThrdgBlcAct.Description = EmbeddedDataReader.ReadDouble(115420);
                threadingBlckAction.AddPrivateMachineAction(enThrdgBlcAct);
                // A lock element is added once for each AxesCoordinates entry whose axis equals
                // its Axis. An axis listed under two directions therefore adds the same lock
                // twice.
                foreach (LockElement lckElmnt in chnl.LockElements)
                {
                    foreach (KeyValuePair<EnumAxisDirection, System.Tuple<int, Axis>> kViA in chnl.AxesCoordinates)
                    {
                        if ((kViA.Value.Item2 == lckElmnt.Axis))
                        {
                            chnl.ThreadingBlockAction.AddPrivateActionToLock(lckElmnt);
                        }
                    }
                }
                // ToList copies the block's private actions into a new list before they are added
                // to the result.
                rslt.MachineActions.AddRange(chnl.ThreadingBlockAction.PrivateMachineActions.ToList());
            }
            rslt.UpdateNotInterpreted(_InterpretationData.GetNotInterpretedCodesClone());
            return rslts;
        }
        
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            EnableThreading itrn = new EnableThreading();
            itrn.FromCodeElement(_FunctionCodeElement);
            return itrn;
        }
    }
}
