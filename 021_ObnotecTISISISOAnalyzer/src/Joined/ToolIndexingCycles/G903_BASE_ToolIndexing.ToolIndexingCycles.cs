// Members the tool-indexing cycle (G903_BASE_ToolIndexing.InterpreteFunction/.IndexingToolXZ/.CorrectionRayIfNecessary and its machine variants) calls under names
// its base does not declare. Each forwards to the member its name, types and the parallel parts of the same
// cycle point to: IndexingToolXZ (.4) is the twin of IndexingToolYX (.3) and IndexingToolYZ (.5), so its helpers
// forward to the InterpreterRuntime helpers those two call at the same places. Where neither name, types nor a
// parallel cycle shows a target, the member throws, as the cycles' other undetermined helpers do.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public abstract partial class G903_BASE_ToolIndexing
    {
        #region Values the cycle and its machine variants compare against

        /// <summary>Tool number when no tool is given or active (tool 0, as in <see cref="MacroFunctionBase.FixationPointCurrentTool"/>).</summary>
        protected const int NoneToolNumber = 0;

        /// <summary>Fixation point of no tool: the work part's FixationPointZero (<see cref="MacroFunctionBase.FixationPointCurrentTool"/>), a setting the macro base keeps private.</summary>
        protected int NoneFixationPoint
        {
            get { throw new NotSupportedException("target not determined"); }
        }

        /// <summary>Kind of tool position the X/Y/Z labels are asked for (its own name, as the message keys are).</summary>
        protected const string FixationPoint = nameof(FixationPoint);

        /// <summary>Value of <see cref="m_DirectionArrowAxisInversed"/> when the arrow axis is not inversed (InterpreteFunction tests 1 for inversed).</summary>
        protected const int ArrowAxisNotInversed = 0;

        /// <summary>Value the variants give the N3 axis flags to enable the indexing move on that axis.</summary>
        protected const bool IndexingOnAxisEnabled = true;

        // Kinds of indexing TypeOfIndexing returns: values no caller shows.
        protected static int IndexingPassThrough { get { throw Hidden(nameof(IndexingPassThrough)); } }
        protected static int IndexingPickupFromTurret { get { throw Hidden(nameof(IndexingPickupFromTurret)); } }
        protected static int IndexingPickupToTurret2100 { get { throw Hidden(nameof(IndexingPickupToTurret2100)); } }
        protected static int IndexingPickupToTurret2110 { get { throw Hidden(nameof(IndexingPickupToTurret2110)); } }
        protected static int IndexingPickupToTurret2120 { get { throw Hidden(nameof(IndexingPickupToTurret2120)); } }
        protected static int IndexingPickupToTurret2130 { get { throw Hidden(nameof(IndexingPickupToTurret2130)); } }
        protected static int IndexingPickupToTurret2131 { get { throw Hidden(nameof(IndexingPickupToTurret2131)); } }
        protected static int IndexingPickupToTurret2140 { get { throw Hidden(nameof(IndexingPickupToTurret2140)); } }

        /// <summary>Indexing modes of the G41G42 value: values no caller shows.</summary>
        protected static class DirectionArrow
        {
            internal static int Right { get { throw Hidden(nameof(Right)); } }
            internal static int Clockwise { get { throw Hidden(nameof(Clockwise)); } }
            internal static int CounterClockwise { get { throw Hidden(nameof(CounterClockwise)); } }
        }

        internal static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException(_Name + " is a constant whose value is not shown.");
        }

        /// <summary>Step of the G901 2066 indexing sequence this call is; no caller shows where it is kept.</summary>
        protected int FunctionCount
        {
            get { throw new NotSupportedException("target not determined"); }
        }

        /// <summary>Ratio of the X difference to the Y difference at which the Swiss DECO variant indexes on X; a value no caller shows.</summary>
        protected double C1_2
        {
            get { throw new NotSupportedException("target not determined"); }
        }

        /// <summary>The tool number given by T (<see cref="m_NewToolNumber"/>).</summary>
        public int NewToolNumber { get { return m_NewToolNumber; } }

        /// <summary>The corrector given by D (<see cref="m_NewCorrectorToolNumber"/>).</summary>
        public int NewCorrectorToolNumber { get { return m_NewCorrectorToolNumber; } }

        /// <summary>Z amount of the first index pair in IndexingToolXZ; IndexingToolYZ reads it through InstanceHolder1105.</summary>
        protected double m_ZCodoDistance { get { return InterpreterRuntime.InstanceHolder1105.Invoke(this); } }

        // Feed overrides handed to AnalyzeFeedrateParameter; nothing sets them.
        protected double m_FeedrateOverride;
        protected double m_RapidFeedrateOverride;

        #endregion

        #region Parameters

        /// <summary>True when the letter is among the block's parameters, programmed or not (the base's private ParameterExists).</summary>
        private bool ParameterExists(string _Name)
        {
            return this.Parameters != null && this.Parameters.ContainsKey(_Name);
        }

        /// <summary>True when the letter was programmed in the block (<see cref="MacroFunctionBase.ParameterHasValue"/>).</summary>
        protected bool HasParameter(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>Reads the integer letter into <paramref name="_Value"/> (<see cref="MacroFunctionBase.IntArgumentInitialyzer"/>); a mandatory letter that is missing is reported.</summary>
        protected void AnalyzeGeometryParameter(string _Letter, ref int _Value, string _Name, bool _Mandatory, bool _Absolute)
        {
            IntArgumentInitialyzer(ref _Value, _Letter, !_Mandatory, _Absolute);
        }

        /// <summary>Reads the optional feed letter into <paramref name="_Feedrate"/> (<see cref="MacroFunctionBase.DoubleArgumentInitialyzer"/>; a feed, so not converted as a length); how the overrides apply no caller shows, so they are not applied.</summary>
        protected void AnalyzeFeedrateParameter(string _Letter, ref double _Feedrate, double _FeedrateOverride, double _RapidFeedrateOverride)
        {
            DoubleArgumentInitialyzer(ref _Feedrate, _Letter, true, false, false);
        }

        /// <summary>Raises the error named by the cycle's help ident with its values (<see cref="MacroFunctionBase.SetError"/>).</summary>
        protected void AddError(string _Error, List<object> _Values) { SetError(_Error, _Values); }

        /// <summary>Shows a message to the user (<see cref="MacroFunctionBase.SetWarning"/>, as DisplayMessage does).</summary>
        protected void WriteToGUIMessageBox(string _MessageKey, List<object> _Values) { SetWarning(_MessageKey, _Values); }

        /// <summary>Resets the cycle's variables between the differences and the mode; which ones no caller shows.</summary>
        protected void ResetVariables()
        {
            throw new NotSupportedException("target not determined");
        }

        #endregion

        #region Axes

        /// <summary>Register of the named axis in the active channel (the base's private GetAxisRegister).</summary>
        private AxisRegister GetAxisRegister(string _AxisName)
        {
            return this.InterpretationDataGeneral.GetAxisRegister(this.InterpretationDataGeneral.ActiveChannel, _AxisName);
        }

        /// <summary>Absolute position of the axis (<see cref="MacroFunctionBase.AbsoluePosition"/>).</summary>
        protected double GetAxisPosition(AxisRegister _Register) { return AbsoluePosition(_Register); }

        /// <summary>Interpretation data the indexing variables are read from (AxisIndexProvider.GetContext in .IndexingToolYX/.IndexingToolYZ).</summary>
        protected InterpretationDataGeneral GetPosition() { return InterpreterRuntime.AxisIndexProvider.GetContext(this); }

        /// <summary>Value of a variable of the interpretation data (NumberParser.Evaluate in .IndexingToolYX/.IndexingToolYZ).</summary>
        protected double GetIndexXZ1(InterpretationDataGeneral _Data, int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return InterpreterRuntime.NumberParser.Evaluate(_Data, _VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Turret position of the current tool (Holder21 at the same place in .IndexingToolYX/.IndexingToolYZ).</summary>
        protected int GetCurrentToolPosition() { return InterpreterRuntime.Holder21.Invoke(this); }

        #endregion

        #region Steps of the indexing (IndexingToolXZ), as IndexingToolYX/YZ write them

        protected void ResetCumulativeErrors() { InterpreterRuntime.PreStepHandler.Invoke(this); }

        /// <summary>Plane of the XZ indexing (G18; the YX indexing selects G17 and the YZ indexing G19 at this step).</summary>
        protected void SetIsSpecificYMovementType(bool _ZCPlane) { G18(_ZCPlane); }

        protected void StopCondition() { InterpreterRuntime.PostStepHandler.Prepare(this); }

        protected void ResetPositionAxisX() { InterpreterRuntime.InstanceHolder575.Invoke(this); }

        protected void ResetPositionAxisN3IntervalsY() { InterpreterRuntime.InstanceHolder1039.Reset(this); }

        protected void WaitTime() { InterpreterRuntime.StepCompleter.Invoke(this); }

        protected void SetDoValue(string _FirstAxisName, double _Value, string _SecondAxisName) { InterpreterRuntime.InstanceHolder026.Invoke(this, _FirstAxisName, _Value, _SecondAxisName); }

        /// <summary>Rapid move (MoveCommandWriter).</summary>
        protected void SimpleMovement(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, int? T, int? D, string RotaryAxisName)
        {
            InterpreterRuntime.MoveCommandWriter.Write(this, X, Y, Z, A, B, C, U, V, W, H, Ht, T, D, RotaryAxisName);
        }

        /// <summary>Move at the feed (LinearMoveWriter).</summary>
        protected void SimpleMovement(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, int? T, int? D, string RotaryAxisName)
        {
            InterpreterRuntime.LinearMoveWriter.Write(this, X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D, RotaryAxisName);
        }

        protected void CircularMovement(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, double? R, double? I, double? J, double? K, int? T, int? D, bool _Rapid)
        {
            InterpreterRuntime.CircularMoveWriter.Write(this, X, Y, Z, A, B, C, U, V, W, H, Ht, F, R, I, J, K, T, D, _Rapid);
        }

        protected void ArcMovement(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, double? R, double? I, double? J, double? K, int? T, int? D, bool _Rapid)
        {
            InterpreterRuntime.ArcMoveWriter.Write(this, X, Y, Z, A, B, C, U, V, W, H, Ht, F, R, I, J, K, T, D, _Rapid);
        }

        #endregion

        #region Frame of InterpreteFunction

        /// <summary>Opens the cycle (FunctionStarter in the other cycles).</summary>
        protected static void BeginFunction(G903_BASE_ToolIndexing _Function) { InterpreterRuntime.FunctionStarter.Run(_Function); }

        // The steps InterpreteFunction dispatches to by indexing mode; no caller shows what each writes.
        protected static void ModifyCoordinatesLeft(G903_BASE_ToolIndexing _Function) { throw new NotSupportedException("target not determined"); }

        protected static void ModifyCoordinatesRight(G903_BASE_ToolIndexing _Function) { throw new NotSupportedException("target not determined"); }

        protected static void ClockWise(G903_BASE_ToolIndexing _Function) { throw new NotSupportedException("target not determined"); }

        protected static void CounterClockWise(G903_BASE_ToolIndexing _Function) { throw new NotSupportedException("target not determined"); }

        protected static void IdleMachineHelperFixPosition(G903_BASE_ToolIndexing _Function) { throw new NotSupportedException("target not determined"); }

        #endregion

        #region Tool requests

        /// <summary>Tool information of a tool and corrector (<see cref="MacroFunctionBase.ToolInfo"/>).</summary>
        protected static class ToolByNumberRequest
        {
            internal static ToolInformation Request(G903_BASE_ToolIndexing _Function, int _ToolNumber, int _CorrectorNumber) { return _Function.ToolInfo(_ToolNumber, _CorrectorNumber); }
        }

        /// <summary>Fixation point of a tool and corrector (<see cref="MacroFunctionBase.FixationPointOfToolNumber"/>).</summary>
        protected static class FixationPointByToolRequest
        {
            internal static int Request(G903_BASE_ToolIndexing _Function, int _ToolNumber, int _CorrectorNumber) { return _Function.FixationPointOfToolNumber(_ToolNumber, _CorrectorNumber); }
        }

        /// <summary>Fixation point of the active tool (<see cref="MacroFunctionBase.FixationPointCurrentTool"/>).</summary>
        protected static class ActiveFixationPointRequest
        {
            internal static int Request(G903_BASE_ToolIndexing _Function) { return _Function.FixationPointCurrentTool(); }
        }

        /// <summary>Label of the tool value on an axis at a kind of position; no caller shows how it is formed.</summary>
        protected static class PositionOnToolRequest
        {
            internal static string Request(G903_BASE_ToolIndexing _Function, string _AxisName, string _Position) { throw new NotSupportedException("target not determined"); }
        }

        /// <summary>Value of a tool under a label; no caller shows which geometry value it is.</summary>
        protected static class GetValueToolRequest
        {
            internal static double Request(G903_BASE_ToolIndexing _Function, ToolInformation _Tool, string _Label) { throw new NotSupportedException("target not determined"); }
        }

        /// <summary>Tool number of the active tool value (<see cref="ActiveToolValue.ActiveToolNumber"/>).</summary>
        protected static class GetActiveToolValueCommand
        {
            internal static int Run(ActiveToolValue _Value) { return _Value.ActiveToolNumber; }
        }

        /// <summary>Corrector of the active tool value (<see cref="ActiveToolValue.ActiveGeometry"/>).</summary>
        protected static class GetActiveToolOffset
        {
            internal static int Run(ActiveToolValue _Value) { return _Value.ActiveGeometry; }
        }

        #endregion

        #region Messages and stations of the machine variants

        /// <summary>Keys of the cycle's messages (each its own name: the Swiss DECO variant writes one of them as a literal) and their texts, which are not part of the source.</summary>
        protected sealed class GuiMessages
        {
            internal const string ISOAnalyzerG903_CHANGE_TURRET_INDEXING = nameof(ISOAnalyzerG903_CHANGE_TURRET_INDEXING);
            internal const string ISOAnalyzerG903_INVALID_TOOL_INDEXING = nameof(ISOAnalyzerG903_INVALID_TOOL_INDEXING);
            internal const string ISOAnalyzerG903_INVALID_TOOL_INDEX = nameof(ISOAnalyzerG903_INVALID_TOOL_INDEX);

            internal static readonly GuiMessages Instance = new GuiMessages();

            internal string this[string _Key] { get { throw new NotSupportedException("Text " + _Key + " is not available."); } }
        }

        /// <summary>Stations of the Swiss DECO tool systems: values no caller shows.</summary>
        protected static class SwissDECO
        {
            internal static class E_Station
            {
                internal static int PickUp { get { throw Hidden(nameof(PickUp)); } }
                internal static int PickUpMUP { get { throw Hidden(nameof(PickUpMUP)); } }
            }
        }

        /// <summary>Station assignment of the tools; no caller shows where it is kept.</summary>
        protected static class G903_BASE_Validation
        {
            internal static bool CheckStationIsAssigned(uint _ToolAndCorrectionIndex, int _Station) { throw new NotSupportedException("target not determined"); }
        }

        #endregion

        #region Channels

        /// <summary>Channel the cycle runs in.</summary>
        protected sealed class ChannelsManager
        {
            internal static readonly ChannelsManager Instance = new ChannelsManager();

            /// <summary>Interpretation data of the cycle's active channel.</summary>
            internal InterpretationDataChannel ResolveServerMainChannel(G903_BASE_ToolIndexing _Function)
            {
                return _Function.InterpretationDataGeneral.InterpretionDataChannels[_Function.InterpretationDataGeneral.ActiveChannel];
            }
        }

        /// <summary>Axis indexes of the channels; no caller shows where they are kept.</summary>
        protected sealed class ChannelsCommandExecutor
        {
            internal static readonly ChannelsCommandExecutor Instance = new ChannelsCommandExecutor();

            internal ChannelInformationTable ChannelsInformation { get; } = new ChannelInformationTable();

            internal sealed class ChannelInformationTable
            {
                internal ChannelInformation this[int _Channel] { get { return new ChannelInformation(); } }
            }

            internal sealed class ChannelInformation
            {
                internal int GetAxisIndexValue(string _AxisName) { throw new NotSupportedException("target not determined"); }
            }
        }

        #endregion

        #region Ray correction (CorrectionRayIfNecessary)

        /// <summary>Machine configuration value of the given name; no caller shows where it is read.</summary>
        protected double GetMCParamValueA(string _Name)
        {
            throw new NotSupportedException("target not determined");
        }

        /// <summary>Base names of the axes; the cycle names the same axes "X", "Y" and "Z".</summary>
        protected static class AxisNamesInfo
        {
            internal const string AxisName_X = "X";
            internal const string AxisName_Y = "Y";
            internal const string AxisName_Z = "Z";
        }

        /// <summary>Which arm axes a name stands for; no caller shows the rule.</summary>
        protected static class ERS
        {
            internal static bool AxisVisioX(string _AxisName) { throw new NotSupportedException("target not determined"); }
            internal static bool AxisVisioY(string _AxisName) { throw new NotSupportedException("target not determined"); }
            internal static bool AxisVisioZ(string _AxisName) { throw new NotSupportedException("target not determined"); }
        }

        /// <summary>Calculator and axes helpers of the cycle.</summary>
        protected static class MacroFunctions
        {
            internal static FunctionsCalculatorInterpreter GetFunctionsCalculatorInterpreter(G903_BASE_ToolIndexing _Function) { return new FunctionsCalculatorInterpreter(_Function); }
            internal static FunctionsAxesInterpreter GetFunctionsAxesInterpreter(G903_BASE_ToolIndexing _Function) { return new FunctionsAxesInterpreter(_Function); }
        }

        protected sealed class FunctionsCalculatorInterpreter
        {
            private readonly G903_BASE_ToolIndexing m_Function;

            internal FunctionsCalculatorInterpreter(G903_BASE_ToolIndexing _Function) { m_Function = _Function; }

            /// <summary>Current absolute position of the axis (<see cref="MacroFunctionBase.AbsoluePosition"/>).</summary>
            internal double AxesGetCurrentPosition(AxisRegister _Register) { return m_Function.AbsoluePosition(_Register); }

            /// <summary>TCP offset from the TCP offsets, type and option; no caller shows the rule.</summary>
            internal double TCP_Enabled(double _OffsetY, double _OffsetZ, double _Type, double _ExtraOption) { throw new NotSupportedException("target not determined"); }

            /// <summary>Tool geometry value asked from the machine configuration; no caller shows where it is read.</summary>
            internal double DO_ExistInputToolOut_AskToMCToolGeom(bool _Exist, int _Input, int _Geometry) { throw new NotSupportedException("target not determined"); }
        }

        protected sealed class FunctionsAxesInterpreter
        {
            private readonly G903_BASE_ToolIndexing m_Function;

            internal FunctionsAxesInterpreter(G903_BASE_ToolIndexing _Function) { m_Function = _Function; }

            /// <summary>Register of the named axis (<see cref="MacroFunctionBase.SearchAxisRegister"/>).</summary>
            internal AxisRegister AxesConnectedGetAxis(string _AxisName) { return m_Function.SearchAxisRegister(_AxisName); }
        }

        #endregion
    }
}
