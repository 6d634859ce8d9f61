/*
 * Interprets an axis-switching command. Its optional X, Y, Z, A, B and C parameters each give a
 * number that, appended to a fixed resource prefix, names a machine axis, and its
 * SynchronizedChannel parameter names the partner channel. Interprete checks each given axis name
 * against all machine channels and checks the partner channel against the current channel and the
 * machine; each problem is recorded as an exception on the result instead of stopping
 * interpretation. The accepted axis names then go to SendConstraint, which swaps those axes
 * between the two channels' interpretation data, and into an AxisSwitchAction placed in its own
 * action block. A pause function's action blocks follow, and the route line is filled last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    /// <summary>
    /// Class for interpretation of command CallAxisForSwitching
    /// </summary>
    [ISIS.ISOAnalyzer.Data.Functions.Function(HelpIdent = "G920", Name = "ISOAnalyzerCallAxisForSwitchingName")]
    public partial class CallAxisForSwitching : SimpleFunction
    {
        #region Properties


        /// <summary>
        /// Name of the AxisX 
        /// </summary>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(LineOrder = 1, Description = "ISOAnalyzerCallAxisForSwitchingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_X_ISO.png", IsOptional = true, Name = "ISOAnalyzerAxisForSwitchingAxisXName")]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisX
        {
            // The six axis parameters are marked optional in their attributes, so any subset of
            // them, including none, may be given. SynchronizedChannel carries no IsOptional flag,
            // and Interprete records an exception when it is absent.
            get; set;
        }

        /// <summary>
        /// Name of the AxisY 
        /// </summary>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(LineOrder = 2, Description = "ISOAnalyzerCallAxisForSwitchingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_Y_ISO.png", IsOptional = true, Name = "ISOAnalyzerAxisForSwitchingAxisYName")]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisY
        {
            get; set;
        }
        /// <summary>
        /// Name of the AxisZ 
        /// </summary>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(LineOrder = 3, Description = "ISOAnalyzerCallAxisForSwitchingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_Z_ISO.png", IsOptional = true, Name = "ISOAnalyzerAxisForSwitchingAxisZName")]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisZ
        {
            get; set;
        }
        /// <summary>
        /// Name of the AxisA 
        /// </summary>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(LineOrder = 4, Description = "ISOAnalyzerCallAxisForSwitchingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_A_ISO.png", IsOptional = true, Name = "ISOAnalyzerAxisForSwitchingAxisAName")]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisA
        {
            get; set;
        }
        /// <summary>
        /// Name of the AxisB 
        /// </summary>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(LineOrder = 5, Description = "ISOAnalyzerCallAxisForSwitchingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_B_ISO.png", IsOptional = true, Name = "ISOAnalyzerAxisForSwitchingAxisBName")]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisB
        {
            get; set;
        }
        /// <summary>
        /// Name of the AxisC 
        /// </summary>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(LineOrder = 6, Description = "ISOAnalyzerCallAxisForSwitchingDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_C_ISO.png", IsOptional = true, Name = "ISOAnalyzerAxisForSwitchingAxisCName")]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> AxisC
        {
            get; set;
        }
        /// <summary>
        /// Name of the SynchronizedChannel 
        /// </summary>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Description = "ISOAnalyzerAxisForSwitchingSynchronizedChannelDescription", LineOrder = 7, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G920_Q_ISO.png", Name = "ISOAnalyzerAxisForSwitchingSynchronizedChannelName")]
        public ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<int> SynchronizedChannel
        {
            get; set;
        }

        #endregion

        #region Constructors


        /// <summary>
        /// Constructor for the class
        /// </summary>
        public CallAxisForSwitching()
            : base()
        {
            // Each parameter is built from a resource string. The same resource ids are read again
            // in Interprete as the prefix of the machine axis name, so the parameter and its axis
            // lookup both depend on one entry, and the id must change in both places together.
            this.AxisX = new FunctionParameter<int>(StringResources.ReadString(2879));
            this.AxisY = new FunctionParameter<int>(StringResources.ReadString(2873));
            this.AxisZ = new FunctionParameter<int>(StringResources.ReadString(3165));
            this.AxisA = new FunctionParameter<int>(StringResources.ReadString(4852));
            this.AxisB = new FunctionParameter<int>(StringResources.ReadString(4855));
            this.AxisC = new FunctionParameter<int>(StringResources.ReadString(2876));
            this.SynchronizedChannel = new FunctionParameter<int>(StringResources.ReadString(9098));
        }


        #endregion

        #region public Methods


        /// <summary>
        /// Interprete
        /// </summary>
        public override IEnumerable<Interpreter.Data.Results.InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // FirstOrDefault over the channel dictionary yields a default pair whose Value is null
            // when the current channel has no entry, so idChannel can be null here.
            KeyValuePair<int, InterpretationDataChannel> idc = _InterpretationData.Channels.FirstOrDefault(c => c.Key == _InterpretationData.Channel);
            InterpretationDataChannel idChannel = idc.Value;

            // lR is the list returned to the caller, and Result is handed to
            // FillBaseInterpreterResult together with it. Everything after this point adds
            // exceptions and action blocks to Result.
            List<InterpreterResult> lR = new List<InterpreterResult>();
            InterpreterResult Result = InterpreteQuery.GenerateResult();

            InterpreteQuery.FillBaseInterpreterResult(lR, Result);
          
            InterpreteQuery.AddReferenceElement(Result, this);

            InterpreteQuery.AddDependances(Result, _InterpretationData.Dependances);


            // The accepted axis names are kept in two forms. The list feeds SendConstraint one
            // name at a time, while the string is built by plain concatenation with no separator
            // and stored on the action. Example: if X is given as 1 and Z as 2 and both exist, the
            // string is the X prefix followed by "1", then the Z prefix followed by "2".
            List<string> lsMachineAxisDependancesAll = new List<string>();

            string sMachineAxisDependancesAll = "";
            string sMachineAxisDependances = "";
            // The name is the resource prefix plus the decimal parameter value, and it is accepted
            // only if some axis in any machine channel has exactly that MachineName. Otherwise a
            // "Machine_is_not_ready_1" exception pointing at this parameter's code element is
            // recorded, and the name is left out of both collections.
            if (this.AxisX.IsDefined)
            {
                int iChannel = AxisX.Value;
                sMachineAxisDependances = StringResources.ReadString(2879) + iChannel.ToString();
                // The lookup spans all machine channels, not only the current or synchronized one,
                // and compares with exact string equality.
                if (!_InterpretationData.Machine.Channels.Any(c => c.Value.Axes.Any(ax => ax.Value.MachineName == sMachineAxisDependances)))
                {
                    InterpreterException even = InterpreteQuery.GenerateExceptionEvent("Machine_is_not_ready_1", null);
                    InterpreteQuery.AddEventDescription(even, this.AxisX.ReferenceElement);
                    Result.Exceptions.Add(even);
                }
                else
                {
                    lsMachineAxisDependancesAll.Add(sMachineAxisDependances);
                    sMachineAxisDependancesAll = sMachineAxisDependancesAll + sMachineAxisDependances;
                }
            }
            // Y, Z, A, B and C repeat the X steps with their own resource prefixes. Each block
            // appends to the same list and string, so the order of the blocks fixes the order of
            // names in both.
            if (this.AxisY.IsDefined)
            {
                int iChannel = AxisY.Value;
                sMachineAxisDependances = StringResources.ReadString(2873) + iChannel.ToString();
                if (!_InterpretationData.Machine.Channels.Any(c => c.Value.Axes.Any(ax => ax.Value.MachineName == sMachineAxisDependances)))
                {
                    InterpreterException even = InterpreteQuery.GenerateExceptionEvent("Machine_is_not_ready_1", null);
                    InterpreteQuery.AddEventDescription(even, this.AxisY.ReferenceElement);
                    Result.Exceptions.Add(even);
                }
                else
                {
                    lsMachineAxisDependancesAll.Add(sMachineAxisDependances);
                    sMachineAxisDependancesAll = sMachineAxisDependancesAll + sMachineAxisDependances;
                }
            }
            if (this.AxisZ.IsDefined)
            {
                int iChannel = AxisZ.Value;
                sMachineAxisDependances = StringResources.ReadString(3165) + iChannel.ToString();
                if (!_InterpretationData.Machine.Channels.Any(c => c.Value.Axes.Any(ax => ax.Value.MachineName == sMachineAxisDependances)))
                {
                    InterpreterException even = InterpreteQuery.GenerateExceptionEvent("Machine_is_not_ready_1", null);
                    InterpreteQuery.AddEventDescription(even, this.AxisZ.ReferenceElement);
                    Result.Exceptions.Add(even);
                }
                else
                {
                    lsMachineAxisDependancesAll.Add(sMachineAxisDependances);
                    sMachineAxisDependancesAll = sMachineAxisDependancesAll + sMachineAxisDependances;
                }
            }
            if (this.AxisA.IsDefined)
            {
                int iChannel = AxisA.Value;
                sMachineAxisDependances = StringResources.ReadString(4852) + iChannel.ToString();
                if (!_InterpretationData.Machine.Channels.Any(c => c.Value.Axes.Any(ax => ax.Value.MachineName == sMachineAxisDependances)))
                {
                    InterpreterException even = InterpreteQuery.GenerateExceptionEvent("Machine_is_not_ready_1", null);
                    InterpreteQuery.AddEventDescription(even, this.AxisA.ReferenceElement);
                    Result.Exceptions.Add(even);
                }
                else
                {
                    lsMachineAxisDependancesAll.Add(sMachineAxisDependances);
                    sMachineAxisDependancesAll = sMachineAxisDependancesAll + sMachineAxisDependances;
                }
            }
            if (this.AxisB.IsDefined)
            {
                int iChannel = AxisB.Value;
                sMachineAxisDependances = StringResources.ReadString(4855) + iChannel.ToString();
                if (!_InterpretationData.Machine.Channels.Any(c => c.Value.Axes.Any(ax => ax.Value.MachineName == sMachineAxisDependances)))
                {
                    InterpreterException even = InterpreteQuery.GenerateExceptionEvent("Machine_is_not_ready_1", null);
                    InterpreteQuery.AddEventDescription(even, this.AxisB.ReferenceElement);
                    Result.Exceptions.Add(even);
                }
                else
                {
                    lsMachineAxisDependancesAll.Add(sMachineAxisDependances);
                    sMachineAxisDependancesAll = sMachineAxisDependancesAll + sMachineAxisDependances;
                }
            }
            if (this.AxisC.IsDefined)
            {
                int iChannel = AxisC.Value;
                sMachineAxisDependances = StringResources.ReadString(2876) + iChannel.ToString();
                if (!_InterpretationData.Machine.Channels.Any(c => c.Value.Axes.Any(ax => ax.Value.MachineName == sMachineAxisDependances)))
                {
                    InterpreterException even = InterpreteQuery.GenerateExceptionEvent("Machine_is_not_ready_1", null);
                    InterpreteQuery.AddEventDescription(even, this.AxisC.ReferenceElement);
                    Result.Exceptions.Add(even);
                }
                else
                {
                    lsMachineAxisDependancesAll.Add(sMachineAxisDependances);
                    sMachineAxisDependancesAll = sMachineAxisDependancesAll + sMachineAxisDependances;
                }
            }
            // The two checks are independent, so one value can yield both exceptions. Example: on
            // current channel 1 with machine channels 1 and 2, a value of 5 gives only
            // "SynchronizedChannel_not_defined", and a value of 1 gives only
            // "SynchronizedChannel_cannot_be_current_channel".
            if (this.SynchronizedChannel.IsDefined)
            {
                int iChannel = SynchronizedChannel.Value;
                if (iChannel == _InterpretationData.Channel)
                {
                    InterpreterException even = InterpreteQuery.GenerateExceptionEvent("SynchronizedChannel_cannot_be_current_channel", null);
                    InterpreteQuery.AddEventDescription(even, this.SynchronizedChannel.ReferenceElement);
                    Result.Exceptions.Add(even);
                }
                if (!_InterpretationData.Machine.Channels.ContainsKey(iChannel))
                {
                    InterpreterException even = InterpreteQuery.GenerateExceptionEvent("SynchronizedChannel_not_defined", null);
                    InterpreteQuery.AddEventDescription(even, this.SynchronizedChannel.ReferenceElement);
                    Result.Exceptions.Add(even);
                }
            }
            else
            {
                // With no SynchronizedChannel given, the exception is attached to the function's
                // own code element rather than to the parameter's.
                InterpreterException even = InterpreteQuery.GenerateExceptionEvent("SynchronizedChannel_not_defined", null);
                InterpreteQuery.AddEventDescription(even, this.ReferenceElement);
                Result.Exceptions.Add(even);
            }
            // Recorded exceptions do not stop interpretation. The swap and the action below always
            // run, using only the axis names that passed the checks.
            this.SendConstraint(_InterpretationData, lsMachineAxisDependancesAll);
            AxisSwitchAction A = new AxisSwitchAction();
            // The synch type comes from an embedded data value, not from any parameter of this
            // command.
            A.SetSynchType(EmbeddedDataReader.ReadDouble(115304));
            A.Function = this;
            // The action's SynchronizedChannel is set to the channel executing this block, not to
            // the SynchronizedChannel parameter value.
            A.SynchronizedChannel = _InterpretationData.Channel;
            A.MachineAxisDependances = sMachineAxisDependancesAll;
            // Every action built here uses StartSwitch mode.
            A.Mode = Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.AxisSwitchAction.EnumSwitchAction.StartSwitch;
            AxisSwitchAction As = A;

            // The switch action is wrapped in a new block and appended through the list that
            // GetActionBlocks returns. It therefore precedes the pause blocks added below.
            IList<ActionBlock> lAB = Result.GetActionBlocks();
            ActionBlock AB = new ActionBlock();
            ActionBlock Block = AB;

            List<MachineAction> M = new List<MachineAction>();
            M.Add(As);
            Block.AddMachineActions(M);
            lAB.Add(AB);
            InterpreteQuery.AddIfChannelDataEnabled(_InterpretationData, As);
            // A pause function is interpreted inline to add the switch's duration in simulation.
            // It gets this function's code element and a duration from DBAxisSwitch, fed with the
            // X resource string and an embedded data value. Every action block from each of its
            // results is then appended to Result.
            PauseFunctionIsoC P = new PauseFunctionIsoC();
             InterpreteQuery.SetReferenceElement(P,this.ReferenceElement);
            InterpreteQuery.SetDurationInSimulation(P, AxisSwitch.DBAxisSwitch.GetDurationInSimulation(StringResources.ReadString(2879), EmbeddedDataReader.ReadDouble(115316), null));

            foreach (ActionBlock l in P.Interprete(_InterpretationData).SelectMany<InterpreterResult, ActionBlock>(c => c.GetActionBlocks()))
            {
                Result.GetActionBlocks().Add(l);
            }

            // The route line is filled only after all action blocks, including the pause blocks,
            // are in place.
            InterpreteQuery.FillRouteLine(Result, _InterpretationData.Dependances);

            return lR;
        }

        /// <summary>
        /// Swaps the listed axes between the current channel and the synchronized channel in the
        /// interpretation data. It does nothing when SynchronizedChannel is not given, when the
        /// list is empty, or when either channel has no interpretation data entry. For each name
        /// found in the synchronized channel, that axis moves to the current channel, and any axis
        /// with the same Name in the current channel moves the other way; names not found are
        /// skipped. Example: if channel 2 holds the named axis as "X" and channel 1 also has an
        /// "X", afterwards channel 1 holds channel 2's X and channel 2 holds channel 1's former X.
        /// </summary>
        private void SendConstraint(InterpretationDataGeneral _InterpretationData, List<string> lsMachineAxisDependances)
        {
            if (this.SynchronizedChannel.IsDefined)
            {
                if (lsMachineAxisDependances.Any())
                {
                    int aSynchronizedChannel = this.SynchronizedChannel.Value;
                    KeyValuePair<int, InterpretationDataChannel> ic1 = _InterpretationData.Channels.FirstOrDefault(idc => idc.Key == aSynchronizedChannel);
                    InterpretationDataChannel idSynchronizedChannel = ic1.Value;
                    KeyValuePair<int, InterpretationDataChannel> ic2 = _InterpretationData.Channels.FirstOrDefault(idc => idc.Key == _InterpretationData.Channel);
                    InterpretationDataChannel idChannel = ic2.Value;
                    // For a missing key, FirstOrDefault gives a pair with a null Value, which is
                    // how an absent channel is caught here.
                    if (idSynchronizedChannel == null || idChannel == null)
                        return;

                    foreach (string sAxis in lsMachineAxisDependances)
                    {
                        // The synchronized channel is searched by machine name, while the partner
                        // in the current channel is found by the matched axis's Name. The two
                        // channels are therefore paired by Name, not by machine name.
                        Tuple<int, Axis> tSynchronizedAxis = idSynchronizedChannel.GetAxisByMachineName(sAxis);
                        if (tSynchronizedAxis != null)
                        {
                            Tuple<int, Axis> tChannelAxis = idChannel.GetAxis(tSynchronizedAxis.Item2.Name);
                            if (tChannelAxis != null)
                            {
                                // Both removals happen before either addition, so AddAxis never
                                // meets an axis of that Name still present in the target channel.
                                idChannel.RemoveAxis(tChannelAxis.Item2.Name);
                            }
                            idSynchronizedChannel.RemoveAxis(tSynchronizedAxis.Item2.Name);
                            idChannel.AddAxis(tSynchronizedAxis.Item2);
                            if (tChannelAxis != null)
                            {
                                idSynchronizedChannel.AddAxis(tChannelAxis.Item2);
                            }
                        }
                    }
                }
            }
        }
       

        /// <summary>
        /// Create a copy of the instance
        /// </summary>
        /// <param name="_FunctionCodeElement">Code Element</param>
        /// <returns>Copy instance</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // The copy is a fresh instance whose parameters come from the constructor, not from
            // this instance; only the code element is taken from the argument.
            CallAxisForSwitching c = new CallAxisForSwitching();
            c.ReferenceElement = _FunctionCodeElement;
            return c;
        }


        #endregion
        #region Properties Methods

        /// <summary>
        /// This function always reports the AxisProgram synchronization constraint.
        /// </summary>
        public override ISIS.ISOAnalyzer.Data.Functions.EnumSynchronizationConstraint SynchronizationConstraint
        {
            get { return ISIS.ISOAnalyzer.Data.Functions.EnumSynchronizationConstraint.AxisProgram; }
        }
        #endregion
    }
}
