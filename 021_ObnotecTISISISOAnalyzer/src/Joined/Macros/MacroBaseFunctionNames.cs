using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>
    /// Names under which the parts of the macro base drive the functions they build; each is joined to
    /// the declared member, or throws NotSupportedException where neither name nor use tells what it
    /// would be.
    /// </summary>
    internal static class MacroBaseFunctionNames
    {
        extension(SimpleFunction _Function)
        {
            /// <summary>Interprets the function in the state of the macro's program (MacroFunctionBase.ApplyCircularMove.cs).</summary>
            internal IEnumerable<InterpreterResult> EvaluateFunction(MacroSourceCode _Source)
            {
                return _Function.Interprete(_Source.Macro.InterpretationDataGeneral);
            }

            /// <summary>Interprets the function in the given state.</summary>
            internal IEnumerable<InterpreterResult> FullCalculate(Interpreter.Data.InterpretationDataGeneral _State)
            {
                return _Function.Interprete(_State);
            }

            /// <summary>Binds the function to the macro's block and code element.</summary>
            internal void SetContextual(MacroFunctionBase _Macro)
            {
                _Function.Block = _Macro.Block;
                _Function.CodeElement = _Macro.CodeElement;
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunctionBase _Move)
        {
            /// <summary>Axis words of the move (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunctionBase.AxisValues"/>).</summary>
            internal IDictionary<string, Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>> Positions
            {
                get { return _Move.AxisValues; }
            }

            /// <summary>Axis words of the move, written through SetAttributeValue.</summary>
            internal MoveAttributes Attributes
            {
                get { return new MoveAttributes(_Move); }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CircularMoveFunction _Move)
        {
            /// <summary><see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CircularMoveFunction.RapidMove"/> under the name the macros use.</summary>
            internal bool Rapid
            {
                get { return _Move.RapidMove; }
                set { _Move.RapidMove = value; }
            }

            /// <summary>Feed of the arc.</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> F
            {
                get { return _Move.Feed; }
                set { _Move.Feed = value; }
            }

            /// <summary>Radius of the arc.</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> R
            {
                get { return _Move.Radius; }
                set { _Move.Radius = value; }
            }

            /// <summary>X of the arc centre (I).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> AuxI
            {
                get { return _Move.XCenterCircleCoordinate; }
                set { _Move.XCenterCircleCoordinate = value; }
            }

            /// <summary>Y of the arc centre (J).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> AuxJ
            {
                get { return _Move.YCenterCircleCoordinate; }
                set { _Move.YCenterCircleCoordinate = value; }
            }

            /// <summary>Z of the arc centre (K).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> AuxK
            {
                get { return _Move.ZCenterCircleCoordinate; }
                set { _Move.ZCenterCircleCoordinate = value; }
            }

            /// <summary>X of the arc centre (I).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> I
            {
                get { return _Move.XCenterCircleCoordinate; }
                set { _Move.XCenterCircleCoordinate = value; }
            }

            /// <summary>Y of the arc centre (J).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> J
            {
                get { return _Move.YCenterCircleCoordinate; }
                set { _Move.YCenterCircleCoordinate = value; }
            }

            /// <summary>Z of the arc centre (K).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> K
            {
                get { return _Move.ZCenterCircleCoordinate; }
                set { _Move.ZCenterCircleCoordinate = value; }
            }
        }

        extension(SimpleFunction _Function)
        {
            /// <summary>Interprets the function in the given state.</summary>
            internal IEnumerable<InterpreterResult> Execute(Interpreter.Data.InterpretationDataGeneral _State)
            {
                return _Function.Interprete(_State);
            }

            /// <summary>Interprets the function in the state of the macro it belongs to (MacroFunctionBase.ReturnToHomeAndStopThreading.cs).</summary>
            internal IEnumerable<InterpreterResult> Execute(MacroGCodeView _GCode)
            {
                return _Function.Interprete(_GCode.Macro.InterpretationDataGeneral);
            }

            /// <summary>Binds the function to the macro's block and code element.</summary>
            internal void SetContextual(MacroContext _Context)
            {
                _Function.Block = _Context.Macro.Block;
                _Function.CodeElement = _Context.Macro.CodeElement;
            }

            /// <summary>Binds the function to the block and code element of the macro whose configuration it runs with.</summary>
            internal void SetConfigurationSource(MacroConfiguration _Configuration)
            {
                _Function.Block = _Configuration.Macro.Block;
                _Function.CodeElement = _Configuration.Macro.CodeElement;
            }

            /// <summary>The functions read the unit from the interpretation state they run in, which is the macro's; nothing is stored.</summary>
            internal void SetWorkingUnit(Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
            {
            }

            /// <summary>Records a warning on the function (<see cref="SimpleFunction.Messages"/>).</summary>
            internal void AddExceptionAsWarn(string _Message)
            {
                _Function.Messages.Add(new Interpreter.Exceptions.InterpreterException(_Message));
            }

            /// <summary>Sets a variable of the function; how is not part of the source.</summary>
            internal void SetVariableValue<T>(Variable<T> _Variable, T _Value)
            {
                throw new System.NotSupportedException("The target of SetVariableValue is not determined.");
            }

            /// <summary>Interprets the function in the state of the macro that runs it (<see cref="SimpleFunction.DataContext"/>).</summary>
            internal IEnumerable<InterpreterResult> RegenerationSyntax(OrderMode _Mode)
            {
                return _Function.Interprete(_Function.DataContext.Macro.InterpretationDataGeneral);
            }

            /// <summary>Type of the rigid tapping; not part of the source.</summary>
            internal void SetRsType(int _Type)
            {
                throw new System.NotSupportedException("The target of SetRsType is not determined.");
            }

            /// <summary>Resets the function on the macro's G code; how is not part of the source.</summary>
            internal void ToZero(MacroGCodeView _GCode)
            {
                throw new System.NotSupportedException("The target of ToZero is not determined.");
            }

            /// <summary>Sets a coordinate of the function by its address; how is not part of the source.</summary>
            internal void AddCoordinate(char _Address, NumberExpression _Value)
            {
                throw new System.NotSupportedException("The target of AddCoordinate is not determined.");
            }

            /// <summary>Sets a coordinate of the function by its address; how is not part of the source.</summary>
            internal void AddCoordinate(string _Address, string _Value)
            {
                throw new System.NotSupportedException("The target of AddCoordinate is not determined.");
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunction _Move)
        {
            /// <summary>Runs a "Set" action of the move: SetF sets the feed, SetX, SetY ... the word of that axis.</summary>
            internal void ActionCallWithParameters(string _Action, params object[] _Parameters)
            {
                string address = _Action.StartsWith("Set") ? _Action.Substring(3) : _Action;
                double value = System.Convert.ToDouble(((dynamic)_Parameters[0]).Value);
                var word = new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(address, value);
                if (address == "F")
                {
                    _Move.Feed = word;
                }
                else
                {
                    _Move.AxisValues[address] = word;
                }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeed _Function)
        {
            /// <summary>Number of the spindle (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeed.MSpindleNumber"/>).</summary>
            internal int P
            {
                get { return _Function.MSpindleNumber; }
                set { _Function.MSpindleNumber = value; }
            }

            /// <summary>Commanded speed (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeed.Speed"/>).</summary>
            internal double? S
            {
                get { return _Function.Speed != null && _Function.Speed.HasVariable ? _Function.Speed.Value : null; }
                set { if (value.HasValue) { _Function.Speed = new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(_Function.Speed != null ? _Function.Speed.ParameterName : null, value.Value); } }
            }

        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SetXYPlaneFunction _Function)
        {
            /// <summary><see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SetXYPlaneFunction.ActivePlanXC"/> under the name the macros use.</summary>
            internal bool XCPlane
            {
                get { return _Function.ActivePlanXC; }
                set { _Function.ActivePlanXC = value; }
            }

            /// <summary><see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SetXYPlaneFunction.ActivePlanCY"/> under the name the macros use.</summary>
            internal bool CYPlane
            {
                get { return _Function.ActivePlanCY; }
                set { _Function.ActivePlanCY = value; }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Pause.PauseFunctionIsoC _Function)
        {
            /// <summary>Dwell time in seconds (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Pause.PauseFunctionIsoC.Duration"/>).</summary>
            internal double X
            {
                get { return _Function.Duration.Value; }
                set { _Function.Duration = new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(_Function.Duration != null ? _Function.Duration.ParameterName : null, value); }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Mode.ConstantSurfaceSpeedFunctionON _Function)
        {
            /// <summary>Direction of the spindle (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Mode.ConstantSurfaceSpeedFunctionON.CircularDirection"/>).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.EnumCircularDirectionG96 M
            {
                get { return _Function.CircularDirection; }
                set { _Function.CircularDirection = value; }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.SLOFunction.SLOFunction _Function)
        {
            internal void Set_Activation(bool _Value) { _Function.Activation = _Value; }

            internal void Set_Frequency(double _Value) { _Function.FrequencyOscillation = _Value; }

            internal void Set_Amplitude(double _Value) { _Function.AmplitudeOscillation = _Value; }

            internal void Set_OscillationAxis(int _Value) { _Function.OscillationAxis = _Value; }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Shifting.AddingShiftingG52 _Function)
        {
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> X { get { return _Function.XShifting; } set { _Function.XShifting = value; } }
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> Y { get { return _Function.YShifting; } set { _Function.YShifting = value; } }
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> Z { get { return _Function.ZShifting; } set { _Function.ZShifting = value; } }
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> C { get { return _Function.CShifting; } set { _Function.CShifting = value; } }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Shifting.AddingShiftingG52_1 _Function)
        {
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> X { get { return _Function.XShifting; } set { _Function.XShifting = value; } }
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> Y { get { return _Function.YShifting; } set { _Function.YShifting = value; } }
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> Z { get { return _Function.ZShifting; } set { _Function.ZShifting = value; } }
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> C { get { return _Function.CShifting; } set { _Function.CShifting = value; } }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Shifting.CancelOriginShifting _Function)
        {
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> X { get { return _Function.XMove; } set { _Function.XMove = value; } }
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> Y { get { return _Function.YMove; } set { _Function.YMove = value; } }
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> Z { get { return _Function.ZMove; } set { _Function.ZMove = value; } }
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> A { get { return _Function.AMove; } set { _Function.AMove = value; } }
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> B { get { return _Function.BMove; } set { _Function.BMove = value; } }
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> C { get { return _Function.CMove; } set { _Function.CMove = value; } }
        }

        extension(SimpleFunction _Function)
        {
            /// <summary>Interprets the function in the state of the macro it belongs to (MacroFunctionBase.OriginShiftingG52ToG54.cs).</summary>
            internal IEnumerable<InterpreterResult> GetActualFunction(MacroGCodeView _GCode)
            {
                return _Function.Interprete(_GCode.Macro.InterpretationDataGeneral);
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.PostProcessorData _Data)
        {
            /// <summary>Block of the function the entry belongs to (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.PostProcessorData.FunctionBlock"/>).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block ISOProgramStep
            {
                get { return _Data.FunctionBlock; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.GeometryValues _Geometry)
        {
            /// <summary>Geometry of the tool on the axis (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.GeometryValues.ToolGeometry"/>).</summary>
            internal double Value
            {
                get { return _Geometry.ToolGeometry; }
            }

            /// <summary>Position geometry on the axis (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.GeometryValues.PositionGeometry"/>).</summary>
            internal double TotalValue
            {
                get { return _Geometry.PositionGeometry; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation _Tool)
        {
            /// <summary>Geometry values of the tool (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation.GeometryValues"/>).</summary>
            internal IDictionary<string, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.GeometryValues> Geometry
            {
                get { return _Tool.GeometryValues; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.EnumCircularDirectionG96)
        {
            /// <summary>M3, clockwise (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.EnumCircularDirectionG96.Clockwise"/>).</summary>
            public static Obnotec.ISIS.ISOAnalyzer.Data.EnumCircularDirectionG96 M3 { get { return Obnotec.ISIS.ISOAnalyzer.Data.EnumCircularDirectionG96.Clockwise; } }

            /// <summary>M4, counter-clockwise (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.EnumCircularDirectionG96.CounterClockwise"/>).</summary>
            public static Obnotec.ISIS.ISOAnalyzer.Data.EnumCircularDirectionG96 M4 { get { return Obnotec.ISIS.ISOAnalyzer.Data.EnumCircularDirectionG96.CounterClockwise; } }
        }

        extension(ClampAxis _Axis)
        {
            /// <summary>Letter of the clamping axis.</summary>
            internal char GetName()
            {
                return _Axis.ToString()[0];
            }
        }

        extension(Interpreter.Data.InterpretationDataChannel _Channel)
        {
            internal bool Enabled
            {
                get { throw new System.NotSupportedException("The target of InterpretationDataChannel.Enabled is not determined."); }
            }

            internal IEnumerable<MacroBlock> Blocks
            {
                get { throw new System.NotSupportedException("The target of InterpretationDataChannel.Blocks is not determined."); }
            }

            /// <summary>Spindle number of the channel (<see cref="Interpreter.Data.InterpretationDataChannel.SpindleNumber"/>).</summary>
            internal int SpindleNumberISOMachine
            {
                get { return _Channel.SpindleNumber; }
            }
        }

        extension(Dictionary<int, Interpreter.Data.InterpretationDataChannel> _Channels)
        {
            /// <summary>The channel of the given number.</summary>
            internal Interpreter.Data.InterpretationDataChannel GetChannel(int _Channel)
            {
                return _Channels[_Channel];
            }
        }

        extension(Interpreter.Data.InterpretationDataGeneral _Data)
        {
            /// <summary>Register of the axis of the given direction in the channel (<see cref="Interpreter.Data.InterpretationDataGeneral.GetAxisRegister(int, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection)"/>).</summary>
            internal Interpreter.Data.AxisRegister GetAxisPerDirection(int _Channel, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection _Direction)
            {
                return _Data.GetAxisRegister(_Channel, _Direction);
            }

            /// <summary>Settings of the analysis (<see cref="Interpreter.Data.InterpretationDataGeneral.Config"/>).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig ISOMachine
            {
                get { return _Data.Config; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig _Config)
        {
            /// <summary>Unit the ISO machine takes its input in: millimetres or inches (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig.Unit"/>).</summary>
            internal EnumPaliendraUnitInputs PaliendraUnitEntry
            {
                get { return _Config.Unit == Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.MM ? EnumPaliendraUnitInputs.mmGM_SS : EnumPaliendraUnitInputs.inch; }
            }
        }

        extension(Interpreter.Data.AxisRegister _Register)
        {
            internal int ZeroSet
            {
                get { throw new System.NotSupportedException("The target of AxisRegister.ZeroSet is not determined."); }
            }

            internal void NullParameters()
            {
                throw new System.NotSupportedException("The target of AxisRegister.NullParameters is not determined.");
            }
        }

        extension(Interpreter.Exceptions.InterpreterException _Exception)
        {
            /// <summary>Ties the exception to the code element it occurs at (<see cref="Interpreter.Exceptions.InterpreterException.SetSource"/>).</summary>
            internal void OccurrencePlace(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _Element)
            {
                _Exception.SetSource(_Element);
            }
        }

        extension(SimpleFunction _Function)
        {
            /// <summary><see cref="SimpleFunction.Initialize"/> under the name the macros use.</summary>
            internal void Initialyze(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _Element)
            {
                _Function.Initialize(_Element);
            }
        }

        extension(double _Value)
        {
            /// <summary>Sign of the value (<see cref="System.Math.Sign(double)"/>).</summary>
            internal int Sign()
            {
                return System.Math.Sign(_Value);
            }

            /// <summary>Square root of the value (<see cref="System.Math.Sqrt"/>).</summary>
            internal double Sqrt()
            {
                return System.Math.Sqrt(_Value);
            }

            /// <summary>Absolute value (<see cref="System.Math.Abs(double)"/>).</summary>
            internal double Abs()
            {
                return System.Math.Abs(_Value);
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel _Channel)
        {
            /// <summary>Axes of the machine channel (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel.Axes"/>).</summary>
            internal IDictionary<string, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis> AvailableAxis
            {
                get { return _Channel.Axes; }
            }

            internal void AddUsedAxis(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis _Axis)
            {
                throw new System.NotSupportedException("The target of Channel.AddUsedAxis is not determined.");
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition _Machine)
        {
            /// <summary>Tool table of the machine (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation> Tools
            {
                get { return _Machine.ToolInformations; }
            }

            /// <summary>Tool table of the machine (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation> MachineToolList
            {
                get { return _Machine.ToolInformations; }
            }

            /// <summary>Channels of the machine (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition.Channels"/>).</summary>
            internal IDictionary<int, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Channel> Channel
            {
                get { return _Machine.Channels; }
            }

            /// <summary>Tool systems of the machine (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition.ToolSystemInformations"/>).</summary>
            internal List<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolSystemInformation> MachineToolSystemInformations
            {
                get { return _Machine.ToolSystemInformations; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition _Machine)
        {
            /// <summary>Machining parameters of a work part (motor, spindle ratios); they are not part of the source.</summary>
            internal dynamic GetMachiningParameters(int _WorkPart)
            {
                throw new System.NotSupportedException("The machining parameters of the machine are not available.");
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolSystemInformation _ToolSystem)
        {
            /// <summary>Identifier of the tool system (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolSystemInformation.Identifier"/>).</summary>
            internal int Code
            {
                get { return _ToolSystem.Identifier; }
            }

            /// <summary>First tool position of the tool system, the offset of its tool numbers (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolSystemInformation.FirstPosition"/>).</summary>
            internal int NumberOfBlockTraditionalTools
            {
                get { return _ToolSystem.FirstPosition; }
            }

            /// <summary>Number of tool positions of the tool system (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolSystemInformation.NumberPosition"/>).</summary>
            internal int NumberOfToolPerBlock
            {
                get { return _ToolSystem.NumberPosition; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation _Tool)
        {
            /// <summary>Number (position) of the tool (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation.Position"/>).</summary>
            internal int T
            {
                get { return _Tool.Position; }
            }
        }

        extension(Interpreter.Data.InterpretationDataChannel _Channel)
        {
            /// <summary>Registers of the channel's axes (<see cref="Interpreter.Data.InterpretationDataChannel.AxisRegisters"/>).</summary>
            internal IDictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis, Interpreter.Data.AxisRegister> AxisRegister
            {
                get { return _Channel.AxisRegisters; }
            }
        }

        extension(Interpreter.Data.SpindleRegister _Spindle)
        {
            /// <summary>Speed of the spindle (<see cref="Interpreter.Data.SpindleRegister.Value"/>).</summary>
            internal double TargetSpindleSpeed
            {
                get { return _Spindle.Value; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis _Axis)
        {
            /// <summary>Direction of the axis (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis.Direction"/>).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection AxisType
            {
                get { return _Axis.Direction; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation _Tool)
        {
            /// <summary>Directions in which the tool inverts the axis position (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation.InverseAxesPosition"/>).</summary>
            internal List<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection> InvertedAxes
            {
                get { return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(_Tool.InverseAxesPosition, _Entry => _Entry.Value), _Entry => _Entry.Key)); }
            }

            /// <summary>Rotation ratio of the tool (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation.RotationRatio"/>).</summary>
            internal double RatioFactor
            {
                get { return _Tool.RotationRatio; }
            }

            internal int FixationPoint
            {
                get { throw new System.NotSupportedException("The target of ToolInformation.FixationPoint is not determined."); }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.IAxisCoordinateValue _Value)
        {
            /// <summary>Machine position (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.IAxisCoordinateValue.MachineCoordinate"/>).</summary>
            internal double MachinePosition
            {
                get { return _Value.MachineCoordinate; }
            }

            /// <summary>Programmed position (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.IAxisCoordinateValue.ProgramCoordinate"/>).</summary>
            internal double AbsolutePosition
            {
                get { return _Value.ProgramCoordinate; }
            }
        }

        extension(Interpreter.Data.AxisRegister _Register)
        {
            /// <summary><see cref="Interpreter.Data.AxisRegister.OriginShifting"/> under the name the macros use.</summary>
            internal double OriginShiftingValue
            {
                get { return _Register.OriginShifting; }
            }

            /// <summary><see cref="Interpreter.Data.AxisRegister.AddingOriginShifting"/> under the name the macros use.</summary>
            internal double AddingOriginShiftingValue
            {
                get { return _Register.AddingOriginShifting; }
            }
        }

        extension(Interpreter.Data.SpindleRegister _Spindle)
        {
            /// <summary>Speed of the spindle (<see cref="Interpreter.Data.SpindleRegister.Value"/>).</summary>
            internal double CurrentVelocity
            {
                get { return _Spindle.Value; }
            }

            /// <summary>State of the spindle (<see cref="Interpreter.Data.SpindleRegister.RotaryAxisState"/>).</summary>
            internal Interpreter.Data.EnumRotaryAxisState SpindleState
            {
                get { return _Spindle.RotaryAxisState; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle _Spindle)
        {
            /// <summary>Name of the spindle's rotary axis (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle.AssociateRotaryAxisName"/>).</summary>
            internal string AxisName
            {
                get { return _Spindle.AssociateRotaryAxisName; }
            }
        }

        extension(Interpreter.Data.EnumRotaryAxisState)
        {
            /// <summary>No state (<see cref="Interpreter.Data.EnumRotaryAxisState.None"/>).</summary>
            public static Interpreter.Data.EnumRotaryAxisState UNITIALIZED { get { return Interpreter.Data.EnumRotaryAxisState.None; } }

            /// <summary>Cooling state of a spindle; the axis states hold none.</summary>
            public static Interpreter.Data.EnumRotaryAxisState COOLING { get { throw new System.NotSupportedException("The spindle state COOLING is not determined."); } }
        }

        extension(Interpreter.Data.ActiveToolValue _Tool)
        {
            /// <summary>Cutter (tool number) of the active tool (<see cref="Interpreter.Data.ActiveToolValue.ActiveToolNumber"/>).</summary>
            internal int Cutter
            {
                get { return _Tool.ActiveToolNumber; }
            }
        }

        extension(int _Channel)
        {
            /// <summary>The interpreter of the channel, which runs the functions a macro builds.</summary>
            internal MacroFunctionRunner PLC_SR_Machine
            {
                get { return new MacroFunctionRunner(); }
            }
        }

        extension(double? _Value)
        {
            /// <summary>The value, or 0 when there is none.</summary>
            internal double NotNull()
            {
                return _Value.GetValueOrDefault();
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Devices.ThreeMCodeFunctionBase _Function)
        {
            /// <summary><see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Devices.ThreeMCodeFunctionBase.AnticipatedDelay"/> under the name the macros use.</summary>
            internal double Delay
            {
                get { return _Function.AnticipatedDelay; }
                set { _Function.AnticipatedDelay = value; }
            }
        }

        extension(SimpleFunction _Function)
        {
            /// <summary>Sets the nesting level of the macro that runs the function (<see cref="SimpleFunction.FunctionNestedLevel"/>).</summary>
            internal void NestedLevel(int _Level)
            {
                _Function.FunctionNestedLevel = _Level;
            }

            /// <summary>Adds a parameter given as text; how the text maps onto the function's parameters is not part of the source.</summary>
            internal void AddParameter(string _Name, string _Value)
            {
                throw new System.NotSupportedException("The target of AddParameter is not determined.");
            }

            /// <summary>Interprets the function on a channel; the state it would interpret in is not part of the call.</summary>
            internal IEnumerable<InterpreterResult> Execute(int _Channel)
            {
                throw new System.NotSupportedException("The target of Execute is not determined.");
            }
        }

    }

    /// <summary>
    /// Runs a function a macro built in the macro's interpretation state.
    /// </summary>
    internal sealed class MacroFunctionRunner
    {
        internal IEnumerable<InterpreterResult> ProcessFunction(MacroFunctionBase _Macro, SimpleFunction _Function)
        {
            return _Function.Interprete(_Macro.InterpretationDataGeneral);
        }
    }

    /// <summary>
    /// The axis words of a move as the macros write them (MacroFunctionBase.ArcCounterClockwise.cs).
    /// </summary>
    internal sealed class MoveAttributes
    {
        private readonly Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunctionBase m_Move;

        internal MoveAttributes(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunctionBase _Move)
        {
            this.m_Move = _Move;
        }

        /// <summary>Writes the word under its name (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunctionBase.AxisValues"/>).</summary>
        internal void SetAttributeValue(string _Name, Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> _Value)
        {
            this.m_Move.AxisValues[_Name] = _Value;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    internal static class CounterClockWisePtoFactory
    {
        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedCounterClockWisePTO)
        {
            /// <summary>New function of this type.</summary>
            public static Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedCounterClockWisePTO Create() { return new Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedCounterClockWisePTO(); }
        }
    }

    internal static class StopSpindleFactory
    {
        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.StopSpindle)
        {
            /// <summary>New function of this type.</summary>
            public static Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.StopSpindle Create() { return new Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.StopSpindle(); }
        }
    }

    internal static class PauseFunctionFactory
    {
        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Pause.PauseFunctionIsoC)
        {
            /// <summary>New function of this type.</summary>
            public static Obnotec.TISIS.ISOAnalyzer.Functions.Pause.PauseFunctionIsoC Create() { return new Obnotec.TISIS.ISOAnalyzer.Functions.Pause.PauseFunctionIsoC(); }
        }
    }

    internal static class ToolSetFunctionFactory
    {
        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction)
        {
            /// <summary>New function of this type.</summary>
            public static Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction Create() { return new Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction(); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>A block of a channel as the shifting check reads it (MacroFunctionBase.IndexingCAxisAndOrientation.cs).</summary>
    internal sealed class MacroBlock
    {
        internal Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis ZAxisSlave { get; set; }
    }
}
