using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the function classes (spindle, axis switching, shifting, devices, tool, ...) read and write the state
    /// declared in InterpretationDataGeneral.cs, and the few values they keep on it that it does not declare.
    /// </summary>
    public partial class InterpretationDataGeneral
    {
        #region Channels

        /// <summary>This state, through which the functions reach the channels by position.</summary>
        public InterpretationDataGeneral GetCurrent()
        {
            return this;
        }

        /// <summary>Number of channel states.</summary>
        public int ChannelCount
        {
            get { return this.InterpretionDataChannels.Count; }
        }

        /// <summary>State of the channel at the given position (0 is the first channel).</summary>
        public InterpretationDataChannel GetChannelByIndex(int _Index)
        {
            return this.InterpretionDataChannels.Values.ElementAt(_Index);
        }

        /// <summary>State of the given channel.</summary>
        public InterpretationDataChannel GetChannel(int _Channel)
        {
            return this.InterpretionDataChannels[_Channel];
        }

        /// <summary>Part (0 the front part, 1 the back part) being machined.</summary>
        public int ActivePart { get; set; }

        /// <summary>Axis register of the given direction in the channel of the given part (0 the first channel).</summary>
        public AxisRegister GetAxisRegisterByPartNumberAndDirection(int _PartNumber, EnumAxisDirection _Direction)
        {
            return this.SearchAxisRegister(this.InterpretionDataChannels.Keys.ElementAt(_PartNumber), _Direction);
        }

        #endregion Channels

        #region States and variables

        /// <summary>Snapshot of this state for a result (<see cref="GenerateSnapshotState"/>).</summary>
        public InterpretationDataGeneral GetForInterpreterResultCloned()
        {
            return this.GenerateSnapshotState();
        }

        /// <summary>Value of a part program variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetActiveToolNumberAndParameterFromPartProgram(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Writes a variable (<see cref="SetVariableValue"/>).</summary>
        public void SetAxisPositionWithStrictConditions(VariableValue _VariableValue, bool _IsVariable1To33)
        {
            this.SetVariableValue(_VariableValue, _IsVariable1To33);
        }

        #endregion States and variables

        #region Axis switching

        /// <summary>Registers an axis switch (<see cref="AddAxisSwitchAction"/>).</summary>
        public void UpdateSwitchingAxes(AxisSwitchAction _AxisSwitchAction)
        {
            this.AddAxisSwitchAction(_AxisSwitchAction);
        }

        /// <summary>Registers an axis switch (<see cref="AddAxisSwitchAction"/>).</summary>
        public void RegisterOperation(AxisSwitchAction _AxisSwitchAction)
        {
            this.AddAxisSwitchAction(_AxisSwitchAction);
        }

        /// <summary>Adds the axes of a switch to the used axes (<see cref="UsedAxes"/>).</summary>
        public void AddAxesUsed(AxisSwitchAction _AxisSwitchAction)
        {
            foreach (Axis axis in _AxisSwitchAction.Axes)
            {
                if (!this.UsedAxes.Contains(axis))
                {
                    this.UsedAxes.Add(axis);
                }
            }
        }

        #endregion Axis switching

        #region M codes

        /// <summary>M-code channels of the machine by key (<see cref="MachineDefinition.MCodes"/>).</summary>
        public IDictionary<long, List<MCodeChannel>> MCodeStructureListByAdditionalOptions
        {
            get { return this.MachineDefinition.MCodes; }
        }

        /// <summary>M-code channels of the machine (<see cref="MachineDefinition.MCodes"/>).</summary>
        public BsxData BsxData
        {
            get { return new BsxData(this.MachineDefinition.MCodes); }
        }

        /// <summary>M code being interpreted.</summary>
        public MCode MCode { get; set; }

        /// <summary>M-code channel (activation level) being interpreted.</summary>
        public MCodeNode CurrentMCodeChannel { get; set; }

        /// <summary>Machine being interpreted, as the M-code activation blocks number it.</summary>
        public int CurrentMachine { get; set; }

        /// <summary>M-code activation blocks by channel, sub-machine and order.</summary>
        public BlocksCodeControl BlocksCodeControl { get; } = new BlocksCodeControl();

        /// <summary>Action blocks the three-M-code functions produced, and the next sub-block number.</summary>
        public MachinableData MachinableData { get; } = new MachinableData();

        /// <summary>Counter of the processed additional-option actions.</summary>
        public int AdditionalOptionProcessAction { get; set; }

        /// <summary>Additional option flag (coolant enabled).</summary>
        public bool AdditionalFlag { get; set; }

        /// <summary>Action index (chainage) of the next M-code action.</summary>
        public double LineActionIndex { get; set; }

        /// <summary>How M-code parameters are read.</summary>
        public CodeParameters CodeParameters { get; } = new CodeParameters();

        /// <summary>Snapshot of the machine state (<see cref="GenerateSnapshotState"/>).</summary>
        public InterpretationDataGeneral MachineState
        {
            get { return this.GenerateSnapshotState(); }
        }

        /// <summary>Whether the machine is in a rapid move.</summary>
        public bool IsInRapidMove { get; set; }

        #endregion M codes

        #region Shifting

        /// <summary>Channels of the machine (<see cref="MachineDefinition.Channels"/>).</summary>
        public IDictionary<int, Channel> GetMachineDataChannels()
        {
            return this.MachineDefinition.Channels;
        }

        /// <summary>Registers of the synchronized (master or slave) spindles.</summary>
        public List<SpindleRegister> SynchronizedSpindles
        {
            get { return this.SpindleRegisters.Values.Where(register => register.IsSynchronizedMasterSpindle || register.IsSynchronizedSlaveSpindle).ToList(); }
        }

        /// <summary>Value of a variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetShiftingVariableValue(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Writes a variable (<see cref="SetVariableValue"/>).</summary>
        public void SetVariableExternNumericValue(VariableValue _VariableValue, bool _IsVariable1To33)
        {
            this.SetVariableValue(_VariableValue, _IsVariable1To33);
        }

        /// <summary>Snapshot of this state for a result (<see cref="GenerateSnapshotState"/>).</summary>
        public InterpretationDataGeneral InterpreterInformation()
        {
            return this.GenerateSnapshotState();
        }

        #endregion Shifting

        #region Working gang

        /// <summary>Action blocks of the block being interpreted (<see cref="ActualActionBlock"/>).</summary>
        public IList<ActionBlock> GetActionBlocks()
        {
            return this.ActualActionBlock;
        }

        /// <summary>Snapshot of the geometry state (<see cref="GenerateSnapshotState"/>).</summary>
        public InterpretationDataGeneral GeometryData
        {
            get { return this.GenerateSnapshotState(); }
        }

        /// <summary>Value of a variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetUndistinctAxisPosition(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Writes an origin-shift variable (<see cref="SetVariableValue"/>).</summary>
        public void ShiftOrigin(VariableValue _OriginShift, bool _IsVariable1To33)
        {
            this.SetVariableValue(_OriginShift, _IsVariable1To33);
        }

        #endregion Working gang

        #region Tool

        /// <summary>Number of the next action the functions produce.</summary>
        public int ActionNumber { get; set; }

        /// <summary>Number under which the function being interpreted is sliced (<see cref="BlockCounter"/>).</summary>
        public int FunctionNumeration()
        {
            return this.BlockCounter;
        }

        /// <summary>Kind of function a tool change stands for.</summary>
        public int ToolChangeFunctionType { get; set; }

        /// <summary>Tools of the program being interpreted.</summary>
        public ProgramTools Program
        {
            get { return new ProgramTools(this); }
        }

        /// <summary>Axis register with the given usable name in the given channel (<see cref="SearchAxisRegister(int, string)"/>).</summary>
        public AxisRegister GetMachineData(int _Channel, string _UsableName)
        {
            return this.SearchAxisRegister(_Channel, _UsableName);
        }

        #endregion Tool

        #region Channel reservation (Z-axes switching)

        /// <summary>Channel that holds the G channel reservation.</summary>
        public int GChannelReservation { get; set; }

        /// <summary>Channels with open expressions.</summary>
        public SyntacticInformation GSyntacticInformation { get; } = new SyntacticInformation();

        /// <summary>Registers an axis switch (<see cref="AddAxisSwitchAction"/>).</summary>
        public void AddAction(AxisSwitchAction _AxisSwitchAction)
        {
            this.AddAxisSwitchAction(_AxisSwitchAction);
        }

        /// <summary>
        /// Register of the axis with the given index (the index of the channels' usable axes) in the work space: with
        /// <see cref="EnumAxisDirection.Negative"/> its register in the first channel that has it, with
        /// <see cref="EnumAxisDirection.Positive"/> its register in the last one; null when no channel has it.
        /// </summary>
        public AxisRegister GetAxisInWorkSpace(int _AxisIndex, EnumAxisDirection _Side)
        {
            List<AxisRegister> registers = new List<AxisRegister>();
            foreach (InterpretationDataChannel channel in this.InterpretionDataChannels.Values)
            {
                foreach (KeyValuePair<EnumAxisDirection, System.Tuple<int, Axis>> usableAxis in channel.UsableAxes)
                {
                    AxisRegister register;
                    if (usableAxis.Value.Item1 == _AxisIndex && channel.AxisRegisters.TryGetValue(usableAxis.Value.Item2, out register))
                    {
                        registers.Add(register);
                    }
                }
            }

            if (registers.Count == 0)
            {
                return null;
            }

            return _Side == EnumAxisDirection.Negative ? registers[0] : registers[registers.Count - 1];
        }

        #endregion Channel reservation (Z-axes switching)

        #region Spindle

        /// <summary>Machine being interpreted (<see cref="MachineDefinition"/>).</summary>
        public MachineDefinition MachineToInterprete
        {
            get { return this.MachineDefinition; }
        }

        /// <summary>Logical program line of the next spindle action.</summary>
        public int LogicalLine { get; set; }

        /// <summary>Number of the next block (<see cref="BlockCounter"/>).</summary>
        public int BlockNumber
        {
            get { return this.BlockCounter; }
            set { this.BlockCounter = value; }
        }

        #endregion Spindle

        #region Threading, tool compensation, pause

        /// <summary>Code elements not interpreted yet.</summary>
        public List<CodeElement> NotInterpretedCodes { get; set; } = new List<CodeElement>();

        /// <summary>Copy of <see cref="NotInterpretedCodes"/>.</summary>
        public List<CodeElement> GetNotInterpretedCodesClone()
        {
            return new List<CodeElement>(this.NotInterpretedCodes);
        }

        /// <summary>States of the channels, by channel (<see cref="InterpretionDataChannels"/>).</summary>
        public Dictionary<int, InterpretationDataChannel> GetData()
        {
            return this.InterpretionDataChannels;
        }

        /// <summary>Snapshot of this state with its machining counters (<see cref="GenerateSnapshotState"/>).</summary>
        public InterpretationDataGeneral GetMachiningCounters()
        {
            return this.GenerateSnapshotState();
        }

        /// <summary>Program index of the next pause block.</summary>
        public int CurrentIndexP { get; set; }

        #endregion Threading, tool compensation, pause

        #region Jumps

        /// <summary>Function interpreted next (<see cref="NextFunction"/>).</summary>
        public IInterpretableFunction ActualFunction
        {
            get { return this.NextFunction; }
        }

        /// <summary>Sets the function interpreted next (<see cref="NextFunction"/>).</summary>
        public void SetActualFunction(IInterpretableFunction _Function)
        {
            this.NextFunction = _Function;
        }

        /// <summary>Label the last condition jumps to, or null.</summary>
        public string JumpLabel { get; set; }

        /// <summary>Whether the label can be jumped to: it was found in the channel.</summary>
        public bool IsLabelReachable(int _Label, bool _LabelFound)
        {
            return _LabelFound;
        }

        /// <summary>Program line of a label found in the channel being interpreted, or the default value.</summary>
        public double SearchLabel(int _Label, double _DefaultValue, bool _AllowUnAssigned, bool _LabelFound)
        {
            int line;
            return this.CurrentChannelData.LinesLabelFound.TryGetValue(_Label, out line) ? line : _DefaultValue;
        }

        #endregion Jumps

        #region B axis (SwissDeco)

        /// <summary>Token being interpreted.</summary>
        public Token CurrentToken { get; set; }

        /// <summary>Copies of the axis registers saved when the B axis was activated, restored when it is deactivated.</summary>
        public List<AxisRegister> AxisRegisterDictionary { get; } = new List<AxisRegister>();

        #endregion B axis (SwissDeco)

        #region Inclined plane

        /// <summary>Channel states by channel, as the inclined-plane functions reach them.</summary>
        public InterpreterChannels InterpreterData
        {
            get { return new InterpreterChannels(this); }
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int CurrentChannelName
        {
            get { return this.ActiveChannel; }
        }

        /// <summary>State of the channel being interpreted (<see cref="CurrentChannelData"/>).</summary>
        public InterpretationDataChannel CurrentSubChannel
        {
            get { return this.CurrentChannelData; }
        }

        /// <summary>
        /// Active inclined plane (<see cref="InclinedPlaneParameter"/>); setting it also gives it to the channel being interpreted.
        /// </summary>
        public InclinedPlaneParameter InclinedPlane
        {
            get { return this.InclinedPlaneParameter; }
            set
            {
                this.InclinedPlaneParameter = value;
                InterpretationDataChannel channel;
                if (this.InterpretionDataChannels.TryGetValue(this.ActiveChannel, out channel))
                {
                    channel.InclinedPlane = value;
                }
            }
        }

        /// <summary>Prior position, expressed in the inclined plane; null once the plane is switched off.</summary>
        public object AnteriorPosition { get; set; }

        #endregion Inclined plane
    }
}
