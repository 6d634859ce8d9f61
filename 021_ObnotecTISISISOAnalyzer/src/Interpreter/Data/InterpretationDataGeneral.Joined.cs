using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the analyzer, the interpreter and the functions read the state declared
    /// in InterpretationDataGeneral.cs, the stages the analyzer runs on it, and the few values the
    /// run keeps on it that it does not declare.
    /// </summary>
    public partial class InterpretationDataGeneral
    {
        #region Channels

        /// <summary>States of the channels, by channel (<see cref="InterpretionDataChannels"/>).</summary>
        public Dictionary<int, InterpretationDataChannel> ChannelStates
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary>States of the channels, by channel (<see cref="InterpretionDataChannels"/>).</summary>
        public Dictionary<int, InterpretationDataChannel> Channels
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary>States of the channels, by channel (<see cref="InterpretionDataChannels"/>).</summary>
        public Dictionary<int, InterpretationDataChannel> InterpretationDataChannels
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary>States of the channels, by channel (<see cref="InterpretionDataChannels"/>).</summary>
        public Dictionary<int, InterpretationDataChannel> GetInterpretationDataChannels()
        {
            return this.InterpretionDataChannels;
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int ActChannelIndex
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int ActualChannel
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int Channel
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int ChannelNumber
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int CurrentChannelIndex
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int CurrentChannelType
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary>Channel the interpretation of the current function starts on (<see cref="ActiveChannel"/>).</summary>
        public int StartingChannel
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int InterpreterMachine
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        #endregion

        #region Machine and program

        /// <summary>Machine the program runs on (<see cref="MachineDefinition"/>).</summary>
        public MachineDefinition Definition
        {
            get { return this.MachineDefinition; }
            set { this.MachineDefinition = value; }
        }

        /// <summary>Machine the program runs on (<see cref="MachineDefinition"/>).</summary>
        public MachineDefinition Machine
        {
            get { return this.MachineDefinition; }
            set { this.MachineDefinition = value; }
        }

        /// <summary>Machine the program runs on (<see cref="MachineDefinition"/>).</summary>
        public MachineDefinition GetMachine()
        {
            return this.MachineDefinition;
        }

        /// <summary>Step being interpreted (<see cref="CurrentIsoSynchroStep"/>).</summary>
        public ISOSynchroStep CurrentStep
        {
            get { return this.CurrentIsoSynchroStep; }
            set { this.CurrentIsoSynchroStep = value; }
        }

        /// <summary>Switches of the analysis run (<see cref="Config"/>).</summary>
        public IsoAnalyzerConfig AnalysisOptions
        {
            get { return this.Config; }
            set { this.Config = value; }
        }

        /// <summary>
        /// Corrector numbers per tool and corrector type (<see cref="GeometrieCorrectorNumbers"/>).
        /// </summary>
        public Dictionary<int, Dictionary<int, int>> ForcedWidthToolCorrectionData
        {
            get { return this.GeometrieCorrectorNumbers; }
            set { this.GeometrieCorrectorNumbers = value; }
        }

        /// <summary>
        /// Indexed machine variables of the part, by index and then by number.
        /// </summary>
        public IDictionary<int, IDictionary<int, VariableValue>> MachineIndexedVariables { get; set; }

        /// <summary>
        /// Language the machine's programs are written in.
        /// </summary>
        public Languages Language { get; set; }

        #endregion

        #region Run counters

        /// <summary>
        /// Position reached on the synchronised time line, by channel.
        /// </summary>
        public Dictionary<int, double> CurrentSynchroNodePositionByChannel { get; set; } = new Dictionary<int, double>();

        /// <summary>
        /// Blocks interpreted in the current step.
        /// </summary>
        public int BlockCounter { get; set; }

        /// <summary>
        /// Time the blocks of the current step take.
        /// </summary>
        public TimeSpan ExecutionTime { get; set; }

        /// <summary>Time the blocks of the current step take (<see cref="ExecutionTime"/>).</summary>
        public TimeSpan TimeExecution
        {
            get { return this.ExecutionTime; }
            set { this.ExecutionTime = value; }
        }

        #endregion

        #region Stages

        /// <summary>Creates the spindle registers of the machine (<see cref="InitSpindleRegister"/>).</summary>
        public void InitializeSpindles()
        {
            this.InitSpindleRegister();
        }

        /// <summary>
        /// Creates the axis registers of the machine and makes every axis usable on its own
        /// channel (<see cref="InitAxisRegister"/>, <see cref="InitUsableAxes"/>).
        /// </summary>
        public void InitializeAxes()
        {
            this.InitAxisRegister();
            this.InitUsableAxes();
        }

        /// <summary>Starts the corrector numbering of the tools (<see cref="InitCorrectorNumberT0"/>).</summary>
        public void InitializeTools()
        {
            this.InitCorrectorNumberT0();
        }

        /// <summary>
        /// Gives every channel whose machine channel declares no lock elements an empty list, so
        /// the lock checks can walk the lists of all channels.
        /// </summary>
        public void InitializeLocks()
        {
            foreach (KeyValuePair<int, InterpretationDataChannel> l_Channel in this.InterpretionDataChannels)
            {
                if (l_Channel.Value.LockElements == null)
                {
                    l_Channel.Value.LockElements = new List<LockElement>();
                }
            }
        }

        /// <summary>
        /// Hands the channel results of the run over once all steps are interpreted; every axis
        /// call left without its release (and the reverse) is reported on them
        /// (<see cref="TestAxisSwitchPairing"/>).
        /// </summary>
        public void SetChannelResults(Dictionary<int, ISOAnalyzerChannelResult> _Results)
        {
            this.TestAxisSwitchPairing(_Results);
        }

        /// <summary>Records an axis switch of the current step (<see cref="AddAxisSwitchAction"/>).</summary>
        public void AddNewSwitchingAxisAction(AxisSwitchAction _AxisSwitchAction)
        {
            this.AddAxisSwitchAction(_AxisSwitchAction);
        }

        /// <summary>Full copy of the state (<see cref="TakeLastFullState"/>).</summary>
        public InterpretationDataGeneral Clone()
        {
            return this.TakeLastFullState();
        }

        #endregion
    }
}
