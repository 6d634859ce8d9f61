// Members G905_ToolIndexingOnTurret (tool indexing on a turret) calls on itself. Each forwards to the macro member its
// name, argument types and the parallel cycles point to: the moves are the rapid and feed moves of the macro
// (14 and 15 slots: X..Ht, F, T, D and the rotary axis), the planes G17/G18/G19, the letter reads the integer and real
// argument readers, the station of a tool its ToolInformation.Position, the rotation angle the cycle's own
// DegresIndexing. The checks and steps whose rule, message or target no caller shows throw NotSupportedException.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G905_ToolIndexingOnTurret
    {
        /// <summary>Channel the cycle runs on (<see cref="InterpretationDataGeneral.ActiveChannel"/>).</summary>
        private int channel
        {
            get { return this.InterpretationDataGeneral.ActiveChannel; }
        }

        /// <summary>Load type of the channel the cycle asks for; no caller shows what it is.</summary>
        private int channelLoadType
        {
            get { throw NotDetermined("channelLoadType"); }
        }

        /// <summary>State of the given channel (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>); channels are keyed by number alone.</summary>
        private InterpretationDataChannel GetInterpretationDataChannel(int _Channel, int _LoadType)
        {
            return this.InterpretationDataGeneral.InterpretionDataChannels[_Channel];
        }

        /// <summary>
        /// Value of the spindle-state variable (<see cref="InterpreterRuntime.NumberParser.Evaluate"/>: number, default,
        /// unassigned allowed, variable 1 to 33); the variables are those of the active channel, which is <paramref name="_Channel"/>.
        /// </summary>
        private double AnalyzeSpindle(int _Channel, int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return InterpreterRuntime.NumberParser.Evaluate(this.InterpretationDataGeneral, _VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Machine the channel belongs to (<see cref="InterpretationDataGeneral.MachineDefinition"/>).</summary>
        private MachineDefinition GetMachineStructure(int _Channel)
        {
            return this.InterpretationDataGeneral.MachineDefinition;
        }

        /// <summary>Number of the tool system (turret) driven by the channel: the identifier of the tool system whose path is the channel, -1 when none is.</summary>
        private int GetToolSystemNumber(int _Channel)
        {
            foreach (ToolSystemInformation toolSystem in GetMachineStructure(_Channel).ToolSystemInformations)
            {
                if (toolSystem != null && toolSystem.PathNumber == _Channel)
                    return toolSystem.Identifier;
            }
            return -1;
        }

        /// <summary>Usable axis of the given name and direction (<see cref="Macros.MacroFunctionBase.SetUsableAxis"/>).</summary>
        private Axis GetAxisByNameAndDirection(string _UsualName, EnumAxisDirection _Direction) { return SetUsableAxis(_UsualName, _Direction); }

        /// <summary>Raises the localized error of the line (<see cref="Macros.MacroFunctionBase.SetError"/>).</summary>
        private void RaiseLineError(string _LocalizationText, List<object> _Values) { SetError(_LocalizationText, _Values); }

        /// <summary>Adds the localized warning of the line (<see cref="Macros.MacroFunctionBase.SetWarning"/>).</summary>
        private void RaiseLineWarning(string _LocalizationText, List<object> _Values) { SetWarning(_LocalizationText, _Values); }

        /// <summary>Station (fixation point) of the tool on the turret (<see cref="ToolInformation.Position"/>).</summary>
        private int ComputeFixationPointNewTool(int _ToolNumber, int _CorrectorNumber) { return ToolInfo(_ToolNumber, _CorrectorNumber).Position; }

        /// <summary>Station of the tool active on the channel; 0 when no tool is known for it.</summary>
        private int GetFixationPointCurrentTool()
        {
            ActiveToolValue tool = this.InterpretationDataGeneral.InterpretionDataChannels[channel].ActiveToolNumber;
            ToolInformation toolInformation = tool == null ? null : ToolInfo(tool.ActiveToolNumber, tool.ActiveGeometry);
            return toolInformation == null ? 0 : toolInformation.Position;
        }

        /// <summary>Data of the tool (<see cref="Macros.MacroFunctionBase.ToolInfo"/>).</summary>
        private ToolInformation LoadToolInformation(int _ToolNumber, int _CorrectorNumber) { return ToolInfo(_ToolNumber, _CorrectorNumber); }

        /// <summary>Index of the axis set the axis names are taken from: the channel (<see cref="InterpreterRuntime.AxisIndexGetter"/>).</summary>
        private int GetAxisIndex() { return InterpreterRuntime.AxisIndexGetter.GetAxisIndex(this); }

        /// <summary>Name of the axis for the usual name in the given axis set (<see cref="Macros.MacroFunctionBase.GetUsualCurrentAxisName"/>).</summary>
        private string GetAxisLabelWithRole(string _UsualName, int _Index) { return GetUsualCurrentAxisName(_UsualName, _Index); }

        /// <summary>Register of the named axis (<see cref="Macros.MacroFunctionBase.SearchAxisRegister"/>).</summary>
        private AxisRegister GetAxisRegisterByName(string _AxisName) { return SearchAxisRegister(_AxisName); }

        /// <summary>Angle of the rotary axis in degrees (<see cref="Macros.MacroFunctionBase.AbsoluePosition"/>); the caller reduces it modulo 360.</summary>
        private double GetModuloTourAsDegree(AxisRegister _AxisRegister) { return AbsoluePosition(_AxisRegister); }

        /// <summary>Indexing angle of the turret to the new station (<see cref="DegresIndexing"/>).</summary>
        private double GetRotationAngle() { return DegresIndexing(); }

        /// <summary>True when the letter was programmed in the block (<see cref="Macros.MacroFunctionBase.ParameterHasValue"/>).</summary>
        private bool _CheckIsProgrammedEx(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>Integer letter read (<see cref="InterpreterRuntime.ParameterLoader.Apply"/>).</summary>
        private void CheckParametersStaticValueEx(ref int _Value, string _Letter, bool? _Optional, bool? _Abso, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue)
        {
            InterpreterRuntime.ParameterLoader.Apply(this, ref _Value, _Letter, _Optional, _Abso, _DefaultValue, _MinimalValue, _MaximalValue);
        }

        /// <summary>Real letter read (<see cref="InterpreterRuntime.MacroBlockWriter.Invoke"/>).</summary>
        private void CheckParametersStaticValueEx(ref double _Value, string _Letter, bool? _Optional, bool? _Abso, bool? _Inch, bool? _Round, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue)
        {
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref _Value, _Letter, _Optional, _Abso, _Inch, _Round, _DefaultValue, _MinimalValue, _MaximalValue);
        }

        /// <summary>Plane X-Y (<see cref="Macros.MacroFunctionBase.G17"/>).</summary>
        private void SelectPlaneXY(bool _XCPlane, bool _CYPlane) { G17(_XCPlane, _CYPlane); }

        /// <summary>Plane Z-X (<see cref="Macros.MacroFunctionBase.G18"/>).</summary>
        private void SelectPlaneXZ(bool _ZCPlane) { G18(_ZCPlane); }

        /// <summary>Plane Y-Z (<see cref="Macros.MacroFunctionBase.G19"/>).</summary>
        private void SelectPlaneYZ(bool _CZPlane) { G19(_CZPlane); }

        /// <summary>Rapid move of the indexing (<see cref="Macros.MacroFunctionBase.EmitRapidMove"/>).</summary>
        private void _MoveBack(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, int? T, int? D, Axis RotaryAxis)
        {
            EmitRapidMove(X, Y, Z, A, B, C, U, V, W, H, Ht, T, D, RotaryAxis);
        }

        /// <summary>Feed move of the indexing (<see cref="Macros.MacroFunctionBase.EmitLinearMove"/>).</summary>
        private void _MoveFeed(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, int? T, int? D, Axis RotaryAxis)
        {
            EmitLinearMove(X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D, RotaryAxis);
        }

        /// <summary>Codes of an axis setting in one block (<see cref="Macros.MacroFunctionBase.ThreeMCode"/>), as InstanceHolder0994.SetValue writes them in the other cycles.</summary>
        private void MacroSetValueAxis(int _FirstCode, int _SecondCode, int _ThirdCode, double? _Delay) { ThreeMCode(_FirstCode, _SecondCode, _ThirdCode, _Delay); }

        /// <summary>The step the other cycles call FeedLimitApplier.Apply (<see cref="InterpreterRuntime.FeedLimitApplier"/>).</summary>
        private void ApplyFeedLimit(double _Value) { InterpreterRuntime.FeedLimitApplier.Apply(this, _Value); }

        /// <summary>Starts the tool spindle at the speed (<see cref="Macros.MacroFunctionBase.SetSpindleClockwisePtoSpeed"/>).</summary>
        private void _S_Rotation(int _Spindle, int _Speed) { SetSpindleClockwisePtoSpeed(_Spindle, _Speed); }

        // Checks and steps of the indexing whose rule, message or target no caller shows.
        private void CheckAlreadyInsideMacro() { throw NotDetermined("CheckAlreadyInsideMacro"); }
        private void CheckAlreadyInsideMacroInDepth() { throw NotDetermined("CheckAlreadyInsideMacroInDepth"); }
        private void CheckConfigurationProgramExistenceInProgramList(string _ProgramName) { throw NotDetermined("CheckConfigurationProgramExistenceInProgramList"); }
        private void CheckForMissingTool(int _ToolNumber, int _CorrectorNumber) { throw NotDetermined("CheckForMissingTool"); }
        private void CheckMacroSettingMustBeForbidden() { throw NotDetermined("CheckMacroSettingMustBeForbidden"); }
        private void CheckSpindleAndSpindle(int _Value) { throw NotDetermined("CheckSpindleAndSpindle"); }
        private void CheckTurretSystemToolMustExist() { throw NotDetermined("CheckTurretSystemToolMustExist"); }
        private void VerifyRotaryAxis() { throw NotDetermined("VerifyRotaryAxis"); }
        private void VerifyRotaryAxisAtZero() { throw NotDetermined("VerifyRotaryAxisAtZero"); }
        private void MoveRotaryAxeG25G26(int _Value, double? _Delay) { throw NotDetermined("MoveRotaryAxeG25G26"); }
        private void SetIndexingState(object _First, object _Second) { throw NotDetermined("SetIndexingState"); }
        private void PrepareIndexing() { throw NotDetermined("PrepareIndexing"); }
        private void MacroSetAutoChannel(string _ProgramName) { throw NotDetermined("MacroSetAutoChannel"); }
        private void ApplyDefferedMoves() { throw NotDetermined("ApplyDefferedMoves"); }
        private double GetDurationIndexingOfTurret(ToolInformation _ToolInformation, string _AxisName) { throw NotDetermined("GetDurationIndexingOfTurret"); }

        private static NotSupportedException NotDetermined(string _Name)
        {
            return new NotSupportedException("The target of G905_ToolIndexingOnTurret." + _Name + " is not determined.");
        }

        /// <summary>Roles of an axis; their values are hidden constants.</summary>
        private static class EnumAxisRole
        {
            internal static int RoleRotary { get { throw new NotSupportedException("EnumAxisRole.RoleRotary is a hidden constant."); } }
        }

        /// <summary>Values of the indexing direction E; hidden constants.</summary>
        private static class EnumCentesimalParameterValue
        {
            internal static int CentesimalValueParameterNegative { get { throw new NotSupportedException("EnumCentesimalParameterValue.CentesimalValueParameterNegative is a hidden constant."); } }

            internal static int CentesimalValueParameterPositive { get { throw new NotSupportedException("EnumCentesimalParameterValue.CentesimalValueParameterPositive is a hidden constant."); } }
        }
    }

    /// <summary>Names G905 reads on the machine structure's turret data and axes, joined to the declared members.</summary>
    internal static class ToolSystemNames
    {
        extension(ToolSystemInformation _ToolSystem)
        {
            /// <summary>Number of the tool system (<see cref="ToolSystemInformation.Identifier"/>).</summary>
            public int ToolSystemNumber { get { return _ToolSystem.Identifier; } }

            /// <summary>First station of the turret (<see cref="ToolSystemInformation.FirstPosition"/>).</summary>
            public int UserSystemFixationPoint { get { return _ToolSystem.FirstPosition; } }

            /// <summary>Number of stations of the turret (<see cref="ToolSystemInformation.NumberPosition"/>).</summary>
            public int NumberOfWeldingSectors { get { return _ToolSystem.NumberPosition; } }

            /// <summary>Usual name of the turret's rotary axis (<see cref="ToolSystemInformation.RotaryAxisUsualNameTurret"/>).</summary>
            public string AddressRotationAxis { get { return _ToolSystem.RotaryAxisUsualNameTurret; } }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Tool systems of the machine (<see cref="MachineDefinition.ToolSystemInformations"/>).</summary>
            public List<ToolSystemInformation> ToolSystemsInformation { get { return _Machine.ToolSystemInformations; } }
        }

        extension(Axis _Axis)
        {
            /// <summary>Usual name of the axis (<see cref="MachineElementBase.UsualName"/>), which the turret data names its rotary axis by.</summary>
            public string Address { get { return _Axis.UsualName; } }
        }
    }
}
