using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AdjustGuidebushMachine;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Names under which the TMC functions read members of the machine data, of the interpreter state and of the
    /// functions they compose, joined to what those declare.
    /// </summary>
    internal static class TmcNames
    {
        extension(IDictionary<int, VariableValue> _Variables)
        {
            /// <summary>Sets the numbered variable.</summary>
            internal void SetVariable(int _Number, VariableValue _Value)
            {
                _Variables[_Number] = _Value;
            }
        }

        extension(Dictionary<Type, FunctionData> _FunctionData)
        {
            /// <summary>Whether the modal data of the type is held.</summary>
            internal bool HasFunctionDataType(Type _Type)
            {
                return _FunctionData.ContainsKey(_Type);
            }
        }

        extension(Axis _Axis)
        {
            /// <summary><see cref="Axis.Type"/> under the name the TMC functions use.</summary>
            internal EnumAxisType AxisType
            {
                get { return _Axis.Type; }
            }
        }

        extension(Channel _Channel)
        {
            /// <summary>Name of the channel's material (main) spindle (<see cref="Channel.MaterialSpindleName"/>).</summary>
            internal string MainSpindle
            {
                get { return _Channel.MaterialSpindleName; }
            }
        }

        extension(ConstantSurfaceSpeedParameter _Parameter)
        {
            /// <summary><see cref="ConstantSurfaceSpeedParameter.ConstantSurfaceSpeedMode"/> under the name the TMC functions use.</summary>
            internal bool IsConstantSurfaceSpeedActive
            {
                get { return _Parameter.ConstantSurfaceSpeedMode; }
                set { _Parameter.ConstantSurfaceSpeedMode = value; }
            }
        }

        extension(ConstantSurfaceSpeedFunctionON _Function)
        {
            /// <summary><see cref="ConstantSurfaceSpeedFunctionON.CircularDirection"/> under the name the TMC functions use.</summary>
            internal EnumCircularDirectionG96 Direction
            {
                get { return _Function.CircularDirection; }
                set { _Function.CircularDirection = value; }
            }

            /// <summary><see cref="ConstantSurfaceSpeedFunctionON.SurfaceSpeed"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> SpindleSpeed
            {
                get { return _Function.SurfaceSpeed; }
                set { _Function.SurfaceSpeed = value; }
            }
        }

        extension(SetSpindleRotationSpeed _Function)
        {
            /// <summary><see cref="SetSpindleRotationSpeed.Speed"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> RotationSpeed
            {
                get { return _Function.Speed; }
                set { _Function.Speed = value; }
            }
        }

        extension(PauseFunctionIsoC _Function)
        {
        }

        extension(ThreeMCodeFunctionBase _Function)
        {
            /// <summary>First M code of the collet function (<see cref="ThreeMCodeFunctionBase.FirstCode"/>).</summary>
            internal int ColletNumber
            {
                get { return _Function.FirstCode; }
                set { _Function.FirstCode = value; }
            }

            /// <summary>Second M code of the collet function (<see cref="ThreeMCodeFunctionBase.SecondCode"/>).</summary>
            internal int ColletFlags
            {
                get { return _Function.SecondCode; }
                set { _Function.SecondCode = value; }
            }

            /// <summary>Third M code of the collet function (<see cref="ThreeMCodeFunctionBase.ThirdCode"/>).</summary>
            internal int ColletOption
            {
                get { return _Function.ThirdCode; }
                set { _Function.ThirdCode = value; }
            }
        }

        extension(ToolSetFunctionBase _Function)
        {
            /// <summary>Tool head (geometry) part of the T code (<see cref="ToolSetFunctionBase.GeometryNumber"/>).</summary>
            internal FunctionParameter<int> ToolHead
            {
                get { return _Function.GeometryNumber; }
                set { _Function.GeometryNumber = value; }
            }
        }

        extension(AddingShiftingG52 _Function)
        {
            /// <summary>Replaces the shift parameter of the axis whose parameter has the same name.</summary>
            internal void AddAxisParameter(FunctionParameter<double> _Parameter)
            {
                if (_Function.XShifting != null && _Function.XShifting.ParameterName == _Parameter.ParameterName) _Function.XShifting = _Parameter;
                else if (_Function.YShifting != null && _Function.YShifting.ParameterName == _Parameter.ParameterName) _Function.YShifting = _Parameter;
                else if (_Function.ZShifting != null && _Function.ZShifting.ParameterName == _Parameter.ParameterName) _Function.ZShifting = _Parameter;
                else if (_Function.CShifting != null && _Function.CShifting.ParameterName == _Parameter.ParameterName) _Function.CShifting = _Parameter;
            }
        }

        extension(ThreeMCodeFunctionBase _Function)
        {
            /// <summary>First M code of the collet function (<see cref="ThreeMCodeFunctionBase.FirstCode"/>).</summary>
            internal int State
            {
                get { return _Function.FirstCode; }
                set { _Function.FirstCode = value; }
            }

            /// <summary>Second M code of the collet function (<see cref="ThreeMCodeFunctionBase.SecondCode"/>).</summary>
            internal int FrontBlueDot
            {
                get { return _Function.SecondCode; }
                set { _Function.SecondCode = value; }
            }

            /// <summary>Third M code of the collet function (<see cref="ThreeMCodeFunctionBase.ThirdCode"/>).</summary>
            internal int BackBlueDot
            {
                get { return _Function.ThirdCode; }
                set { _Function.ThirdCode = value; }
            }
        }

        extension(PauseFunctionIsoC _Function)
        {
            /// <summary><see cref="PauseFunctionIsoC.Duration"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> WaitingTime
            {
                get { return _Function.Duration; }
                set { _Function.Duration = value; }
            }

            /// <summary><see cref="PauseFunctionIsoC.Duration"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> PauseDuration
            {
                get { return _Function.Duration; }
                set { _Function.Duration = value; }
            }
        }

        extension(SetMaximalSpindleSpeed _Function)
        {
            /// <summary><see cref="SetMaximalSpindleSpeed.MaximalSpeed"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> MaximalSpindleSpeed
            {
                get { return _Function.MaximalSpeed; }
                set { _Function.MaximalSpeed = value; }
            }
        }

        extension(SetSpindleRotationSpeed _Function)
        {
        }

        extension(ToolSetFunctionBase _Function)
        {
            /// <summary>Corrector (geometry) part of the T code (<see cref="ToolSetFunctionBase.GeometryNumber"/>).</summary>
            internal FunctionParameter<int> ToolCorrector
            {
                get { return _Function.GeometryNumber; }
                set { _Function.GeometryNumber = value; }
            }
        }

        extension(MoveFunction _Function)
        {
            /// <summary><see cref="MoveFunction.Feed"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> Feedrate
            {
                get { return _Function.Feed; }
                set { _Function.Feed = value; }
            }
        }

        extension(ChipsBreakerFunction _Function)
        {
            /// <summary>Length of chip between two breaks (<see cref="ChipsBreakerFunction.Increment"/>).</summary>
            internal FunctionParameter<double> ChipLength
            {
                get { return _Function.Increment; }
                set { _Function.Increment = value; }
            }

            /// <summary>Retract distance at each break (<see cref="ChipsBreakerFunction.Withdrawal"/>).</summary>
            internal FunctionParameter<double> RetractDistance
            {
                get { return _Function.Withdrawal; }
                set { _Function.Withdrawal = value; }
            }

            /// <summary>X end position (<see cref="ChipsBreakerFunction.EndPositionX"/>).</summary>
            internal FunctionParameter<double> XPosition
            {
                get { return _Function.EndPositionX; }
                set { _Function.EndPositionX = value; }
            }

            /// <summary><see cref="ChipsBreakerFunction.Feed"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> Feedrate
            {
                get { return _Function.Feed; }
                set { _Function.Feed = value; }
            }
        }

        extension(ManagementAjustableGuideBush _Function)
        {
            /// <summary>State the guide bush is set to (<see cref="ManagementAjustableGuideBush.AdjustType"/>).</summary>
            internal FunctionParameter<int> GuideBushState
            {
                get { return _Function.AdjustType; }
                set { _Function.AdjustType = value; }
            }
        }

        extension(AxisRegister _Register)
        {
            /// <summary><see cref="AxisRegister.Axis"/> under the name the TMC functions use.</summary>
            internal Axis MachineAxis
            {
                get { return _Register.Axis; }
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>Absolute position limit of the axis (<see cref="Axis.LimitPositionMax"/>).</summary>
            internal double SpeedLimitAbs
            {
                get { return _Axis.LimitPositionMax; }
            }
        }

        extension(SetToolRotation _Function)
        {
            /// <summary><see cref="SetToolRotation.ToolRotation"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<int> ToolSpeedDirection
            {
                get { return _Function.ToolRotation; }
                set { _Function.ToolRotation = value; }
            }
        }

        extension(SpindleSpeedFunctionBase _Function)
        {
            /// <summary><see cref="SpindleSpeedFunctionBase.Spindle"/> under the name the TMC functions use.</summary>
            internal string SpindleText
            {
                get { return _Function.Spindle; }
                set { _Function.Spindle = value; }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation.ActivationModeSpindleAxisBase _Function)
        {
            /// <summary>Spindle switched to axis mode (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation.ActivationModeSpindleAxisBase.Spindle"/>).</summary>
            internal string SpindleText
            {
                get { return _Function.Spindle; }
                set { _Function.Spindle = value; }
            }
        }

        extension(PauseFunctionIsoC _Function)
        {
            /// <summary><see cref="PauseFunctionIsoC.Duration"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> PauseTime
            {
                get { return _Function.Duration; }
                set { _Function.Duration = value; }
            }
        }

        extension(AddingShiftingG52 _Function)
        {
            /// <summary>Angular (dephasing) shift (<see cref="AddingShiftingG52.CShifting"/>).</summary>
            internal FunctionParameter<double> Shift
            {
                get { return _Function.CShifting; }
                set { _Function.CShifting = value; }
            }
        }

        extension(SetSpindleRotationSpeed _Function)
        {
            /// <summary><see cref="SetSpindleRotationSpeed.MSpindleNumber"/> under the name the TMC functions use.</summary>
            internal int SpindleNumber
            {
                get { return _Function.MSpindleNumber; }
                set { _Function.MSpindleNumber = value; }
            }

            /// <summary><see cref="SetSpindleRotationSpeed.MSpindleNumber"/> under the name the TMC functions use.</summary>
            internal int SpindleIndex
            {
                get { return _Function.MSpindleNumber; }
                set { _Function.MSpindleNumber = value; }
            }
        }

        extension(CylindricalInterpolationFunction _Function)
        {
            /// <summary><see cref="CylindricalInterpolationFunction.PartRadius"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> Radius
            {
                get { return _Function.PartRadius; }
                set { _Function.PartRadius = value; }
            }
        }

        extension(SetYZPlaneFunction _Function)
        {
            /// <summary>Whether the CZ plane stays active (<see cref="SetYZPlaneFunction.ActivePlaneCZ"/>).</summary>
            internal bool Remain
            {
                get { return _Function.ActivePlaneCZ; }
                set { _Function.ActivePlaneCZ = value; }
            }
        }

        extension(AddingShiftingG52 _Function)
        {
            /// <summary><see cref="AddingShiftingG52.XShifting"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> XAxis
            {
                get { return _Function.XShifting; }
                set { _Function.XShifting = value; }
            }

            /// <summary><see cref="AddingShiftingG52.YShifting"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> YAxis
            {
                get { return _Function.YShifting; }
                set { _Function.YShifting = value; }
            }

            /// <summary><see cref="AddingShiftingG52.ZShifting"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> ZAxis
            {
                get { return _Function.ZShifting; }
                set { _Function.ZShifting = value; }
            }

            /// <summary><see cref="AddingShiftingG52.CShifting"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> CAxis
            {
                get { return _Function.CShifting; }
                set { _Function.CShifting = value; }
            }

            /// <summary>Shift of the axis the value is named after (X, Y, Z or C).</summary>
            internal FunctionParameter<double> Shifting
            {
                get { return null; }
                set
                {
                    switch (value.ParameterName)
                    {
                        case "X": _Function.XShifting = value; break;
                        case "Y": _Function.YShifting = value; break;
                        case "Z": _Function.ZShifting = value; break;
                        case "C": _Function.CShifting = value; break;
                    }
                }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.StopSpindle _Function)
        {
            /// <summary>Stops the spindle (<see cref="SpindleSpeedFunctionBase.Spindle"/>).</summary>
            internal void FollowingSpindle(string _Spindle)
            {
                _Function.Spindle = _Spindle;
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation.ActivationModeSpindleAxisBase _Function)
        {
            /// <summary>Switches the spindle to axis mode (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation.ActivationModeSpindleAxisBase.Spindle"/>).</summary>
            internal void FollowingSpindle(string _Spindle)
            {
                _Function.Spindle = _Spindle;
            }
        }

        extension(PauseFunctionIsoC _Function)
        {
            /// <summary>Hold time of the pause (<see cref="PauseFunctionIsoC.Duration"/>).</summary>
            internal FunctionParameter<double> HoldSpecial
            {
                get { return _Function.Duration; }
                set { _Function.Duration = value; }
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Channels of the machine (<see cref="MachineDefinition.Channels"/>).</summary>
            internal IDictionary<int, Channel> GetChannels()
            {
                return _Machine.Channels;
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode)
        {
            /// <summary>Variable feed mode (packed value, not in the enumeration).</summary>
            internal static Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode Variable
            {
                get { throw new NotSupportedException("Packed value EnumFeedMode.Variable is not available."); }
            }
        }

        extension(PauseFunctionIsoC _Function)
        {
            /// <summary>Function the pause is run for (<see cref="SimpleFunction.CallFunction"/>).</summary>
            internal SimpleFunction Source
            {
                get { return _Function.CallFunction; }
                set { _Function.CallFunction = value; }
            }

            /// <summary>Sets the pause duration (<see cref="PauseFunctionIsoC.Duration"/>) under the parameter name.</summary>
            internal void AddParameterValue(string _Name, double _Value)
            {
                _Function.Duration = new FunctionParameter<double>(_Name, _Value, null);
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.AxisSwitchAction.EnumSwitchAction)
        {
            /// <summary>Axis switch that takes the axes out of the path (packed value, not in the enumeration).</summary>
            internal static Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.AxisSwitchAction.EnumSwitchAction OutOfPath
            {
                get { throw new NotSupportedException("Packed value EnumSwitchAction.OutOfPath is not available."); }
            }
        }

        extension(EnumSynchronizationConstraint)
        {
            /// <summary>Synchronisation on the first channel (packed value, not in the enumeration).</summary>
            internal static EnumSynchronizationConstraint FirstSync
            {
                get { throw new NotSupportedException("Packed value EnumSynchronizationConstraint.FirstSync is not available."); }
            }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>Gives the parameter its value.</summary>
            internal void LinkWithJump(double _Value)
            {
                _Parameter.Value = _Value;
            }
        }

        extension(VariableInitializationPartBase _Function)
        {
            /// <summary>Initialises the variables common to the G800 functions (<see cref="VariableInitializationPartBase.InitializeVariables"/>).</summary>
            internal void InterpreteCommonVariables(InterpretationDataGeneral _InterpretationData, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result)
            {
                _Function.InitializeVariables(_InterpretationData, _Result);
            }
        }

        extension(PauseFunctionIsoC _Function)
        {
            /// <summary>Sets the pause duration (<see cref="PauseFunctionIsoC.Duration"/>).</summary>
            internal void AddFunctionParameter(FunctionParameter<double> _Duration)
            {
                _Function.Duration = _Duration;
            }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>Code element the value of the parameter was parsed from.</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement GetStoredValue()
            {
                return _Parameter.CodeElement;
            }
        }

        extension(string _Text)
        {
            /// <summary>The text as an integer.</summary>
            internal int ToNumber()
            {
                return int.Parse(_Text, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        extension(Channel _Channel)
        {
            /// <summary>Axis of the channel in the direction, or null.</summary>
            internal Axis GetAxis(EnumAxisDirection _Direction)
            {
                foreach (Axis l_Axis in _Channel.Axes.Values)
                {
                    if (l_Axis.Direction == _Direction)
                    {
                        return l_Axis;
                    }
                }
                return null;
            }
        }

        extension(EnumAxisDirection)
        {
            /// <summary>Axis positioning the piece (packed value, not in the enumeration).</summary>
            internal static EnumAxisDirection PiecePositioning
            {
                get { throw new NotSupportedException("Packed value EnumAxisDirection.PiecePositioning is not available."); }
            }
        }

        extension(ManageWithoutMaterial _Function)
        {
            /// <summary>The result belongs to the function (<see cref="Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult.Function"/>).</summary>
            internal void Validate(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result)
            {
                _Result.Function = _Function;
            }

            /// <summary>Whether the parameter was given.</summary>
            internal bool GetParameterParsed(FunctionParameter<double> _Parameter)
            {
                return _Parameter != null && _Parameter.HasValue;
            }

            /// <summary>Closes the result on the interpretation state it leaves (<see cref="Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult.EndState"/>).</summary>
            internal void CleanParameterParsed(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result, InterpretationDataGeneral _InterpretationData)
            {
                _Result.EndState = _InterpretationData;
            }
        }

        extension(FunctionParameter<int>)
        {
            /// <summary>Whether the value of the first parameter is greater than the value of the second.</summary>
            public static bool operator >(FunctionParameter<int> _First, FunctionParameter<int> _Second)
            {
                return _First.Value > _Second.Value;
            }

            /// <summary>Whether the value of the first parameter is smaller than the value of the second.</summary>
            public static bool operator <(FunctionParameter<int> _First, FunctionParameter<int> _Second)
            {
                return _First.Value < _Second.Value;
            }
        }

        extension(PauseFunctionIsoC _Function)
        {
            /// <summary>Sets the pause parameter named after the member (<see cref="PauseFunctionIsoC.Duration"/> for Time).</summary>
            internal void AssociateParameter(ExpressionParameter _Parameter)
            {
                if (_Parameter.ParameterName == "Time")
                {
                    _Function.Duration = _Parameter;
                }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference.MoveAxesToReferenceFunction _Function)
        {
            /// <summary>Sets the reference the axes move to (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference.MoveAxesToReferenceFunction.Reference"/>).</summary>
            internal void AssociateParameter(ExpressionParameter _Parameter)
            {
                if (_Parameter.ParameterName == "Reference")
                {
                    _Function.Reference = _Parameter;
                }
            }
        }

        extension(GeometryValues _Values)
        {
            /// <summary>Total geometry of the entry (<see cref="GeometryValues.GetGlobalGeometry"/>).</summary>
            internal double Value
            {
                get { return _Values.GetGlobalGeometry(); }
            }

            /// <summary>Total geometry of the entry (<see cref="GeometryValues.GetGlobalGeometry"/>).</summary>
            internal double Valeur
            {
                get { return _Values.GetGlobalGeometry(); }
            }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>Geometry entries of the tool in the tool configuration (<see cref="ToolInformation.GeometryValues"/>).</summary>
            internal IDictionary<string, GeometryValues> GetGeometrie(ToolConfiguration _Configuration)
            {
                return _Tool.GeometryValues;
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>Channel (path) of the axis (<see cref="MachineElementBase.PathNumber"/>).</summary>
            internal int Channel
            {
                get { return _Axis.PathNumber; }
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Kinematic chain (channel) of the machine.</summary>
            internal Channel GetKinematic(int _Channel)
            {
                return _Machine.Channels[_Channel];
            }
        }

        extension(SimpleFunction _Function)
        {
            /// <summary><see cref="SimpleFunction.CodeElement"/> under the name the TMC functions use.</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement functionCodeElement
            {
                get { return _Function.CodeElement; }
                set { _Function.CodeElement = value; }
            }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>Whether the parameter was given (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsBound()
            {
                return _Parameter.HasValue;
            }
        }

        extension(PauseFunctionIsoC _Function)
        {
            /// <summary><see cref="PauseFunctionIsoC.Duration"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> FunctionParameterDelay
            {
                get { return _Function.Duration; }
                set { _Function.Duration = value; }
            }
        }

        extension(MoveFunction _Function)
        {
            /// <summary><see cref="MoveFunction.Feed"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> FunctionParameterF
            {
                get { return _Function.Feed; }
                set { _Function.Feed = value; }
            }
        }

        extension(PartPickOff _Function)
        {
            /// <summary>Sign the pick-off applies to its positions (<see cref="PartPickOff.InversingFactor"/>).</summary>
            internal int GetSeedExecutionEffectValue()
            {
                return _Function.InversingFactor;
            }
        }

        extension(ToolSetFunctionBase _Function)
        {
            /// <summary>Records the spindle rotation the tool selection comes with.</summary>
            internal void AddractionToSpindleRotation(Arguments.FunctionArgument _Argument)
            {
                _Function.Arguments.Add(_Argument);
            }

            /// <summary>Records the spindle toggle the tool selection comes with.</summary>
            internal void AddractionToToggleSpindle(Arguments.FunctionArgument _Argument)
            {
                _Function.Arguments.Add(_Argument);
            }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>Diameter of the tool (twice <see cref="ToolInformation.Radius"/>).</summary>
            internal double Diameter
            {
                get { return _Tool.Radius * 2; }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning.EnablePolygoningFunction _Function)
        {
            /// <summary>Teeth of the tool: its share of the ratio (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning.EnablePolygoningFunction.ToolRatio"/>).</summary>
            internal FunctionParameter<int> ToolTeethNumber
            {
                get { return _Function.ToolRatio; }
                set { _Function.ToolRatio = value; }
            }

            /// <summary>Teeth of the part: the spindle's share of the ratio (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning.EnablePolygoningFunction.SpindleRatio"/>).</summary>
            internal FunctionParameter<int> PartTeethNumber
            {
                get { return _Function.SpindleRatio; }
                set { _Function.SpindleRatio = value; }
            }
        }

        extension(EnumUnit)
        {
            /// <summary>Metric unit (<see cref="EnumUnit.MM"/>).</summary>
            internal static EnumUnit Metric
            {
                get { return EnumUnit.MM; }
            }
        }

        extension(ActiveToolValue _Tool)
        {
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _CodeElement)
        {
            /// <summary>Root of the code element: the block (program line) that owns it.</summary>
            internal CodeRootElement Root
            {
                get { return new CodeRootElement(_CodeElement.Block); }
            }
        }

        extension(PauseFunctionIsoC _Function)
        {
            /// <summary><see cref="PauseFunctionIsoC.Duration"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> DwellTime
            {
                get { return _Function.Duration; }
            }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>Adds the time to the value of the parameter.</summary>
            internal void Add(double _Value)
            {
                _Parameter.Value = _Parameter.Value + _Value;
            }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>Geometry entries of the tool by axis name (<see cref="ToolInformation.GeometryValues"/>).</summary>
            internal IDictionary<string, GeometryValues> AxisOffsets
            {
                get { return _Tool.GeometryValues; }
            }
        }

        extension(GeometryValues _Values)
        {
            /// <summary>Total geometry of the entry (<see cref="GeometryValues.GetGlobalGeometry"/>).</summary>
            internal double Offset
            {
                get { return _Values.GetGlobalGeometry(); }
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>Name of the axis the registers and tool geometries are keyed by (<see cref="MachineElementBase.Name"/>).</summary>
            internal string AxisNr
            {
                get { return _Axis.Name; }
            }

            /// <summary>Channel (path) of the axis (<see cref="MachineElementBase.PathNumber"/>).</summary>
            internal int ChannelIndex
            {
                get { return _Axis.PathNumber; }
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Tools of the machine (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, ToolInformation> GetToolData()
            {
                return _Machine.ToolInformations;
            }
        }

        extension(ToolSetFunctionBase _Function)
        {
            /// <summary><see cref="ToolSetFunctionBase.ToolNumber"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<int> ToolNumberParameter
            {
                get { return _Function.ToolNumber; }
                set { _Function.ToolNumber = value; }
            }

            /// <summary><see cref="ToolSetFunctionBase.GeometryNumber"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<int> GeometryCorrectorParameter
            {
                get { return _Function.GeometryNumber; }
                set { _Function.GeometryNumber = value; }
            }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>Whether the parameter was given in the function (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsInFunction
            {
                get { return _Parameter.HasValue; }
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Copy of the tools of the machine (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, ToolInformation> GetSettingsCopy()
            {
                return new Dictionary<int, ToolInformation>(_Machine.ToolInformations);
            }
        }

        extension(ActiveToolValue _Tool)
        {
            /// <summary><see cref="ActiveToolValue.ToolNumber"/> under the name the TMC functions use.</summary>
            internal int Tool
            {
                get { return _Tool.ToolNumber; }
            }
        }

        extension(IDictionary<string, GeometryValues> _Geometry)
        {
            /// <summary>Length of the tool (which geometry entry holds it is machine data, not part of the source).</summary>
            internal double Length
            {
                get { throw new NotSupportedException("The tool length entry of the machine is not available."); }
            }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>The register of the linear axis.</summary>
            internal AxisRegister LinearPosition
            {
                get { return _Register; }
            }

            /// <summary>Reference point of the axis with its offset (<see cref="AxisRegister.ReferencePointGeometry"/>, <see cref="AxisRegister.GetOffset"/>).</summary>
            internal double ReferenceWithOffset
            {
                get { return _Register.ReferencePointGeometry + _Register.GetOffset(); }
            }
        }

        extension(AddingShiftingG52 _Function)
        {
            /// <summary><see cref="AddingShiftingG52.XShifting"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> CoordinateX
            {
                get { return _Function.XShifting; }
                set { _Function.XShifting = value; }
            }
        }

        extension(GeometryValues _Values)
        {
            /// <summary>Position geometry of the entry (<see cref="GeometryValues.PositionGeometry"/>).</summary>
            internal double Position
            {
                get { return _Values.PositionGeometry; }
            }

            /// <summary>Total geometry of the entry (<see cref="GeometryValues.GetGlobalGeometry"/>).</summary>
            internal double Length
            {
                get { return _Values.GetGlobalGeometry(); }
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Tools of the machine (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, ToolInformation> GetToolList()
            {
                return _Machine.ToolInformations;
            }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>Geometry entries of the tool by axis name (<see cref="ToolInformation.GeometryValues"/>).</summary>
            internal IDictionary<string, GeometryValues> GetGeometryValues()
            {
                return _Tool.GeometryValues;
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>Name of the axis the registers, offsets and coordinates are keyed by (<see cref="MachineElementBase.Name"/>).</summary>
            internal string AxisShorthandCode
            {
                get { return _Axis.Name; }
            }

            /// <summary>Name of the axis the registers, offsets and coordinates are keyed by (<see cref="MachineElementBase.Name"/>).</summary>
            internal string AxisNumber
            {
                get { return _Axis.Name; }
            }
        }

        extension(ToolSetFunctionBase _Function)
        {
            /// <summary><see cref="ToolSetFunctionBase.ToolNumber"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<int> ToolNumberFunctionParameter
            {
                get { return _Function.ToolNumber; }
                set { _Function.ToolNumber = value; }
            }

            /// <summary><see cref="ToolSetFunctionBase.GeometryNumber"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<int> GeometryNumberFunctionParameter
            {
                get { return _Function.GeometryNumber; }
                set { _Function.GeometryNumber = value; }
            }
        }

        extension(MoveFunction _Function)
        {
            /// <summary><see cref="MoveFunction.Feed"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> FeedFunctionParameter
            {
                get { return _Function.Feed; }
                set { _Function.Feed = value; }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CircularMoveFunction _Function)
        {
            /// <summary><see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CircularMoveFunction.Radius"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<double> RadiusFunctionParameter
            {
                get { return _Function.Radius; }
                set { _Function.Radius = value; }
            }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>Gives the parameter its value.</summary>
            internal void SetInternalValue(double _Value)
            {
                _Parameter.Value = _Value;
            }
        }

        extension(SimpleFunction _Function)
        {
            /// <summary>Code element the function was parsed from (<see cref="SimpleFunction.CodeElement"/>).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement IdPlantilla
            {
                get { return _Function.CodeElement; }
            }
        }

        extension(int _VariableNumber)
        {
            /// <summary>Assignment count of the fixed variable (machine data, not part of the source).</summary>
            internal int GetEnumAssigns()
            {
                throw new NotSupportedException("The assignments of fixed variable " + _VariableNumber + " are not available.");
            }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>Code element the parameter was parsed from (<see cref="FunctionParameter.CodeElement"/>).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement GetErrorLocation()
            {
                return _Parameter.CodeElement;
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>The machine itself.</summary>
            internal MachineDefinition Machine
            {
                get { return _Machine; }
            }

            /// <summary>The machine in its selected mode (the machine itself).</summary>
            internal MachineDefinition SelectedMode
            {
                get { return _Machine; }
            }

            /// <summary>Virtual axes of the machine (machine data, not part of the source).</summary>
            internal IDictionary<int, VirtualAxis> VirtualAxes
            {
                get { throw new NotSupportedException("The virtual axes of the machine are not available."); }
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>Mode of the axis (machine data, not part of the source).</summary>
            internal int IndexMode
            {
                get { throw new NotSupportedException("The mode of axis " + _Axis.Name + " is not available."); }
            }

            /// <summary>Index of the axis in the hole card (machine data, not part of the source).</summary>
            internal int AxisIndex
            {
                get { throw new NotSupportedException("The hole-card index of axis " + _Axis.Name + " is not available."); }
            }
        }

        extension(EnumSynchronizationConstraint)
        {
            /// <summary>Synchronisation of the G920 axis switch (packed value, not in the enumeration).</summary>
            internal static EnumSynchronizationConstraint isoG920
            {
                get { throw new NotSupportedException("Packed value EnumSynchronizationConstraint.isoG920 is not available."); }
            }

            /// <summary>Synchronisation on the channel (packed value, not in the enumeration).</summary>
            internal static EnumSynchronizationConstraint Canal
            {
                get { throw new NotSupportedException("Packed value EnumSynchronizationConstraint.Canal is not available."); }
            }

            /// <summary>No synchronisation (packed value, not in the enumeration).</summary>
            internal static EnumSynchronizationConstraint NotSynchronized
            {
                get { throw new NotSupportedException("Packed value EnumSynchronizationConstraint.NotSynchronized is not available."); }
            }
        }

        extension(ActiveToolValue _Tool)
        {
            /// <summary><see cref="ActiveToolValue.GeometryNumber"/> under the name the TMC functions use.</summary>
            internal int ToolGeometry
            {
                get { return _Tool.GeometryNumber; }
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Tools of the machine (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, ToolInformation> Tools
            {
                get { return _Machine.ToolInformations; }
            }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>Ratio of the tool speed to the spindle speed (<see cref="ToolInformation.RotationRatio"/>).</summary>
            internal double SpindleSpeedRatio
            {
                get { return _Tool.RotationRatio; }
            }

            /// <summary>Whether the rotating tool is synchronised with the spindle (machine data, not part of the source).</summary>
            internal bool IsSynchronized
            {
                get { throw new NotSupportedException("The synchronisation of the rotating tool is not available."); }
            }
        }

        extension(ToolSetFunctionBase _Function)
        {
            /// <summary><see cref="ToolSetFunctionBase.ToolNumber"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<int> ToolSelection
            {
                get { return _Function.ToolNumber; }
                set { _Function.ToolNumber = value; }
            }

            /// <summary><see cref="ToolSetFunctionBase.GeometryNumber"/> under the name the TMC functions use.</summary>
            internal FunctionParameter<int> ToolGeometry
            {
                get { return _Function.GeometryNumber; }
                set { _Function.GeometryNumber = value; }
            }
        }

        extension(SpindleRegister _Register)
        {
            /// <summary>The rotating tool driven by the spindle (the spindle register).</summary>
            internal SpindleRegister RotatingTool
            {
                get { return _Register; }
            }

            /// <summary>Ratio of the rotating tool (<see cref="SpindleRegister.TransmissionRatio"/>).</summary>
            internal double Ratio
            {
                get { return _Register.TransmissionRatio; }
                set { _Register.TransmissionRatio = value; }
            }

            /// <summary>Whether the rotating tool is synchronised (<see cref="SpindleRegister.Synchronized"/>).</summary>
            internal bool IsSynchronized
            {
                get { return _Register.Synchronized; }
                set { _Register.Synchronized = value; }
            }
        }

        extension(FunctionParameter<int>)
        {
            /// <summary>Number of the active tool (<see cref="ActiveToolValue.ToolNumber"/>).</summary>
            internal static int GetFunctionParameterValue(ActiveToolValue _Tool)
            {
                return _Tool.ToolNumber;
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Tools of the machine (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, ToolInformation> ToolInformation
            {
                get { return _Machine.ToolInformations; }
            }
        }
        extension(InterpretationDataGeneral _InterpretationData)
        {
            /// <summary>Registers an evaluable variable (<see cref="InterpretationDataGeneral.SetVariableValue"/>).</summary>
            internal void RegisterEvaluableVariable(VariableValue _VariableValue, bool _IsVariable1To33)
            {
                _InterpretationData.SetVariableValue(_VariableValue, _IsVariable1To33);
            }

            /// <summary>Recovery position read from a variable (<see cref="InterpretationDataGeneral.GetVariableValue(int, double, bool, bool)"/>).</summary>
            internal double GetRecoveryAxisScale(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
            {
                return _InterpretationData.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
            }

            /// <summary>Evaluable variables by number (<see cref="InterpretationDataGeneral.Variables"/>).</summary>
            internal IDictionary<int, VariableValue> EvaluableVariables
            {
                get { return _InterpretationData.Variables; }
            }

            /// <summary>Channel being interpreted (<see cref="InterpretationDataGeneral.ActiveChannel"/>).</summary>
            internal int InterpreterChannel
            {
                get { return _InterpretationData.ActiveChannel; }
            }

            /// <summary>Channel that owns the tool (<see cref="InterpretationDataGeneral.ActiveChannel"/>).</summary>
            internal int ToolOwnerChannelNumber
            {
                get { return _InterpretationData.ActiveChannel; }
            }

            /// <summary>Line of the block being interpreted (<see cref="InterpretationDataGeneral.CurrentLine"/>).</summary>
            internal int CurrentProgramLine
            {
                get { return _InterpretationData.CurrentLine; }
            }

            /// <summary>Coordinate handlers of the interpretation (<see cref="TmcChannelMap"/>).</summary>
            internal TmcChannelMap ChannelMap
            {
                get { return TmcChannelMap.Of(_InterpretationData); }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result)
        {
            /// <summary>Interpretation data at the start of the result (<see cref="Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult.StartState"/>).</summary>
            internal InterpretationDataGeneral StartInterpretationData
            {
                get { return _Result.StartState; }
            }

            /// <summary>First line of the result (<see cref="Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult.StartLine"/>).</summary>
            internal int StartProgramLine
            {
                get { return _Result.StartLine; }
                set { _Result.StartLine = value; }
            }

            /// <summary>Last line of the result (<see cref="Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult.EndLine"/>).</summary>
            internal int EndProgramLine
            {
                get { return _Result.EndLine; }
                set { _Result.EndLine = value; }
            }
        }

        extension(IsoAnalyzerConfig _Config)
        {
            /// <summary>Unit of the configuration (<see cref="IsoAnalyzerConfig.Unit"/>).</summary>
            internal EnumUnit OutputUnits
            {
                get { return _Config.Unit; }
            }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>Whether the parameter was programmed (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsValueAssigned
            {
                get { return _Parameter.HasValue; }
            }
        }

        extension(ActiveToolValue _Tool)
        {
            /// <summary>Cutting edge (corrector) of the active tool (<see cref="ActiveToolValue.Corrector"/>).</summary>
            internal int CuttingEdge
            {
                get { return _Tool.Corrector; }
            }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>Polygoning ratio of the tool (<see cref="ToolInformation.RotationRatio"/>).</summary>
            internal double PolyRatio
            {
                get { return _Tool.RotationRatio; }
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning.EnablePolygoningFunction _Function)
        {
            /// <summary>Cutting edges of the tool, the spindle side of the ratio (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning.EnablePolygoningFunction.SpindleRatio"/>).</summary>
            internal FunctionParameter<int> CuttingEdgeNumber
            {
                get { return _Function.SpindleRatio; }
                set { _Function.SpindleRatio = value; }
            }

            /// <summary>Faces times the tool ratio, the tool side of the ratio (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning.EnablePolygoningFunction.ToolRatio"/>).</summary>
            internal FunctionParameter<int> PolygonRatio
            {
                get { return _Function.ToolRatio; }
                set { _Function.ToolRatio = value; }
            }
        }
    }

    /// <summary>
    /// Coordinate handlers of one interpretation, by the name they are registered under: each gets a list of numbers
    /// and a list of register values.
    /// </summary>
    internal sealed class TmcChannelMap
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<InterpretationDataGeneral, TmcChannelMap> s_Maps = new System.Runtime.CompilerServices.ConditionalWeakTable<InterpretationDataGeneral, TmcChannelMap>();

        /// <summary>Handlers by name.</summary>
        internal Dictionary<string, Action<List<double>, List<object>>> PointDelegates { get; } = new Dictionary<string, Action<List<double>, List<object>>>();

        /// <summary>The map of the given interpretation.</summary>
        internal static TmcChannelMap Of(InterpretationDataGeneral _InterpretationData)
        {
            return s_Maps.GetValue(_InterpretationData, _Key => new TmcChannelMap());
        }
    }
}
