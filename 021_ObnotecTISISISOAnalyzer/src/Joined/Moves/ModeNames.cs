using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;

    /// <summary>
    /// The mode functions (plane selection, constant surface speed, polar coordinates, cylindrical interpolation,
    /// RTCP, spindle axis mode, stop at end of movement) name members of the result, the interpretation data, the
    /// registers, the errors and the data model by other names than these declare; these join each name to the
    /// declared member. The "...Register"/"...Parameters" values they read at the start and the end of a function are
    /// the interpretation state at that point, which the result keeps as its start and end state.
    /// </summary>
    internal static class ModeNames
    {
        extension(InterpreterResult _Result)
        {
            /// <summary>Sets <see cref="InterpreterResult.Function"/>.</summary>
            internal void SetIntepretationResultOwner(IFunction _Function) { _Result.Function = _Function; }
            /// <summary>Sets <see cref="InterpreterResult.Function"/>.</summary>
            internal void SetOriginator(IFunction _Function) { _Result.Function = _Function; }
            /// <summary>Code element the result comes from (<see cref="InterpreterResult.SourceCode"/>).</summary>
            internal void AddOriginator(CodeElement _CodeElement) { _Result.SourceCode = _CodeElement; }
            /// <summary>Whether the result holds errors.</summary>
            internal bool IsError() { return _Result.Errors.Count > 0; }
            /// <summary><see cref="InterpreterResult.Errors"/> under the name the functions use.</summary>
            internal List<InterpreterException> Intersection { get { return _Result.Errors; } }
            /// <summary>Sets <see cref="InterpreterResult.StartState"/> from the check location.</summary>
            internal void SetCheckLocation(ChannelCheckLocation _Location) { _Result.StartState = _Location.State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/> from the check location.</summary>
            internal void SetExceptionsCheckLocation(ChannelCheckLocation _Location) { _Result.EndState = _Location.State; }
            /// <summary>Sets <see cref="InterpreterResult.StartState"/>.</summary>
            internal void SetStartSequenceListener(InterpretationDataGeneral _State) { _Result.StartState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/>.</summary>
            internal void SetStopSequenceListener(InterpretationDataGeneral _State) { _Result.EndState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.StartState"/>.</summary>
            internal void SetResultParameters(InterpretationDataGeneral _State) { _Result.StartState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/>.</summary>
            internal void SetFinalResultParameters(InterpretationDataGeneral _State) { _Result.EndState = _State; }
            /// <summary>Program line where the function starts (<see cref="InterpreterResult.StartLine"/>).</summary>
            internal int CodeLine { get { return _Result.StartLine; } set { _Result.StartLine = value; } }
            /// <summary>Sets the program line where the function ends (<see cref="InterpreterResult.EndLine"/>).</summary>
            internal void SetCurrentLineNumberAndChannelNumberForAllItems(int _Line) { _Result.EndLine = _Line; }
            /// <summary><see cref="InterpreterResult.ActionBlocks"/> under the name the functions use.</summary>
            internal IList<ActionBlock> ExtendedResults { get { return _Result.ActionBlocks; } }
            /// <summary>Execution mode of the result's action blocks (<see cref="InterpreterResult.ActionBlockExecutionMode"/>).</summary>
            internal void SetActionBlockExecutionMode(EnumActionBlockExecutionMode _Mode) { _Result.ActionBlockExecutionMode = _Mode; }

            /// <summary>A new action block of the result (added to <see cref="InterpreterResult.ActionBlocks"/>).</summary>
            internal ActionBlock GetActionBlock()
            {
                ActionBlock l_Block = new ActionBlock();
                _Result.ActionBlocks.Add(l_Block);
                return l_Block;
            }

            /// <summary>Sets the end state and drops the action blocks that hold no action.</summary>
            internal void CleanActionBlock(InterpretationDataGeneral _State)
            {
                _Result.EndState = _State;
                foreach (ActionBlock l_Block in _Result.ActionBlocks.Where(b => b.MachineActions.Count == 0).ToList())
                    _Result.ActionBlocks.Remove(l_Block);
            }
        }

        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>State of the interpretation at this point.</summary>
            internal InterpretationDataGeneral ModeRegister { get { return _Data.GenerateSnapshotState(); } }
            /// <summary>State of the interpretation at this point.</summary>
            internal InterpretationDataGeneral ResultParameters { get { return _Data.GenerateSnapshotState(); } }
            /// <summary>State of the interpretation at this point.</summary>
            internal InterpretationDataGeneral GetLinearIncrementStartPosition(SimpleFunction _Function) { return _Data.GenerateSnapshotState(); }
            /// <summary>Line of the block being interpreted (<see cref="InterpretationDataGeneral.CurrentBlock"/>).</summary>
            internal int CurrentCodeLine { get { return _Data.CurrentBlock != null ? _Data.CurrentBlock.Line : 0; } }
            /// <summary><see cref="InterpretationDataGeneral.ActiveChannel"/> under the name the functions use.</summary>
            internal int ActualConfiguredChannel { get { return _Data.ActiveChannel; } }
            /// <summary>Data of the channel being interpreted.</summary>
            internal InterpretationDataChannel ActiveInterpretationDataChannel { get { return _Data.InterpretionDataChannels[_Data.ActiveChannel]; } }
            /// <summary><see cref="InterpretationDataGeneral.InterpretionDataChannels"/> under the name the functions use.</summary>
            internal Dictionary<int, InterpretationDataChannel> DictionaryInterpretationDataChannel { get { return _Data.InterpretionDataChannels; } }
            /// <summary>The machine being interpreted (<see cref="InterpretationDataGeneral.MachineDefinition"/>).</summary>
            internal MachineDefinition CurrentMachining { get { return _Data.MachineDefinition; } }
            /// <summary>Settings of the interpretation (<see cref="InterpretationDataGeneral.Config"/>): the length unit.</summary>
            internal IsoAnalyzerConfig ModalDataRegister { get { return _Data.Config; } }
            /// <summary>The channels as a list of (number, data) pairs.</summary>
            internal List<KeyValuePair<int, InterpretationDataChannel>> ToList() { return _Data.InterpretionDataChannels.ToList(); }
            /// <summary>Register of the axis of that name in the channel; created when the channel has the axis but no register for it.</summary>
            internal AxisRegister AddAxisRegisterIfNotExists(int _Channel, string _AxisName)
            {
                InterpretationDataChannel l_Channel = _Data.InterpretionDataChannels[_Channel];
                KeyValuePair<Axis, AxisRegister> l_Pair = l_Channel.AxisRegisters.FirstOrDefault(p => p.Key.Name == _AxisName);
                if (l_Pair.Value != null)
                    return l_Pair.Value;
                Tuple<int, Axis> l_Axis = l_Channel.SearchChannelAxis(_AxisName);
                if (l_Axis == null)
                    return null;
                AxisRegister l_Register = new AxisRegister();
                l_Register.Axis = l_Axis.Item2;
                l_Channel.AxisRegisters[l_Axis.Item2] = l_Register;
                return l_Register;
            }
        }

        extension(IsoAnalyzerConfig _Config)
        {
            /// <summary>Length unit (<see cref="IsoAnalyzerConfig.Unit"/>).</summary>
            internal EnumUnit LengthUnit { get { return _Config.Unit; } }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary><see cref="InterpretationDataChannel.Channel"/> under the name the functions use.</summary>
            internal int ConfiguredNumber { get { return _Channel.Channel; } }
            /// <summary><see cref="InterpretationDataChannel.IsCAxisInterpolationActive"/> under the name the functions use.</summary>
            internal bool CAxisMode { get { return _Channel.IsCAxisInterpolationActive; } set { _Channel.IsCAxisInterpolationActive = value; } }
            /// <summary><see cref="InterpretationDataChannel.RTCPMode"/> under the name the functions use.</summary>
            internal bool RTCPActif { get { return _Channel.RTCPMode; } set { _Channel.RTCPMode = value; } }
            /// <summary>Machine positions saved when RTCP was activated (<see cref="InterpretationDataChannel.MachinePositionBeforeRTCPActivation"/>).</summary>
            internal Dictionary<EnumAxisDirection, double> RTCPSave { get { return _Channel.MachinePositionBeforeRTCPActivation; } set { _Channel.MachinePositionBeforeRTCPActivation = value; } }
            /// <summary><see cref="InterpretationDataChannel.ActiveSpindle"/> under the name the functions use.</summary>
            internal Spindle Spindle { get { return _Channel.ActiveSpindle; } set { _Channel.ActiveSpindle = value; } }
            /// <summary>Sets <see cref="InterpretationDataChannel.ActiveSpindle"/>.</summary>
            internal void SetSpindle(Spindle _Spindle) { _Channel.ActiveSpindle = _Spindle; }
            /// <summary>Whether a usable axis of the channel points in that direction.</summary>
            internal bool ContainsAxisDirection(EnumAxisDirection _Direction) { return _Channel.PlaneAxesDirections.ContainsKey(_Direction); }
            /// <summary>Usable axes of the channel by direction (<see cref="InterpretationDataChannel.PlaneAxesDirections"/>).</summary>
            internal IDictionary<EnumAxisDirection, Tuple<int, Axis>> VirtualAxisTransformation { get { return _Channel.PlaneAxesDirections; } }
            /// <summary>Whether a usable axis of the channel points in that direction.</summary>
            internal bool HasVirtualAxisTransformation(EnumAxisDirection _Direction) { return _Channel.PlaneAxesDirections.ContainsKey(_Direction); }
            /// <summary>Sets the function data of that type (<see cref="InterpretationDataChannel.FunctionData"/>).</summary>
            internal void SetFunctionData<T>(T _Data) where T : FunctionData { _Channel.FunctionData[typeof(T)] = _Data; }
            /// <summary>Keeps the register of the linear axis of the polar coordinates (<see cref="InterpretationDataChannel.PolarCoordinateLinearAxisRegister"/>).</summary>
            internal void SetLinearAxisRegisterBackup(AxisRegister _Register) { _Channel.PolarCoordinateLinearAxisRegister = _Register; }
            /// <summary>Keeps a copy of the learning (program) register of the linear axis (<see cref="InterpretationDataChannel.LearningAxisRegisterBackup"/>).</summary>
            internal void SetLearningAxisRegisterBackup(AxisRegister _Register) { _Channel.LearningAxisRegisterBackup = _Register; }
            /// <summary>Register of the rotary axis of the polar coordinates (<see cref="InterpretationDataChannel.PolarCoordinateRotaryAxisRegister"/>).</summary>
            internal AxisRegister RotaryAxisRegister { get { return _Channel.PolarCoordinateRotaryAxisRegister; } set { _Channel.PolarCoordinateRotaryAxisRegister = value; } }
            /// <summary>Function data of the channel by type (<see cref="InterpretationDataChannel.FunctionData"/>).</summary>
            internal Dictionary<Type, FunctionData> DictionaryFunctionsData { get { return _Channel.FunctionData; } }
            /// <summary><see cref="InterpretationDataChannel.Channel"/> under the name the functions use.</summary>
            internal int ChannelNumber { get { return _Channel.Channel; } }
            /// <summary><see cref="InterpretationDataChannel.AxisRegisters"/> under the name the functions use.</summary>
            internal IDictionary<Axis, AxisRegister> DictionaryDynamicRegisters { get { return _Channel.AxisRegisters; } }
            /// <summary>Axis of the channel associated with the spindle of that name.</summary>
            internal Tuple<int, Axis> GetLoadedAxisAssociatedToSpindle(string _SpindleName)
            {
                KeyValuePair<Axis, AxisRegister> l_Pair = _Channel.AxisRegisters.FirstOrDefault(p => p.Key.AssociateSpindleName == _SpindleName);
                return l_Pair.Key != null ? _Channel.SearchChannelAxis(l_Pair.Key.Name) : null;
            }
            /// <summary>Marks that the next move of the channel is an approach move (<see cref="InterpretationDataChannel.GenerateApproachMove"/>).</summary>
            internal void SetGenerateAproachMove() { _Channel.GenerateApproachMove = true; }
        }

        extension(SpindleRegister _Register)
        {
            /// <summary>State of the spindle from its speed (<see cref="SpindleRegister.Value"/>): turning or not.</summary>
            internal EnumSpindleState SpindleState { get { return _Register.Value != 0.0 ? EnumSpindleState.Speed : EnumSpindleState.None; } }
            /// <summary>Signed speed of the spindle (<see cref="SpindleRegister.Value"/>).</summary>
            internal double SpindleSpeed { get { return _Register.Value; } set { _Register.Value = value; } }
            /// <summary>Signed speed of the spindle (<see cref="SpindleRegister.Value"/>).</summary>
            internal double CmdSpeed { get { return _Register.Value; } set { _Register.Value = value; } }
            /// <summary>Rotary axis state of the spindle (<see cref="SpindleRegister.RotaryAxisState"/>).</summary>
            internal EnumRotaryAxisState State { get { return _Register.RotaryAxisState; } set { _Register.RotaryAxisState = value; } }
            /// <summary>Rotary axis state of the spindle (<see cref="SpindleRegister.RotaryAxisState"/>).</summary>
            internal EnumRotaryAxisState EnumRotaryAxisState { get { return _Register.RotaryAxisState; } set { _Register.RotaryAxisState = value; } }
            /// <summary>Rotary axis state of the spindle (<see cref="SpindleRegister.RotaryAxisState"/>).</summary>
            internal EnumRotaryAxisState RotaryAxis { get { return _Register.RotaryAxisState; } set { _Register.RotaryAxisState = value; } }
            /// <summary>Whether the spindle works as a rotary axis.</summary>
            internal EnumSpindleRotaryAxisMode RotaryAxisMode { get { return _Register.RotaryAxisState != Interpreter.Data.EnumRotaryAxisState.None ? EnumSpindleRotaryAxisMode.RotaryAxisOn : EnumSpindleRotaryAxisMode.RotaryAxisOff; } }
            /// <summary>Radius of the part on the spindle (<see cref="SpindleRegister.PartRadius"/>).</summary>
            internal double RadiusSize { get { return _Register.PartRadius; } set { _Register.PartRadius = value; } }
        }

        extension(Spindle _Spindle)
        {
            /// <summary>Channel (path) the spindle belongs to (<see cref="MachineElementBase.PathNumber"/>).</summary>
            internal int Configuration { get { return _Spindle.PathNumber; } }
            /// <summary><see cref="Spindle.SpindleType"/> under the name the functions use.</summary>
            internal EnumSpindleType Type { get { return _Spindle.SpindleType; } }
            /// <summary>Name of the spindle (<see cref="MachineElementBase.Name"/>).</summary>
            internal string Id { get { return _Spindle.Name; } }
            /// <summary>Maximum speed clockwise (<see cref="Spindle.MaximumRotationSpeed"/>).</summary>
            internal double MaximumSpeedCW { get { return _Spindle.MaximumRotationSpeed; } }
            /// <summary>Maximum speed counter-clockwise (<see cref="Spindle.MaximumRotationSpeed"/>).</summary>
            internal double MaximumSpeedCCW { get { return _Spindle.MaximumRotationSpeed; } }
            /// <summary>Name of the rotary axis of the spindle (<see cref="Spindle.AssociateRotaryAxisName"/>).</summary>
            internal string AxisName { get { return _Spindle.AssociateRotaryAxisName; } }
        }

        extension(Axis _Axis)
        {
            /// <summary>Direction of the axis (<see cref="Axis.Direction"/>).</summary>
            internal EnumAxisDirection AxisDirection { get { return _Axis.Direction; } }
            /// <summary>Spindle associated with the axis (<see cref="Axis.AssociateSpindle"/>).</summary>
            internal Spindle Spindle { get { return _Axis.AssociateSpindle; } }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary><see cref="FunctionParameter.HasValue"/> under the name the functions use.</summary>
            internal bool IsSet { get { return _Parameter.HasValue; } }
            /// <summary><see cref="FunctionParameter.HasValue"/> under the name the functions use.</summary>
            internal bool IsSpecified { get { return _Parameter.HasValue; } }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>Value of the parameter (<see cref="FunctionParameter{T}.Value"/>).</summary>
            internal double BaseValueNormalized { get { return _Parameter.Value; } }
        }

        extension(InterpreterException _Exception)
        {
            /// <summary>Places the error at the code element.</summary>
            internal void SetOwner(CodeElement _CodeElement) { _Exception.CodeElement = _CodeElement; }
            /// <summary>Places the error at the code element.</summary>
            internal void AddLocalization(CodeElement _CodeElement) { _Exception.CodeElement = _CodeElement; }
            /// <summary>Places the error at the code element.</summary>
            internal CodeElement LexElement { get { return _Exception.CodeElement; } set { _Exception.CodeElement = value; } }
            /// <summary>Places the error at the code element.</summary>
            internal CodeElement RelatedCodeElement { get { return _Exception.CodeElement; } set { _Exception.CodeElement = value; } }
            /// <summary>Places the error at the code element.</summary>
            internal CodeElement FunctionInError { get { return _Exception.CodeElement; } set { _Exception.CodeElement = value; } }
            /// <summary>Places the error at the code element of the function.</summary>
            internal void SetErrorSource(SimpleFunction _Function) { _Exception.CodeElement = _Function.CodeElement; }
            /// <summary>Places the error at the code element of the function.</summary>
            internal void SetValues(SimpleFunction _Function) { _Exception.CodeElement = _Function.CodeElement; }
            /// <summary>Places the error at the code element.</summary>
            internal void AddOriginator(CodeElement _CodeElement) { _Exception.CodeElement = _CodeElement; }
            /// <summary>Adds the name of the data source (function) to the message values (<see cref="InterpreterException.MessageArguments"/>).</summary>
            internal void AttachDataSource(string _Name) { _Exception.MessageArguments.Add(_Name); }
        }

        extension(SimpleFunction _Function)
        {
            /// <summary>Takes the code element of the calling function (errors of this function are placed there).</summary>
            internal void SetErrorSource(SimpleFunction _Caller) { _Function.CodeElement = _Caller.CodeElement; }
            /// <summary>Code element of the function (<see cref="SimpleFunction.CodeElement"/>).</summary>
            internal CodeElement LexElement { get { return _Function.CodeElement; } }
            /// <summary>Code elements of the function (its own).</summary>
            internal CodeElement Originators { get { return _Function.CodeElement; } }
            /// <summary>Name of the function shown to the user (its type name).</summary>
            internal string GetUserFriendlyName() { return _Function.GetType().Name; }
            /// <summary>Sets the code element of the function.</summary>
            internal void SetCodeElementData(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
            /// <summary>Sets the code element of the function.</summary>
            internal void ConfigureParameters(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
            /// <summary>Sets the code element of the function.</summary>
            internal void SetFunctionBaseValues(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
        }

        extension(CodeElement _CodeElement)
        {
            /// <summary>The first (leading) code element of the function: the element itself.</summary>
            internal CodeElement GetFirst() { return _CodeElement; }
        }

        extension(List<InterpreterResult> _Results)
        {
            /// <summary>Puts the result first in the list.</summary>
            internal void AddFirst(InterpreterResult _Result) { _Results.Insert(0, _Result); }
        }

        extension(EnumISOPlane)
        {
            /// <summary><see cref="EnumISOPlane.XY"/> under the name the functions use.</summary>
            internal static EnumISOPlane XYPlane { get { return EnumISOPlane.XY; } }
            /// <summary><see cref="EnumISOPlane.XC"/> under the name the functions use.</summary>
            internal static EnumISOPlane PlaneXC { get { return EnumISOPlane.XC; } }
            /// <summary><see cref="EnumISOPlane.CY"/> under the name the functions use.</summary>
            internal static EnumISOPlane PlaneCY { get { return EnumISOPlane.CY; } }
            /// <summary><see cref="EnumISOPlane.ZC"/> under the name the functions use.</summary>
            internal static EnumISOPlane PlaneZC { get { return EnumISOPlane.ZC; } }
            /// <summary>Plane of the polar coordinates (linear axis and C): <see cref="EnumISOPlane.XC"/>.</summary>
            internal static EnumISOPlane PZ { get { return EnumISOPlane.XC; } }
        }

        extension(EnumCircularDirectionG96)
        {
            /// <summary>M03: <see cref="EnumCircularDirectionG96.Clockwise"/>.</summary>
            internal static EnumCircularDirectionG96 M03 { get { return EnumCircularDirectionG96.Clockwise; } }
            /// <summary>M04: <see cref="EnumCircularDirectionG96.CounterClockwise"/>.</summary>
            internal static EnumCircularDirectionG96 M04 { get { return EnumCircularDirectionG96.CounterClockwise; } }
        }

        extension(EnumUnit)
        {
            /// <summary>Metric: <see cref="EnumUnit.MM"/>.</summary>
            internal static EnumUnit Metric { get { return EnumUnit.MM; } }
        }

        extension(EnumSpindleType)
        {
            /// <summary>Turning spindle: the material spindle (<see cref="EnumSpindleType.Material"/>).</summary>
            internal static EnumSpindleType Turning { get { return EnumSpindleType.Material; } }
            /// <summary>Milling spindle: the tool spindle (<see cref="EnumSpindleType.Tool"/>).</summary>
            internal static EnumSpindleType Milling { get { return EnumSpindleType.Tool; } }
        }

        extension(EnumAxisType)
        {
        }

        extension(EnumAxisDirection)
        {
            /// <summary>No direction (<see cref="EnumAxisDirection.NoDirection"/>).</summary>
            internal static EnumAxisDirection AxisDirectionNull { get { return EnumAxisDirection.NoDirection; } }
            /// <summary><see cref="EnumAxisDirection.X"/> under the name the functions use.</summary>
            internal static EnumAxisDirection AxisDirectionX { get { return EnumAxisDirection.X; } }
            /// <summary>X axis of the C-axis (polar) mode: <see cref="EnumAxisDirection.X"/>.</summary>
            internal static EnumAxisDirection XC { get { return EnumAxisDirection.X; } }
        }

        extension(EnumSpindleMode)
        {
            /// <summary>Constant surface speed: a speed mode (<see cref="EnumSpindleMode.Speed"/>).</summary>
            internal static EnumSpindleMode CSS { get { return EnumSpindleMode.Speed; } }
        }

        extension(EnumSpindleState)
        {
            /// <summary>Spindle off: <see cref="EnumSpindleState.None"/>.</summary>
            internal static EnumSpindleState Off { get { return EnumSpindleState.None; } }
            /// <summary>Spindle stopped: <see cref="EnumSpindleState.None"/>.</summary>
            internal static EnumSpindleState Stop { get { return EnumSpindleState.None; } }
            /// <summary>Spindle turning: <see cref="EnumSpindleState.Speed"/>.</summary>
            internal static EnumSpindleState On { get { return EnumSpindleState.Speed; } }
            /// <summary>Spindle working as an axis: <see cref="EnumSpindleState.RotaryAxis"/>.</summary>
            internal static EnumSpindleState AxisMode { get { return EnumSpindleState.RotaryAxis; } }
            /// <summary>Spindle working as the main (rotary) axis of the mode: <see cref="EnumSpindleState.RotaryAxis"/>.</summary>
            internal static EnumSpindleState Main { get { return EnumSpindleState.RotaryAxis; } }
            /// <summary>Spindle stopped and oriented: not turning (<see cref="EnumSpindleState.None"/>).</summary>
            internal static EnumSpindleState StoppedOriented { get { return EnumSpindleState.None; } }
            /// <summary>Spindle oriented but not connected: a state the spindle model does not have (no spindle takes it).</summary>
            internal static EnumSpindleState NotConnectedOriented { get { return (EnumSpindleState)(-1); } }
        }

    }

    /// <summary>Names of the rotary axis states used by the mode functions.</summary>
    internal static class ModeRotaryAxisStateNames
    {
        extension(EnumRotaryAxisState)
        {
            /// <summary>No rotary axis mode: <see cref="Interpreter.Data.EnumRotaryAxisState.None"/>.</summary>
            internal static EnumRotaryAxisState RotaryAxisOff { get { return Interpreter.Data.EnumRotaryAxisState.None; } }
            /// <summary>Spindle working as a rotary axis: <see cref="Interpreter.Data.EnumRotaryAxisState.RotaryAxis"/>.</summary>
            internal static EnumRotaryAxisState On { get { return Interpreter.Data.EnumRotaryAxisState.RotaryAxis; } }
            /// <summary>Spindle working as an axis driven in speed: <see cref="Interpreter.Data.EnumRotaryAxisState.RotaryAxis"/>.</summary>
            internal static EnumRotaryAxisState ModuleToVelocityAxis { get { return Interpreter.Data.EnumRotaryAxisState.RotaryAxis; } }
            /// <summary>Spindle working as a positioning axis: <see cref="Interpreter.Data.EnumRotaryAxisState.RotaryAxis"/>.</summary>
            internal static EnumRotaryAxisState ModuleToPositionAxis { get { return Interpreter.Data.EnumRotaryAxisState.RotaryAxis; } }
            /// <summary>Spindle synchronized as a positioning axis: <see cref="Interpreter.Data.EnumRotaryAxisState.RotaryAxis"/>.</summary>
            internal static EnumRotaryAxisState SyncroToPositionAxis { get { return Interpreter.Data.EnumRotaryAxisState.RotaryAxis; } }
        }

        extension(Languages)
        {
            /// <summary>The language files (texts of the functions and of the interpreter).</summary>
            internal static LanguageDataAccess DataAccess { get { return LanguageDataAccess.Instance; } }
        }

        extension(SetSpindleRotationSpeed)
        {
            /// <summary>New clockwise spindle rotation function (<see cref="SetSpindleRotationSpeedClockWise"/>).</summary>
            internal static SetSpindleRotationSpeed GetSpindleSpeedRight() { return new SetSpindleRotationSpeedClockWise(); }
            /// <summary>New counter-clockwise spindle rotation function (<see cref="SetSpindleRotationSpeedCounterClockWise"/>).</summary>
            internal static SetSpindleRotationSpeed GetSpindleSpeedLeft() { return new SetSpindleRotationSpeedCounterClockWise(); }
        }

        extension(StopSpindle)
        {
            /// <summary>New spindle stop function.</summary>
            internal static StopSpindle GetStopSpindle() { return new StopSpindle(); }
        }

        extension(StopSpindle _Function)
        {
            /// <summary>Sets a parameter of the stop by name: "Spindle" sets the spindle (<see cref="SpindleSpeedFunctionBase.Spindle"/>).</summary>
            internal void AddParameter(string _Name, string _Value)
            {
                if (_Name == "Spindle") _Function.Spindle = _Value;
            }
        }

        extension(SetSpindleRotationSpeed _Function)
        {
            /// <summary>Sets a parameter of the rotation by name: "Spindle" sets the spindle (<see cref="SpindleSpeedFunctionBase.Spindle"/>), any other name the speed (<see cref="SetSpindleRotationSpeed.Speed"/>).</summary>
            internal void AddParameter(string _Name, string _Value)
            {
                if (_Name == "Spindle")
                    _Function.Spindle = _Value;
                else
                    _Function.Speed = new FunctionParameter<double>(_Name, double.Parse(_Value, System.Globalization.CultureInfo.CurrentCulture), null);
            }

            /// <summary>Speed parameter of the spindle rotation (<see cref="SetSpindleRotationSpeed.Speed"/>).</summary>
            internal FunctionParameter<double> RotationSpeed { get { return _Function.Speed; } set { _Function.Speed = value; } }
        }
    }

    /// <summary>Machine actions (spindle function, pause) under the setter names the polar coordinate functions use.</summary>
    internal static class ModeActionNames
    {
        extension(MachineAction _Action)
        {
            /// <summary>Sets <see cref="MachineAction.Duration"/>.</summary>
            internal void SetDuration(double _Duration) { _Action.Duration = _Duration; }
            /// <summary>Sets the function of the action (<see cref="MachineAction.Function"/>).</summary>
            internal void SetMaster(IFunction _Function) { _Action.Function = _Function; }
            /// <summary>Sets the function of the action (<see cref="MachineAction.Function"/>).</summary>
            internal void SetParent(IFunction _Function) { _Action.Function = _Function; }
            /// <summary>Sets the position (index) of the action (<see cref="MachineAction.Position"/>).</summary>
            internal void SetActionIndex(int _Index) { _Action.Position = _Index; }
            /// <summary>Number of the block the action belongs to.</summary>
            internal void SetBlockNumber(int _Block) { AttachedValues.Set(_Action, "BlockNumber", _Block); }
            /// <summary>Name value (number) of the action.</summary>
            internal void SetNameValue(int _Value) { AttachedValues.Set(_Action, "NameValue", _Value); }
        }

        extension(SpindleFunction _Action)
        {
            /// <summary>Sets <see cref="SpindleFunction.Spindle"/>.</summary>
            internal void SetSpindle(Spindle _Spindle) { _Action.Spindle = _Spindle; }
            /// <summary>Whether the spindle speed word is a G value.</summary>
            internal void SetSIsAGValue(int _Value) { AttachedValues.Set(_Action, "SIsAGValue", _Value); }
            /// <summary>G value of the spindle speed word.</summary>
            internal void SetAGValue(int _Value) { AttachedValues.Set(_Action, "AGValue", _Value); }
        }

        extension(StopSpindle _Function)
        {
            /// <summary>Sets the spindle to stop (<see cref="SpindleSpeedFunctionBase.Spindle"/>).</summary>
            internal void SetSO(string _Spindle) { _Function.Spindle = _Spindle; }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>Sets the position of the axis (<see cref="AxisRegister.SetAbsoluteCoordinate"/>).</summary>
            internal void SetPositionReference(double _Position, InterpretationDataChannel _Channel) { _Register.SetAbsoluteCoordinate(_Position, _Channel); }
            /// <summary>Sets the position of the axis to the program coordinate of the value (<see cref="AxisRegister.SetAbsoluteCoordinate"/>).</summary>
            internal void SetPositionReference(IAxisCoordinateValue _Value, InterpretationDataChannel _Channel) { _Register.SetAbsoluteCoordinate(_Value.ProgramCoordinate, _Channel); }
            /// <summary>Sets the position of the axis (<see cref="AxisRegister.SetAbsoluteCoordinate"/>).</summary>
            internal void SetPosition(double _Position, InterpretationDataChannel _Channel) { _Register.SetAbsoluteCoordinate(_Position, _Channel); }
            /// <summary>The register itself, under the name the functions use.</summary>
            internal AxisRegister Register { get { return _Register; } }
            /// <summary>Angular phase shifting of the axis (<see cref="AxisRegister.AngularPhaseShifting"/>).</summary>
            internal double RotationOffset { get { return _Register.AngularPhaseShifting; } set { _Register.AngularPhaseShifting = value; } }
        }

        extension(IAxisCoordinateValue _Value)
        {
            /// <summary>Program coordinate of the value (<see cref="IAxisCoordinateValue.ProgramCoordinate"/>).</summary>
            internal double Value { get { return _Value.ProgramCoordinate; } }
        }
    }

    /// <summary>Polar coordinate state of a channel: start angle, state and the two axes.</summary>
    public class PolarCoordinateData
    {
        public double StartAngle { get; set; }
        public EnumRotaryAxisState State { get; set; }
        public Axis RotationAxis { get; set; }
        public Axis LinearAxis { get; set; }
    }

    /// <summary>The interpretation state of the channel where a check is made.</summary>
    public class ChannelCheckLocation
    {
        public ChannelCheckLocation(InterpretationDataGeneral _InterpretationData)
        {
            this.State = _InterpretationData.GenerateSnapshotState();
        }

        public InterpretationDataGeneral State { get; private set; }
    }

    /// <summary>
    /// Decoding of the spindle command of the constant surface speed cancel command. The decoding values are not part of
    /// the source: reading them throws NotSupportedException.
    /// </summary>
    internal static class ConstantSurfaceSpeedCodeElement
    {
        private static int Missing(string _Name)
        {
            throw new NotSupportedException("Constant " + _Name + " is not available.");
        }

        internal static int StatusPoint { get { return Missing(nameof(StatusPoint)); } }
        internal static int SelectedElement { get { return Missing(nameof(SelectedElement)); } }
        internal static int SpindleRotationRightPoint { get { return Missing(nameof(SpindleRotationRightPoint)); } }
        internal static int SpindleRotationLeftPoint { get { return Missing(nameof(SpindleRotationLeftPoint)); } }
        internal static int SpindleRotationPoint { get { return Missing(nameof(SpindleRotationPoint)); } }
        internal static int PointBase { get { return Missing(nameof(PointBase)); } }

        /// <summary>What the decoded spindle command asks for.</summary>
        internal enum SpindleCommandOptions
        {
            SpindleRotationRight,
            SpindleRotationLeft,
            StopSpindle
        }
    }

    /// <summary>New interpreter results.</summary>
    public static class ResultFactory
    {
        public static InterpreterResult NewResult()
        {
            return new InterpreterResult();
        }
    }

    /// <summary>New lists of interpreter results.</summary>
    public static class CollectionPoolInterpreterResult
    {
        public static List<InterpreterResult> New()
        {
            return new List<InterpreterResult>();
        }
    }

    /// <summary>A function parameter created with its value and unit.</summary>
    public class ValueFunctionParameter<T> : FunctionParameter<T>
    {
        public ValueFunctionParameter(string _ParameterName, T _Value, EnumUnitType _Unit)
            : base(_ParameterName, _Value, null)
        {
            this.Unit = _Unit;
        }

        public EnumUnitType Unit { get; private set; }
    }

    /// <summary>Stand-in for the language files of the functions and of the interpreter, which are not part of the source: every read throws NotSupportedException.</summary>
    public class LanguageDataAccess
    {
        public static readonly LanguageDataAccess Instance = new LanguageDataAccess();

        public LanguageFile FunctionsLanguageFile { get; } = new LanguageFile("Functions");
        public LanguageFile InterpreterLanguageFile { get; } = new LanguageFile("Interpreter");
    }

    /// <summary>Stand-in for one language file, which is not part of the source: every read throws NotSupportedException.</summary>
    public class LanguageFile
    {
        private readonly string m_Name;

        public LanguageFile(string _Name)
        {
            m_Name = _Name;
        }

        public string this[int _Id]
        {
            get { throw new NotSupportedException("Text " + _Id + " of the " + m_Name + " language file is not available."); }
        }
    }

    /// <summary>Stand-in for the mode functions' constants, which are not part of the source: every read throws NotSupportedException.</summary>
    internal static class Constants
    {
        internal static double DefaultPartRadius { get { throw new NotSupportedException("Constant DefaultPartRadius is not available."); } }
        internal static double DefaultLinearIncrement { get { throw new NotSupportedException("Constant DefaultLinearIncrement is not available."); } }
        internal static double MinPartRadius { get { throw new NotSupportedException("Constant MinPartRadius is not available."); } }
        internal static double MaxPartRadius { get { throw new NotSupportedException("Constant MaxPartRadius is not available."); } }
        internal static int CylindricalPauseActionNumber { get { throw new NotSupportedException("Constant CylindricalPauseActionNumber is not available."); } }
        internal static int CylindricalSpindleActionNumber { get { throw new NotSupportedException("Constant CylindricalSpindleActionNumber is not available."); } }
        internal static string SpindleControl { get { throw new NotSupportedException("Constant SpindleControl is not available."); } }
        internal static int NumberSpindlesActions { get { throw new NotSupportedException("Constant NumberSpindlesActions is not available."); } }
        internal static int MasterSpindleNumber { get { throw new NotSupportedException("Constant MasterSpindleNumber is not available."); } }
        internal static int MinimumSpindleSpeedCSS { get { throw new NotSupportedException("Constant MinimumSpindleSpeedCSS is not available."); } }
    }

    /// <summary>Stand-in for the edit resource strings of the constant surface speed functions, which are not part of the source: every read throws NotSupportedException.</summary>
    internal static class Resource
    {
        internal static class EditResources
        {
            private static string Missing(string _Name)
            {
                throw new NotSupportedException("Resource " + _Name + " is not available.");
            }

            internal static string SpindleCoupledFunctionNumberDefault { get { return Missing(nameof(SpindleCoupledFunctionNumberDefault)); } }
            internal static string CssMoreSpindelSameLenExceptions { get { return Missing(nameof(CssMoreSpindelSameLenExceptions)); } }
            internal static string CssSpindleNumberMismatchException { get { return Missing(nameof(CssSpindleNumberMismatchException)); } }
            internal static string SpindleKeyFormat { get { return Missing(nameof(SpindleKeyFormat)); } }
        }
    }

    /// <summary>Stand-in for the error strings of the spindle axis mode, which are not part of the source: every read throws NotSupportedException.</summary>
    internal static class SR
    {
        internal static string GetString(string _Key)
        {
            throw new NotSupportedException("Text " + _Key + " is not available.");
        }

        internal static class Errors
        {
            internal const string Error47 = nameof(Error47);
            internal const string Error72 = nameof(Error72);
            internal const string Error80 = nameof(Error80);
            internal const string Error88 = nameof(Error88);
        }
    }

    /// <summary>
    /// Plane codes of the G17/G19 variants. Two distinct members of the enum are distinct values, so the plane flags the
    /// plane functions derive from comparing them stay off.
    /// </summary>
    public enum TCEnum
    {
        AnalyzerGCodeISO_XC,
        AnalyzerGCodeISO_XC_1,
        AnalyzerGCodeISO_CY,
        AnalyzerGCodeISO_CY_1,
        AnalyzerGCodeISO_ZC,
        AnalyzerGCodeISO_ZC_1
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    /// <summary>Whether a spindle works as a rotary axis.</summary>
    public enum EnumSpindleRotaryAxisMode
    {
        RotaryAxisOff,
        RotaryAxisOn
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    /// <summary>How strictly the action blocks of a result are executed.</summary>
    public enum EnumActionBlockExecutionMode
    {
        NORMAL,
        STRICT,
        SAFETY
    }
}
