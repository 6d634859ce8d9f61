using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the function classes read the state declared in InterpretationDataGeneral.cs: the channel states and the channel being interpreted, the spindle registers, the variables, the axis registers and the block being interpreted.
    /// </summary>
    public partial class InterpretationDataGeneral
    {
        /// <summary><see cref="InterpretionDataChannels"/> under the name the functions use.</summary>
        public Dictionary<int, InterpretationDataChannel> DataChannels
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary><see cref="InterpretionDataChannels"/> under the name the functions use.</summary>
        public Dictionary<int, InterpretationDataChannel> SelectedMachine
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary><see cref="InterpretionDataChannels"/> under the name the functions use.</summary>
        public Dictionary<int, InterpretationDataChannel> ChannelsData
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary><see cref="InterpretionDataChannels"/> under the name the functions use.</summary>
        public Dictionary<int, InterpretationDataChannel> InterpretationChannels
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary><see cref="InterpretionDataChannels"/> under the name the functions use.</summary>
        public Dictionary<int, InterpretationDataChannel> InterpreterChannels
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary><see cref="InterpretionDataChannels"/> under the name the functions use.</summary>
        public Dictionary<int, InterpretationDataChannel> ChannelInterpretationData
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary><see cref="InterpretionDataChannels"/> under the name the functions use.</summary>
        public Dictionary<int, InterpretationDataChannel> ActualChannels
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary><see cref="InterpretionDataChannels"/> under the name the functions use.</summary>
        public Dictionary<int, InterpretationDataChannel> RegisterChannels
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary><see cref="InterpretionDataChannels"/> under the name the functions use.</summary>
        public Dictionary<int, InterpretationDataChannel> InterpretationData
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary><see cref="InterpretionDataChannels"/> under the name the functions use.</summary>
        public Dictionary<int, InterpretationDataChannel> ChannelData
        {
            get { return this.InterpretionDataChannels; }
            set { this.InterpretionDataChannels = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int CurrentChannel
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int Spindle
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int CurrentSpindle
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int SelectSpindle
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int SelectedSpindle
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int ChannelIndex
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int ActualChannelIndex
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int InterpretedChannelIndex
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int NumberOfChannel
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int ActiveChannelNumber
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int DataChannelType
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int CurrentChannelId
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int ChannelID
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int ActualChannelNumber
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int SubProgramChannel
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int FunctionChannel
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary><see cref="ActiveChannel"/> under the name the functions use.</summary>
        public int CNCElementId
        {
            get { return this.ActiveChannel; }
            set { this.ActiveChannel = value; }
        }

        /// <summary>State of the channel being interpreted.</summary>
        public InterpretationDataChannel CurrentChannelData
        {
            get { return this.InterpretionDataChannels[this.ActiveChannel]; }
        }

        /// <summary>State of the given channel.</summary>
        public InterpretationDataChannel GetInterpretationData(int _Channel)
        {
            return this.InterpretionDataChannels[_Channel];
        }

        /// <summary><see cref="this"/> under the name the functions use.</summary>
        public InterpretationDataGeneral CurrentState
        {
            get { return this; }
        }

        /// <summary><see cref="this"/> under the name the functions use.</summary>
        public InterpretationDataGeneral State
        {
            get { return this; }
        }

        /// <summary><see cref="this"/> under the name the functions use.</summary>
        public InterpretationDataGeneral ActualState
        {
            get { return this; }
        }

        /// <summary>Under the name the functions use.</summary>
        public InterpretationDataGeneral Copy()
        {
            return this.Clone();
        }

        /// <summary>Copy of this state that shares its collections.</summary>
        public InterpretationDataGeneral ShallowCopy()
        {
            return (InterpretationDataGeneral)this.MemberwiseClone();
        }

        /// <summary><see cref="SpindleRegisters"/> under the name the functions use.</summary>
        public Dictionary<Spindle, SpindleRegister> Spindles
        {
            get { return this.SpindleRegisters; }
            set { this.SpindleRegisters = value; }
        }

        /// <summary><see cref="SpindleRegisters"/> under the name the functions use.</summary>
        public Dictionary<Spindle, SpindleRegister> SpindlesRegister
        {
            get { return this.SpindleRegisters; }
            set { this.SpindleRegisters = value; }
        }

        /// <summary><see cref="SpindleRegisters"/> under the name the functions use.</summary>
        public Dictionary<Spindle, SpindleRegister> SpindleInterpretationData
        {
            get { return this.SpindleRegisters; }
            set { this.SpindleRegisters = value; }
        }

        /// <summary><see cref="SpindleRegisters"/> under the name the functions use.</summary>
        public Dictionary<Spindle, SpindleRegister> MachineSpindleRegisters
        {
            get { return this.SpindleRegisters; }
            set { this.SpindleRegisters = value; }
        }

        /// <summary><see cref="SpindleRegisters"/> under the name the functions use.</summary>
        public Dictionary<Spindle, SpindleRegister> SpindleActive
        {
            get { return this.SpindleRegisters; }
            set { this.SpindleRegisters = value; }
        }

        /// <summary><see cref="SpindleRegisters"/> under the name the functions use.</summary>
        public Dictionary<Spindle, SpindleRegister> SpindlesStatus
        {
            get { return this.SpindleRegisters; }
            set { this.SpindleRegisters = value; }
        }

        /// <summary><see cref="SpindleRegisters"/> under the name the functions use.</summary>
        public Dictionary<Spindle, SpindleRegister> ChannelSpindlesRegister
        {
            get { return this.SpindleRegisters; }
            set { this.SpindleRegisters = value; }
        }

        /// <summary><see cref="SpindleRegisters"/> under the name the functions use.</summary>
        public Dictionary<Spindle, SpindleRegister> SpindleCollection
        {
            get { return this.SpindleRegisters; }
            set { this.SpindleRegisters = value; }
        }

        /// <summary><see cref="RotaryAxisSpindles"/> under the name the functions use.</summary>
        public List<SpindleRegister> RotarySpindleRegisters
        {
            get { return this.RotaryAxisSpindles; }
            set { this.RotaryAxisSpindles = value; }
        }

        /// <summary><see cref="RotaryAxisSpindles"/> under the name the functions use.</summary>
        public List<SpindleRegister> SpindleRegistersInAxisMode
        {
            get { return this.RotaryAxisSpindles; }
            set { this.RotaryAxisSpindles = value; }
        }

        /// <summary><see cref="RotaryAxisSpindles"/> under the name the functions use.</summary>
        public List<SpindleRegister> TechnologyData
        {
            get { return this.RotaryAxisSpindles; }
            set { this.RotaryAxisSpindles = value; }
        }

        /// <summary><see cref="SpindleRegisters.Values"/> under the name the functions use.</summary>
        public IEnumerable<SpindleRegister> ActiveSpindleRegisters
        {
            get { return this.SpindleRegisters.Values; }
        }

        /// <summary><see cref="SpindleRegisters.Values"/> under the name the functions use.</summary>
        public IEnumerable<SpindleRegister> ActiveSpindles
        {
            get { return this.SpindleRegisters.Values; }
        }

        /// <summary><see cref="SpindleRegisters.Values"/> under the name the functions use.</summary>
        public IEnumerable<SpindleRegister> SpindlesRegisters
        {
            get { return this.SpindleRegisters.Values; }
        }

        /// <summary>Program line of the block being interpreted (<see cref="CurrentBlock"/>).</summary>
        public int Line
        {
            get { return this.CurrentBlock != null ? this.CurrentBlock.Line : 0; }
        }

        /// <summary>Program line of the block being interpreted (<see cref="CurrentBlock"/>).</summary>
        public int CurrentLineNumber
        {
            get { return this.CurrentBlock != null ? this.CurrentBlock.Line : 0; }
        }

        /// <summary>Program line of the block being interpreted (<see cref="CurrentBlock"/>).</summary>
        public int CurrentLine
        {
            get { return this.CurrentBlock != null ? this.CurrentBlock.Line : 0; }
        }

        /// <summary>Program line of the block being interpreted (<see cref="CurrentBlock"/>).</summary>
        public int LineNumber
        {
            get { return this.CurrentBlock != null ? this.CurrentBlock.Line : 0; }
        }

        /// <summary>Program line of the block being interpreted (<see cref="CurrentBlock"/>).</summary>
        public int PosNcLine
        {
            get { return this.CurrentBlock != null ? this.CurrentBlock.Line : 0; }
        }

        /// <summary>Program line of the block being interpreted (<see cref="CurrentBlock"/>).</summary>
        public int currentRow
        {
            get { return this.CurrentBlock != null ? this.CurrentBlock.Line : 0; }
        }

        /// <summary>Program line of the block being interpreted (<see cref="CurrentBlock"/>).</summary>
        public int CurrentPosition
        {
            get { return this.CurrentBlock != null ? this.CurrentBlock.Line : 0; }
        }

        /// <summary><see cref="ExecutionTime"/> under the name the functions use.</summary>
        public TimeSpan CurrentTime
        {
            get { return this.ExecutionTime; }
            set { this.ExecutionTime = value; }
        }

        /// <summary><see cref="MachineDefinition"/> under the name the functions use.</summary>
        public MachineDefinition MachineData
        {
            get { return this.MachineDefinition; }
            set { this.MachineDefinition = value; }
        }

        /// <summary><see cref="MachineDefinition"/> under the name the functions use.</summary>
        public MachineDefinition MachineStructure
        {
            get { return this.MachineDefinition; }
            set { this.MachineDefinition = value; }
        }

        /// <summary><see cref="MachineDefinition"/> under the name the functions use.</summary>
        public MachineDefinition System
        {
            get { return this.MachineDefinition; }
            set { this.MachineDefinition = value; }
        }

        /// <summary><see cref="ProgramVariables"/> under the name the functions use.</summary>
        public IDictionary<int, VariableValue> Variables
        {
            get { return this.ProgramVariables; }
            set { this.ProgramVariables = value; }
        }

        /// <summary>Under the name the functions use.</summary>
        public AxisRegister GetAxisRegister(int _Channel, EnumAxisDirection _Direction)
        {
            return this.SearchAxisRegister(_Channel, _Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public AxisRegister GeometricAxisRegister(int _Channel, EnumAxisDirection _Direction)
        {
            return this.SearchAxisRegister(_Channel, _Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public AxisRegister GetAxisRegisterByDirection(int _Channel, EnumAxisDirection _Direction)
        {
            return this.SearchAxisRegister(_Channel, _Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public AxisRegister GetSurfaceSpeedAxis(int _Channel, EnumAxisDirection _Direction)
        {
            return this.SearchAxisRegister(_Channel, _Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public AxisRegister GetAxisRegister(int _Channel, string _UsualName)
        {
            return this.SearchAxisRegister(_Channel, _UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public AxisRegister FindAxisRegister(string _UsualName)
        {
            return this.SearchAxisRegisterInAllChannel(_UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public AxisRegister GetAxis(string _UsualName)
        {
            return this.SearchAxisRegisterInAllChannel(_UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public double ReadValue(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Under the name the functions use.</summary>
        public double UnAndOperator(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetVariable(VariableValue _VariableValue, bool _IsVariable1To33)
        {
            this.SetVariableValue(_VariableValue, _IsVariable1To33);
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetParameter(VariableValue _VariableValue, bool _IsVariable1To33 = false)
        {
            this.SetVariableValue(_VariableValue, _IsVariable1To33);
        }

        /// <summary>Under the name the functions use.</summary>
        public int GetNewCorrectorNumber(int _Channel)
        {
            return this.FirstFreeCorrectorNumber(_Channel);
        }

        /// <summary><see cref="GeometrieCorrectorNumbers"/> under the name the functions use.</summary>
        public Dictionary<int, Dictionary<int, int>> CorrectorNumbersByShift
        {
            get { return this.GeometrieCorrectorNumbers; }
            set { this.GeometrieCorrectorNumbers = value; }
        }

        /// <summary><see cref="Config"/> under the name the functions use.</summary>
        public IsoAnalyzerConfig Configuration
        {
            get { return this.Config; }
            set { this.Config = value; }
        }

        /// <summary><see cref="Config"/> under the name the functions use.</summary>
        public IsoAnalyzerConfig Options
        {
            get { return this.Config; }
            set { this.Config = value; }
        }

        /// <summary><see cref="Config"/> under the name the functions use.</summary>
        public IsoAnalyzerConfig Settings
        {
            get { return this.Config; }
            set { this.Config = value; }
        }

        /// <summary><see cref="Config"/> under the name the functions use.</summary>
        public IsoAnalyzerConfig InterpreterSettings
        {
            get { return this.Config; }
            set { this.Config = value; }
        }

        /// <summary><see cref="Config"/> under the name the functions use.</summary>
        public IsoAnalyzerConfig MachineSettings
        {
            get { return this.Config; }
            set { this.Config = value; }
        }

        /// <summary><see cref="Config"/> under the name the functions use.</summary>
        public IsoAnalyzerConfig GeneralData
        {
            get { return this.Config; }
            set { this.Config = value; }
        }

        /// <summary><see cref="Config"/> under the name the functions use.</summary>
        public IsoAnalyzerConfig MachineParameters
        {
            get { return this.Config; }
            set { this.Config = value; }
        }

        /// <summary><see cref="Config"/> under the name the functions use.</summary>
        public IsoAnalyzerConfig MachineConfiguration
        {
            get { return this.Config; }
            set { this.Config = value; }
        }

        /// <summary><see cref="Config"/> under the name the functions use.</summary>
        public IsoAnalyzerConfig InterpretationDataDefaults
        {
            get { return this.Config; }
            set { this.Config = value; }
        }

        /// <summary>Under the name the functions use.</summary>
        public AxisRegister GetAxisState(int _Channel, string _UsualName)
        {
            return this.SearchAxisRegister(_Channel, _UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public void AddAxisSwistchAction(Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.AxisSwitchAction _AxisSwitchAction)
        {
            this.AddAxisSwitchAction(_AxisSwitchAction);
        }

        /// <summary>Action blocks of the block being interpreted.</summary>
        public IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock> ActualActionBlock { get; set; } = new List<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock>();

        /// <summary>Counter of the calls made by the function being interpreted.</summary>
        public int CallerCounter { get; set; }

        /// <summary>Under the name the functions use.</summary>
        public void SetCallerCounter(int _Counter)
        {
            this.CallerCounter = _Counter;
        }

        /// <summary>Under the name the functions use (<see cref="CallerCounter"/>).</summary>
        public int GetCallerCounter()
        {
            return this.CallerCounter;
        }

        public Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.AxisSwitchAction SwappedAxes { get; set; }

        public int MachiningOperationNumber { get; set; }

        public int ActionIndex { get; set; }

        public int ChannelTimestamp { get; set; }

        public int RowIndex { get; set; }

        public int MovementIndex { get; set; }

        public int SecondaryCurrentLineNumber { get; set; }

        public bool ProcessingChamfer { get; set; }

        public bool InterpolCylindric { get; set; }
    }
}
