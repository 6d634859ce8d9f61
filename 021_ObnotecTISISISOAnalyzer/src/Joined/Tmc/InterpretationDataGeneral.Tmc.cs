using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the TMC functions read and write the interpretation state, joined to what
    /// InterpretationDataGeneral declares.
    /// </summary>
    public partial class InterpretationDataGeneral
    {
        /// <summary>Block being interpreted (<see cref="CurrentBlock"/>).</summary>
        public Block ActualSourceCodeElement
        {
            get { return this.CurrentBlock; }
        }

        /// <summary>Value of the named variable (register), or the default when it is not set.</summary>
        public double GetAxisValueFromRegisterOrDefault(string _RegisterName, double _DefaultValue)
        {
            return this.GetVariableValue(_RegisterName, _DefaultValue);
        }

        /// <summary>Value of the numbered variable (register), or the default when it is not set.</summary>
        public double GetRegisterValueOrDefault(int _Register, double _DefaultValue)
        {
            return this.GetVariableValue(_Register, _DefaultValue);
        }

        /// <summary>Writes a register value into its numbered variable.</summary>
        public void SetRegisterValue(RegisterValue _RegisterValue)
        {
            this.SetVariableValue(new VariableValue(_RegisterValue.Register, _RegisterValue.Value));
        }

        /// <summary>States of the channels, by channel (<see cref="InterpretionDataChannels"/>).</summary>
        public Dictionary<int, InterpretationDataChannel> Bag_Channels
        {
            get { return this.InterpretionDataChannels; }
        }

        /// <summary>Value of the named variable (parameter), or the default when it is not set.</summary>
        public double GetParameterValue(string _ParameterName, double _DefaultValue)
        {
            return this.GetVariableValue(_ParameterName, _DefaultValue);
        }

        /// <summary>Value of the numbered variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double EvaluateVariable(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Code element of the function being interpreted on the channel being interpreted.</summary>
        public CodeElement CurrentCodeElement
        {
            get
            {
                Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction l_Function = this.InterpretionDataChannels[this.ActiveChannel].CurrentCodeElement as Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction;
                return l_Function != null ? l_Function.CodeElement : null;
            }
        }

        /// <summary>State of the channel.</summary>
        public InterpretationDataChannel ChannelExecutionData(int _Channel)
        {
            return this.InterpretionDataChannels[_Channel];
        }

        /// <summary>State of the sub-channel of the channel.</summary>
        public InterpretationDataChannel ChannelExecutionData(int _Channel, int _SubChannel)
        {
            return this.InterpretionDataChannels[_SubChannel];
        }

        /// <summary>Environment the interpretation runs in: this state, with its machine (<see cref="Machine"/>).</summary>
        public InterpretationDataGeneral EnvironmentData
        {
            get { return this; }
        }

        /// <summary>Program line being interpreted (<see cref="CurrentLine"/>).</summary>
        public int CurrentFileLine
        {
            get { return this.CurrentLine; }
        }

        /// <summary>Parameters of the environment the functions add their results to.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult EnvironmentVariablesParameters { get; set; } = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult();

        /// <summary>State of the sensor, read from its numbered variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public int SensorState(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return (int)this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Value of the numbered variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double Math(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        private List<VariableValue> m_PendingVariableInitializations = new List<VariableValue>();

        /// <summary>Sets the variable (<see cref="SetVariableValue"/>) and queues it as an initialisation of the running function.</summary>
        public void AddExecutionVariable(VariableValue _VariableValue, bool _IsVariable1To33)
        {
            this.SetVariableValue(_VariableValue, _IsVariable1To33);
            this.m_PendingVariableInitializations.Add(_VariableValue);
        }

        /// <summary>Initialisations queued since the last call; the queue is emptied.</summary>
        public List<VariableValue> GetNextVariableInitializations()
        {
            List<VariableValue> l_Initializations = this.m_PendingVariableInitializations;
            this.m_PendingVariableInitializations = new List<VariableValue>();
            return l_Initializations;
        }

        /// <summary>Settings of the interpretation (<see cref="Config"/>).</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig ExecutionSetting
        {
            get { return this.Config; }
        }

        /// <summary>Step being interpreted (<see cref="CurrentIsoSynchroStep"/>).</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep Idents
        {
            get { return this.CurrentIsoSynchroStep; }
        }

        /// <summary>Value of the numbered geometry variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetGeometryDimension(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Global variables (<see cref="GlobalVariables"/>).</summary>
        public IDictionary<int, double> VariableGlobalInterpretationTable
        {
            get { return this.GlobalVariables; }
        }

        /// <summary>
        /// Machine position of the axis in the direction for the diameter, or null when the channel has no
        /// such axis (<see cref="AxisRegister.Coordinate"/>).
        /// </summary>
        public double? GetMachinePositionXFromDiameter(double _Diameter, EnumAxisDirection _Direction)
        {
            AxisRegister l_Register = this.SearchAxisRegister(this.ActiveChannel, _Direction);
            if (l_Register == null)
            {
                return null;
            }
            return l_Register.Coordinate(_Diameter, this.InterpretionDataChannels[this.ActiveChannel], true);
        }

        /// <summary>Value of the numbered machine constant (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetMachineConstant(int _Constant, double _DefaultValue)
        {
            return this.GetVariableValue(_Constant, _DefaultValue);
        }

        /// <summary>State of the machine (its configuration variables and axes).</summary>
        public Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachineState GetMachineState()
        {
            return new Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachineState(this);
        }

        /// <summary>Diameter of the bar the part is made from (variable 210, set by G800).</summary>
        public double GetUsableBarDiameter()
        {
            return this.GetVariableValue(210);
        }

        /// <summary>Machine the program runs on (<see cref="MachineDefinition"/>).</summary>
        public MachineDefinition ActualMachine
        {
            get { return this.MachineDefinition; }
        }

        private List<Tuple<VariableValue, bool>> m_PendingLocalVariables = new List<Tuple<VariableValue, bool>>();

        /// <summary>Queues the variable; it is set by the next <see cref="UpdateVariableOnPlane"/>.</summary>
        public void AddLocalNumVariableValue(VariableValue _VariableValue, bool _IsVariable1To33)
        {
            this.m_PendingLocalVariables.Add(Tuple.Create(_VariableValue, _IsVariable1To33));
        }

        /// <summary>Sets the queued variables (<see cref="SetVariableValue"/>) and returns them; the queue is emptied.</summary>
        public List<VariableValue> UpdateVariableOnPlane()
        {
            List<VariableValue> l_Updated = new List<VariableValue>();
            foreach (Tuple<VariableValue, bool> l_Pending in this.m_PendingLocalVariables)
            {
                this.SetVariableValue(l_Pending.Item1, l_Pending.Item2);
                l_Updated.Add(l_Pending.Item1);
            }
            this.m_PendingLocalVariables = new List<Tuple<VariableValue, bool>>();
            return l_Updated;
        }

        /// <summary>Sets the variable (<see cref="SetVariableValue"/>).</summary>
        public void AddVariable(VariableValue _VariableValue)
        {
            this.SetVariableValue(_VariableValue);
        }

        /// <summary>Whether the machine extracts the parts of the function with its extended ejector (a machine feature not in the source).</summary>
        public bool IsFunctionUseExtendedEject(Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction _Function)
        {
            throw new NotSupportedException("The extended ejector feature of the machine is not available.");
        }

        /// <summary>Reader of the analyzer's resource messages.</summary>
        public ResourcesManager GetResourcesManager()
        {
            return new ResourcesManager();
        }

        /// <summary>Reader of the analyzer's resource messages (resources, not part of the source).</summary>
        public class ResourcesManager
        {
            /// <summary>Message of the resource.</summary>
            public string GetResourceMessage(string _Key)
            {
                throw new NotSupportedException("Resource message " + _Key + " is not available.");
            }
        }

        /// <summary>Results the functions recorded on the interpretation state.</summary>
        public List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> InterpreterResults { get; } = new List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult>();

        /// <summary>Records the result (<see cref="InterpreterResults"/>).</summary>
        public void AddInterpreterResult(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result)
        {
            this.InterpreterResults.Add(_Result);
        }

        /// <summary>Value of the numbered setting variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetSettingVariableValue(int _VariableNumber)
        {
            return this.GetVariableValue(_VariableNumber);
        }

        /// <summary>Value of the named setting variable (<see cref="GetVariableValue(string, double)"/>).</summary>
        public double GetSettingVariableValue(string _VariableName)
        {
            return this.GetVariableValue(_VariableName);
        }

        /// <summary>Sets the setting variable (<see cref="SetVariableValue"/>).</summary>
        public void SetSettingVariableValue(VariableSettingValue _Setting)
        {
            this.SetVariableValue(new VariableValue(_Setting.LocalNumber, _Setting.Value, _Setting.Name));
        }

        /// <summary>Sets the setting variable (<see cref="SetVariableValue"/>).</summary>
        public void SetSetting(VariableValue _VariableValue, bool _IsVariable1To33)
        {
            this.SetVariableValue(_VariableValue, _IsVariable1To33);
        }

        /// <summary>Value of the named variable (<see cref="GetVariableValue(string, double)"/>).</summary>
        public double GetNumberValue(string _VariableName, double _DefaultValue)
        {
            return this.GetVariableValue(_VariableName, _DefaultValue);
        }

        /// <summary>Value of the numbered variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetNumberValue(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Depth of sub-program calls (<see cref="CallerCounter"/>).</summary>
        public int StackLevel
        {
            get { return this.CallerCounter; }
        }

        /// <summary>Tools of the machine.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ToolTable ToolTable
        {
            get { return new Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ToolTable(this.MachineDefinition); }
        }

        /// <summary>Tools of the machine in the tool configuration (<see cref="MachineDefinition.ToolInformations"/>).</summary>
        public IDictionary<int, ToolInformation> GetOutilInformation(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ToolConfiguration _Configuration)
        {
            return this.MachineDefinition.ToolInformations;
        }

        /// <summary>Register of the channel's axis in the direction (<see cref="SearchAxisRegister(int, EnumAxisDirection)"/>).</summary>
        public AxisRegister GetAxisInformation(int _Channel, EnumAxisDirection _Direction)
        {
            return this.SearchAxisRegister(_Channel, _Direction);
        }

        /// <summary>Register of the channel's axis of that name (<see cref="SearchAxisRegister(int, string)"/>).</summary>
        public AxisRegister GetAxisInformation(int _Channel, string _AxisName)
        {
            return this.SearchAxisRegister(_Channel, _AxisName);
        }

        /// <summary>Settings of the NC code (<see cref="Config"/>).</summary>
        public IsoAnalyzerConfig InterpreterNcCode
        {
            get { return this.Config; }
        }

        /// <summary>Name of the tool geometry entry of the active channel's axis in the direction (the axis name).</summary>
        public string GetAC(int _NameFormatOption, EnumAxisDirection _Direction)
        {
            AxisRegister l_Register = this.SearchAxisRegister(this.ActiveChannel, _Direction);
            return l_Register != null && l_Register.Axis != null ? l_Register.Axis.Name : null;
        }

        /// <summary>Value of the named machine geometry variable (<see cref="GetVariableValue(string, double)"/>).</summary>
        public double GetPositionGeometrieMachine(string _VariableName, double _DefaultValue)
        {
            return this.GetVariableValue(_VariableName, _DefaultValue);
        }

        /// <summary>State of the interpretation (this state).</summary>
        public InterpretationDataGeneral GetCurrentState()
        {
            return this;
        }

        /// <summary>Group the actions of the functions are gathered in.</summary>
        public int Group { get; set; }

        /// <summary>Machine the tools are configured on (<see cref="MachineDefinition"/>).</summary>
        public MachineDefinition ConfigurationData
        {
            get { return this.MachineDefinition; }
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int CurrentProgramChannelNumber
        {
            get { return this.ActiveChannel; }
        }

        /// <summary>Register of the axis in its channel (<see cref="SearchAxisRegister(int, string)"/>).</summary>
        public AxisRegister GetAxisPosition(Axis _Axis, EnumAxisDirection _Direction)
        {
            return this.SearchAxisRegister(_Axis.PathNumber, _Axis.Name);
        }

        /// <summary>States of the channels of the program, by channel (<see cref="InterpretionDataChannels"/>).</summary>
        public Dictionary<int, InterpretationDataChannel> OwnerProgram
        {
            get { return this.InterpretionDataChannels; }
        }

        /// <summary>Machine the program runs on (<see cref="MachineDefinition"/>).</summary>
        public MachineDefinition OwnerMachine
        {
            get { return this.MachineDefinition; }
        }

        /// <summary>Value of the numbered axis variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetAxisValue(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Sets the axis position variable (<see cref="SetVariableValue"/>).</summary>
        public void AddAxisPosition(AxisPosition _Position, bool _IsVariable1To33)
        {
            this.SetVariableValue(_Position, _IsVariable1To33);
        }

        /// <summary>Axis registers stored when the B-axis working plane is activated, restored when it is deactivated.</summary>
        public List<AxisRegister> StoredAxisRegisters { get; } = new List<AxisRegister>();

        /// <summary>Axis registers stored when the B-axis settings deactivate axes, restored when they are activated again.</summary>
        public List<AxisRegister> DeactivatedAxisRegisters { get; } = new List<AxisRegister>();

        /// <summary>Tools of the machine (<see cref="MachineDefinition"/>).</summary>
        public MachineDefinition ToolManger
        {
            get { return this.MachineDefinition; }
        }

        /// <summary>Sets the origin shift of the active channel's axis in the direction of the shift (added to it when incremental).</summary>
        public void SetOriginShift(OriginShiftValue _Shift, bool _IsIncremental)
        {
            AxisRegister l_Register = this.SearchAxisRegister(this.ActiveChannel, (EnumAxisDirection)_Shift.Axis);
            if (l_Register != null)
            {
                l_Register.OriginShifting = _IsIncremental ? l_Register.OriginShifting + _Shift.Value : _Shift.Value;
            }
        }

        /// <summary>Value of the numbered variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetVariableNumericValue(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Value of the named parameter (<see cref="GetVariableValue(string, double)"/>).</summary>
        public double GetCSTOPParameterValue(string _ParameterName, double _DefaultValue)
        {
            return this.GetVariableValue(_ParameterName, _DefaultValue);
        }

        /// <summary>Value of the numbered feed variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetFeedValue(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int ActualChannelID
        {
            get { return this.ActiveChannel; }
        }

        /// <summary>Work offset of the channel's axis of that name, or null when the channel has no such axis (<see cref="AxisRegister.WorkOffset"/>).</summary>
        public double? GetBaseOffset(int _Channel, string _AxisName)
        {
            AxisRegister l_Register = this.SearchAxisRegister(_Channel, _AxisName);
            return l_Register != null ? l_Register.WorkOffset : null;
        }

        /// <summary>Sets the variable (<see cref="SetVariableValue"/>).</summary>
        public void AddVariableValueAssignment(VariableValue _VariableValue, bool _IsVariable1To33)
        {
            this.SetVariableValue(_VariableValue, _IsVariable1To33);
        }

        /// <summary>Functions of the channel being interpreted.</summary>
        public IList<Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction> ApplicationElementsList
        {
            get { return this.InterpretionDataChannels[this.ActiveChannel].Functions; }
        }

        /// <summary>Registers of the axes of the channel being interpreted.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisValueTable AxisValues
        {
            get { return new Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisValueTable(this); }
        }

        /// <summary>Functions being interpreted, the innermost on top.</summary>
        public Stack<Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction> FunctionResults { get; } = new Stack<Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction>();

        /// <summary>Results the functions recorded on the interpretation state (<see cref="InterpreterResults"/>).</summary>
        public List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> InterpretationResultsComposite
        {
            get { return this.InterpreterResults; }
        }

        /// <summary>Value of the numbered variable of the memory area (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetNumericValue(uint _Area, int _VariableNumber, int _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Value of the numbered variable of the memory area (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetNumericValue(uint _Area, int _VariableNumber)
        {
            return this.GetVariableValue(_VariableNumber);
        }

        /// <summary>Value of the numbered variable (<see cref="GetVariableValue(int, double, bool, bool)"/>).</summary>
        public double GetNumericValue(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return this.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int IndexChannel
        {
            get { return this.ActiveChannel; }
        }

        /// <summary>Post-processor configuration of the machine (machine data, not part of the source).</summary>
        public Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PostProcessorConfiguration PPCP
        {
            get { throw new NotSupportedException("The post-processor configuration of the machine is not available."); }
        }

        /// <summary>Overwrites the hole-card shift of the axis (machine data, not part of the source).</summary>
        public void OverwriteHoleCardShiftingValue(int _AxisIndex, double _Value)
        {
            throw new NotSupportedException("The hole-card shifts of the machine are not available.");
        }

        /// <summary>States of the channels, by channel (<see cref="InterpretionDataChannels"/>).</summary>
        public Dictionary<int, InterpretationDataChannel> InterpretationDataByChannel
        {
            get { return this.InterpretionDataChannels; }
        }

        /// <summary>Channel being interpreted (<see cref="ActiveChannel"/>).</summary>
        public int ChannelNr
        {
            get { return this.ActiveChannel; }
        }

        /// <summary>Data of the part file exchanged with the machine.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFileExchangeData PartFileExchangeDatas
        {
            get { return new Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFileExchangeData(); }
        }

        /// <summary>Snapshot of the interpretation state (<see cref="GenerateSnapshotState"/>).</summary>
        public InterpretationDataGeneral GetSLInterpretationStateProvider()
        {
            return this.GenerateSnapshotState();
        }

        /// <summary>Code element of the function being interpreted (<see cref="CurrentCodeElement"/>).</summary>
        public CodeElement GetCodeElement()
        {
            return this.CurrentCodeElement;
        }

        /// <summary>Machine the program runs on (<see cref="MachineDefinition"/>).</summary>
        public MachineDefinition MachineInformation
        {
            get { return this.MachineDefinition; }
        }
    }
}
