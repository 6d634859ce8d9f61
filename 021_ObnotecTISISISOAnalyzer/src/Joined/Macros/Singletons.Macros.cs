using System.Collections.Generic;
using System.Text;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Singletons
{
    // Forwarding holders the macro base (src/Macros/MacroFunctionBase.*.cs) calls; each forwards to the
    // member its name, its types and its call site point to. They are partial: the cycles, the
    // trajectory computer and the languages declare other members of the same holders.

    // --- lists and results the macro builds (MacroFunctionBase.InterpreteAndModalState.cs, Interprete) ---

    /// <summary>New, empty list of results.</summary>
    internal static partial class StaticHolder025
    {
        internal static List<InterpreterResult> Invoke() { return new List<InterpreterResult>(); }
    }

    /// <summary>New, empty stack of pushed interpretation states.</summary>
    internal static partial class InstanceHolder52
    {
        internal static List<InterpretationDataGeneral> Invoke() { return new List<InterpretationDataGeneral>(); }
    }

    /// <summary>New, empty result.</summary>
    internal static partial class Lagoon2
    {
        internal static InterpreterResult Invoke() { return new InterpreterResult(); }
    }

    /// <summary>Adds a result to a list of results.</summary>
    internal static partial class InstanceHolder0953
    {
        internal static void Apply(List<InterpreterResult> _Results, InterpreterResult _Result) { _Results.Add(_Result); }
    }

    /// <summary>Records the function a result comes from (<see cref="InterpreterResult.Function"/>).</summary>
    internal static partial class SelfInstanceHolder041
    {
        internal static void Apply(InterpreterResult _Result, MacroFunctionBase _Function) { _Result.Function = _Function; }
    }

    /// <summary>Records the state before the function (<see cref="InterpreterResult.StartState"/>).</summary>
    internal static partial class SelfInstanceHolder086
    {
        internal static void Apply(InterpreterResult _Result, InterpretationDataGeneral _State) { _Result.StartState = _State; }
    }

    /// <summary>Records the state after the function (<see cref="InterpreterResult.EndState"/>).</summary>
    internal static partial class LabelHolder
    {
        internal static void Apply(InterpreterResult _Result, InterpretationDataGeneral _State) { _Result.EndState = _State; }
    }

    /// <summary>Snapshot of an interpretation state (<see cref="InterpretationDataGeneral.GenerateSnapshotState"/>).</summary>
    internal static partial class InstanceHolder0404
    {
        internal static InterpretationDataGeneral Apply(InterpretationDataGeneral _State) { return _State.GenerateSnapshotState(); }
    }

    /// <summary>Binds the macro to the state it interprets (<see cref="MacroFunctionBase.InterpretationDataGeneral"/>).</summary>
    internal static partial class InstanceHolder906
    {
        internal static void Invoke(MacroFunctionBase _Function, InterpretationDataGeneral _State) { _Function.InterpretationDataGeneral = _State; }
    }

    /// <summary>Sets whether the macro produces post-processor output (MacroFunctionBase.PostProcessor).</summary>
    internal static partial class InstanceHolder1058
    {
        internal static void Invoke(MacroFunctionBase _Function, bool _PostProcessor) { MacroFunctionBase.MacroAccess.SetPostProcessor(_Function, _PostProcessor); }
    }

    /// <summary>True while the macro produces post-processor output (MacroFunctionBase.PostProcessor).</summary>
    internal static partial class StaticHolder0522
    {
        internal static bool Invoke(MacroFunctionBase _Function) { return MacroFunctionBase.MacroAccess.GetPostProcessor(_Function); }

        internal static bool Call(MacroFunctionBase _Function) { return MacroFunctionBase.MacroAccess.GetPostProcessor(_Function); }
    }

    /// <summary>Runs the body of the macro (MacroFunctionBase.InterpreteFunction).</summary>
    internal static partial class FunctionInvoker
    {
        internal static void Apply(MacroFunctionBase _Function) { MacroFunctionBase.MacroAccess.InterpreteFunction(_Function); }
    }

    /// <summary>Exceptions recorded on a result (<see cref="InterpreterResult.Exceptions"/>).</summary>
    internal static partial class SelfHolder0892
    {
        internal static List<InterpreterException> Apply(InterpreterResult _Result) { return _Result.Exceptions; }
    }

    /// <summary>Adds an exception to a list of exceptions.</summary>
    internal static partial class ExceptionListAdder
    {
        internal static void Apply(List<InterpreterException> _Exceptions, InterpreterException _Exception) { _Exceptions.Add(_Exception); }
    }

    /// <summary>Merges the results of a function the macro ran into the macro's own result (MacroFunctionBase.GetResults).</summary>
    internal static partial class InterpreterResultSink
    {
        internal static void Invoke(MacroFunctionBase _Function, IList<InterpreterResult> _Results) { MacroFunctionBase.MacroAccess.GetResults(_Function, _Results); }

        internal static void Call(MacroFunctionBase _Function, IList<InterpreterResult> _Results) { MacroFunctionBase.MacroAccess.GetResults(_Function, _Results); }
    }

    // --- post-processor data and output (MacroFunctionBase.InterpreteAndModalState.cs, .BlockPrologueAndEpilogue.cs) ---

    /// <summary>True when the machine post-processes through PTO (<see cref="MachineDefinition.PtoPostProcessor"/>).</summary>
    internal static partial class SingletonHolder72
    {
        internal static bool Apply(MachineDefinition _Machine) { return _Machine.PtoPostProcessor; }
    }

    /// <summary>Step being interpreted (<see cref="InterpretationDataGeneral.CurrentIsoSynchroStep"/>).</summary>
    internal static partial class InstanceHolder0096
    {
        internal static ISOSynchroStep Apply(InterpretationDataGeneral _State) { return _State.CurrentIsoSynchroStep; }
    }

    /// <summary>Post-processor entries of a step (<see cref="ISOSynchroStep.PostProcessorDatas"/>).</summary>
    internal static partial class StaticHolder0142
    {
        internal static List<PostProcessorData> Apply(ISOSynchroStep _Step) { return _Step.PostProcessorDatas; }
    }

    /// <summary>Hands a post-processor entry to the macro (<see cref="MacroFunctionBase.PostProcessorData"/>).</summary>
    internal static partial class InstanceHolder0802
    {
        internal static void Invoke(MacroFunctionBase _Function, PostProcessorData _Data) { _Function.PostProcessorData = _Data; }
    }

    /// <summary>Post-processor entry of the macro (<see cref="MacroFunctionBase.PostProcessorData"/>).</summary>
    internal static partial class StaticHolder0272
    {
        internal static PostProcessorData Invoke(MacroFunctionBase _Function) { return _Function.PostProcessorData; }

        internal static PostProcessorData Call(MacroFunctionBase _Function) { return _Function.PostProcessorData; }
    }

    /// <summary>ISO code text of a post-processor entry (<see cref="PostProcessorData.ISOCode"/>).</summary>
    internal static partial class SingletonHolder0445
    {
        internal static StringBuilder Apply(PostProcessorData _Data) { return _Data.ISOCode; }
    }

    /// <summary>Error text of a post-processor entry (<see cref="PostProcessorData.Error"/>).</summary>
    internal static partial class Holder04
    {
        internal static StringBuilder Apply(PostProcessorData _Data) { return _Data.Error; }
    }

    /// <summary>Starts a new line (block) of text.</summary>
    internal static partial class DefaultHolder14
    {
        internal static void Apply(StringBuilder _Text) { _Text.AppendLine(); }
    }

    /// <summary>Appends to a text.</summary>
    internal static partial class SingletonHolder0032
    {
        internal static StringBuilder Apply(StringBuilder _Text, string _Value) { return _Text.Append(_Value); }
    }

    // --- functions the macro builds and runs (MacroFunctionBase.InterpreteAndModalState.cs, .BlockPrologueAndEpilogue.cs) ---

    /// <summary>Block of the macro (<see cref="SimpleFunction.Block"/>).</summary>
    internal static partial class Sentinel52
    {
        internal static Block Invoke(MacroFunctionBase _Function) { return _Function.Block; }

        internal static Block Call(MacroFunctionBase _Function) { return _Function.Block; }
    }

    /// <summary>Ties a function the macro builds to a block (<see cref="SimpleFunction.Block"/>).</summary>
    internal static partial class StaticHolder0292
    {
        internal static void AssignBlock(SimpleFunction _Function, Block _Block) { _Function.Block = _Block; }
    }

    /// <summary>Interprets a function (<see cref="SimpleFunction.Interprete"/>).</summary>
    internal static partial class SingletonHolder018
    {
        internal static IEnumerable<InterpreterResult> Apply(SimpleFunction _Function, InterpretationDataGeneral _State) { return _Function.Interprete(_State); }
    }

    /// <summary>New ZX plane function (G18).</summary>
    internal static partial class Holder50
    {
        internal static SetZXPlaneFunction Invoke() { return new SetZXPlaneFunction(); }
    }

    /// <summary>Sets the ZC variant of the ZX plane (<see cref="SetZXPlaneFunction.ActivePlaneZC"/>).</summary>
    internal static partial class InstanceHolder862
    {
        internal static void Apply(SetZXPlaneFunction _Function, bool _ZCPlane) { _Function.ActivePlaneZC = _ZCPlane; }
    }

    /// <summary>New YZ plane function (G19).</summary>
    internal static partial class SingletonHolder0265
    {
        internal static SetYZPlaneFunction Invoke() { return new SetYZPlaneFunction(); }
    }

    /// <summary>Sets the CZ variant of the YZ plane (<see cref="SetYZPlaneFunction.ActivePlaneCZ"/>).</summary>
    internal static partial class YzPlaneInitializer
    {
        internal static void Apply(SetYZPlaneFunction _Function, bool _CZPlane) { _Function.ActivePlaneCZ = _CZPlane; }
    }

    /// <summary>New coolant switching function.</summary>
    internal static partial class SelfHolder056
    {
        internal static CoolantEnableDisable Call() { return new CoolantEnableDisable(); }
    }

    /// <summary>First M code of a three-code function (<see cref="ThreeMCodeFunctionBase.FirstCode"/>).</summary>
    internal static partial class SingletonHolder029
    {
        internal static void Apply(ThreeMCodeFunctionBase _Function, int _Code) { _Function.FirstCode = _Code; }
    }

    /// <summary>Second M code of a three-code function (<see cref="ThreeMCodeFunctionBase.SecondCode"/>).</summary>
    internal static partial class StaticHolder1092
    {
        internal static void Apply(ThreeMCodeFunctionBase _Function, int _Code) { _Function.SecondCode = _Code; }
    }

    /// <summary>Third M code of a three-code function (<see cref="ThreeMCodeFunctionBase.ThirdCode"/>).</summary>
    internal static partial class InstanceHolder11311
    {
        internal static void Apply(ThreeMCodeFunctionBase _Function, int _Code) { _Function.ThirdCode = _Code; }
    }

    /// <summary>Switches the coolant on or off (<see cref="CoolantEnableDisable.CoolantEnable"/>).</summary>
    internal static partial class Dell
    {
        internal static void Apply(CoolantEnableDisable _Function, bool _Enable) { _Function.CoolantEnable = _Enable; }
    }

    // --- parameters of the macro (MacroFunctionBase.InterpreteAndModalState.cs) ---

    /// <summary>Parameters of the macro (<see cref="MacroFunctionBase.Parameters"/>).</summary>
    internal static partial class DateRange
    {
        internal static IDictionary<string, FunctionParameter> Invoke(MacroFunctionBase _Function) { return _Function.Parameters; }
    }

    /// <summary>True when a parameter of that name is stored.</summary>
    internal static partial class InstanceHolder162
    {
        internal static bool Apply(IDictionary<string, FunctionParameter> _Parameters, string _Name) { return _Parameters.ContainsKey(_Name); }
    }

    /// <summary>The parameter stored under that name.</summary>
    internal static partial class InstanceHolder1165
    {
        internal static FunctionParameter Apply(IDictionary<string, FunctionParameter> _Parameters, string _Name) { return _Parameters[_Name]; }
    }

    /// <summary>True when the parameter was given in the block (<see cref="FunctionParameter.HasValue"/>).</summary>
    internal static partial class SelfHolder0052
    {
        internal static bool Negate(FunctionParameter _Parameter) { return _Parameter.HasValue; }
    }

    /// <summary>True when the parameter holds a value (<see cref="FunctionParameter.HasVariable"/>).</summary>
    internal static partial class MessageHolder
    {
        internal static bool Apply(FunctionParameter _Parameter) { return _Parameter.HasVariable; }
    }

    // --- modal state stack (MacroFunctionBase.InterpreteAndModalState.cs, PushModalState / PopModalState) ---

    /// <summary>Number of pushed states.</summary>
    internal static partial class StaticHolder0432
    {
        internal static int Apply(List<InterpretationDataGeneral> _States) { return _States.Count; }
    }

    /// <summary>Pushed state at the given position.</summary>
    internal static partial class SingletonHolder0875
    {
        internal static InterpretationDataGeneral Apply(List<InterpretationDataGeneral> _States, int _Index) { return _States[_Index]; }
    }

    /// <summary>Pushes a state.</summary>
    internal static partial class InstanceHolder0373
    {
        internal static void Apply(List<InterpretationDataGeneral> _States, InterpretationDataGeneral _State) { _States.Add(_State); }
    }

    /// <summary>Removes a pushed state.</summary>
    internal static partial class InstanceHolder435
    {
        internal static void Apply(List<InterpretationDataGeneral> _States, InterpretationDataGeneral _State) { _States.Remove(_State); }
    }

    /// <summary>Feed mode of a channel (<see cref="InterpretationDataChannel.FeedMode"/>).</summary>
    internal static partial class FeedModeReader
    {
        internal static EnumFeedMode Apply(InterpretationDataChannel _Channel) { return _Channel.FeedMode; }
        internal static EnumFeedMode Read(InterpretationDataChannel _Channel) { return _Channel.FeedMode; }
    }

    /// <summary>Sets the feed mode of a channel (<see cref="InterpretationDataChannel.FeedMode"/>).</summary>
    internal static partial class Dispatcher
    {
        internal static void Apply(InterpretationDataChannel _Channel, EnumFeedMode _FeedMode) { _Channel.FeedMode = _FeedMode; }
    }

    /// <summary>Plane of a channel (<see cref="InterpretationDataChannel.ISOPlane"/>).</summary>
    internal static partial class InstanceHolder10111
    {
        internal static Obnotec.ISIS.ISOAnalyzer.Data.EnumISOPlane Apply(InterpretationDataChannel _Channel) { return _Channel.ISOPlane; }
    }

    /// <summary>Sets the plane of a channel (<see cref="InterpretationDataChannel.ISOPlane"/>).</summary>
    internal static partial class ResolverHolder
    {
        internal static void Apply(InterpretationDataChannel _Channel, Obnotec.ISIS.ISOAnalyzer.Data.EnumISOPlane _Plane) { _Channel.ISOPlane = _Plane; }
    }

    /// <summary>Distance mode of a channel: true when moves are incremental (<see cref="InterpretationDataChannel.RelativeMoveEnabled"/>).</summary>
    internal static partial class InstanceHolder1178
    {
        internal static bool Apply(InterpretationDataChannel _Channel) { return _Channel.RelativeMoveEnabled; }
    }

    /// <summary>Sets the distance mode of a channel (<see cref="InterpretationDataChannel.RelativeMoveEnabled"/>).</summary>
    internal static partial class InstanceHolder945
    {
        internal static void Apply(InterpretationDataChannel _Channel, bool _Relative) { _Channel.RelativeMoveEnabled = _Relative; }
    }

    /// <summary>Energy optimization of a channel (<see cref="InterpretationDataChannel.EnergyOptimization"/>).</summary>
    internal static partial class SingletonHolder068
    {
        internal static bool Apply(InterpretationDataChannel _Channel) { return _Channel.EnergyOptimization; }
    }

    /// <summary>Sets the energy optimization of a channel (<see cref="InterpretationDataChannel.EnergyOptimization"/>).</summary>
    internal static partial class InstanceHolder354
    {
        internal static void Apply(InterpretationDataChannel _Channel, bool _Active) { _Channel.EnergyOptimization = _Active; }
    }

    /// <summary>Exact stop mode of a channel (<see cref="InterpretationDataChannel.ExactStop"/>).</summary>
    internal static partial class InstanceHolder0055
    {
        internal static bool Apply(InterpretationDataChannel _Channel) { return _Channel.ExactStop; }
    }

    /// <summary>Sets the exact stop mode of a channel (<see cref="InterpretationDataChannel.ExactStop"/>).</summary>
    internal static partial class Sentinel27
    {
        internal static void Apply(InterpretationDataChannel _Channel, bool _ExactStop) { _Channel.ExactStop = _ExactStop; }
    }

    /// <summary>Tilted working plane mode of a channel (<see cref="InterpretationDataChannel.TWPModeActive"/>).</summary>
    internal static partial class SingletonHolder0202
    {
        internal static bool Apply(InterpretationDataChannel _Channel) { return _Channel.TWPModeActive; }
    }

    /// <summary>Sets the tilted working plane mode of a channel (<see cref="InterpretationDataChannel.TWPModeActive"/>).</summary>
    internal static partial class FrameAssigner
    {
        internal static void Apply(InterpretationDataChannel _Channel, bool _Active) { _Channel.TWPModeActive = _Active; }
    }

    /// <summary>Energy optimization switched on again after a pop (MacroFunctionBase.ActivateEnergyOptimization).</summary>
    internal static partial class InstanceHolder0213
    {
        internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.MacroAccess.ActivateEnergyOptimization(_Function); }
    }

    /// <summary>Feed per revolution switched on again after a pop (MacroFunctionBase.G95).</summary>
    internal static partial class MotionEnder
    {
        internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.MacroAccess.G95(_Function); }
    }

    // --- errors (MacroFunctionBase.InterpreteAndModalState.cs, SetError) ---

    /// <summary>New interpreter exception with the given message and values.</summary>
    internal static partial class Holder51
    {
        internal static InterpreterException Invoke(string _Message, object[] _Values) { return new InterpreterException(_Message, _Values); }
    }

    /// <summary>The values of a message as an array.</summary>
    internal static partial class Holder44
    {
        internal static object[] Apply(List<object> _Values) { return _Values.ToArray(); }
    }

    /// <summary>Ties an exception to the block it was raised in (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.Block"/>).</summary>
    internal static partial class InstanceHolder562
    {
        internal static void Apply(InterpreterException _Exception, Block _Block) { _Exception.Block = _Block; }
    }

    // --- predicates of MacroFunctionBase.Matchers.cs ---

    /// <summary>Number (key) of a channel entry.</summary>
    internal static partial class InstanceHolder353
    {
        internal static int GetChannelType(ref KeyValuePair<int, InterpretationDataChannel> _Channel) { return _Channel.Key; }
        internal static int GetKey(ref KeyValuePair<int, InterpretationDataChannel> _Channel) { return _Channel.Key; }
    }

    /// <summary>True when the tool system has an identifier (is set).</summary>
    internal static partial class ToolSystemTypeCheck
    {
        internal static bool HasSystemType(ToolSystemInformation _ToolSystem) { return _ToolSystem != null; }
    }

    /// <summary>Identifier of a tool system (<see cref="ToolSystemInformation.Identifier"/>).</summary>
    internal static partial class ToolSystemTypeReader
    {
        internal static int GetSystemType(ToolSystemInformation _ToolSystem) { return _ToolSystem.Identifier; }
    }

    /// <summary>Tool of a tool table entry.</summary>
    internal static partial class ToolEntryReader
    {
        internal static ToolInformation GetToolInformation(ref KeyValuePair<int, ToolInformation> _Entry) { return _Entry.Value; }
    }

    /// <summary>Number (position) of a tool (<see cref="ToolInformation.Position"/>).</summary>
    internal static partial class StaticHolder1042
    {
        internal static int GetToolNumber(ToolInformation _Tool) { return _Tool.Position; }
    }

    /// <summary>Name of an axis (<see cref="MachineElementBase.Name"/>).</summary>
    internal static partial class InstanceHolder345
    {
        internal static string GetAxisName(Axis _Axis) { return _Axis.Name; }
    }

    // --- bar handling macros (MacroFunctionBase.RestoreSpindleStateAndDeburring.cs, .CutBeginBarAndEndBar.cs) ---

    /// <summary>Dwell of the given time (MacroFunctionBase.Dwell).</summary>
    internal static partial class SelfHolder0242
    {
        internal static void AddDwell(MacroFunctionBase _Function, double _Time) { MacroFunctionBase.MacroAccess.Dwell(_Function, _Time); }
    }

    /// <summary>Closes the collet (MacroFunctionBase.CloseCollet).</summary>
    internal static partial class SingletonHolder0383
    {
        internal static void CloseCollet(MacroFunctionBase _Function) { MacroFunctionBase.MacroAccess.CloseCollet(_Function); }

        internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.MacroAccess.CloseCollet(_Function); }
    }

    /// <summary>Stores a value, cut to a whole number, in a nullable counter.</summary>
    internal static partial class SingletonHolder1013
    {
        internal static void Invoke(ref int? _Target, double _Value) { _Target = (int)_Value; }
    }

    internal static partial class BarChangeStart
    {
        internal static void SetDefaultRapidVelocity(MacroFunctionBase _Function) { throw new System.NotSupportedException("The target of BarChangeStart.SetDefaultRapidVelocity is not determined."); }

        internal static void Invoke(MacroFunctionBase _Function) { throw new System.NotSupportedException("The target of BarChangeStart.Invoke is not determined."); }
    }

    internal static partial class Canyon
    {
        internal static void EnableFeedAnticipator(MacroFunctionBase _Function) { throw new System.NotSupportedException("The target of Canyon.EnableFeedAnticipator is not determined."); }
    }

    internal static partial class InstanceHolder0095
    {
        internal static int? GetValue(MacroFunctionBase _Function) { throw new System.NotSupportedException("The target of InstanceHolder0095.GetValue is not determined."); }
    }

    internal static partial class StaticHolder0662
    {
        internal static int? GetValue(MacroFunctionBase _Function) { throw new System.NotSupportedException("The target of StaticHolder0662.GetValue is not determined."); }
    }

    internal static partial class SelfHolder086
    {
        internal static void ResetMaterial(MacroFunctionBase _Function, double? _Value) { throw new System.NotSupportedException("The target of SelfHolder086.ResetMaterial is not determined."); }
    }

    internal static partial class SelfHolder0992
    {
        internal static double GetCurrentGear(MacroFunctionBase _Function, SpindleRegister _Spindle) { throw new System.NotSupportedException("The target of SelfHolder0992.GetCurrentGear is not determined."); }
    }

    internal static partial class SelfHolder118
    {
        internal static void SetReserveMode(MacroFunctionBase _Function) { throw new System.NotSupportedException("The target of SelfHolder118.SetReserveMode is not determined."); }
    }

    internal static partial class SingletonHolder0985
    {
        internal static void SetMaterialSpindleToBeAdvanced(MacroFunctionBase _Function, int _Spindle) { throw new System.NotSupportedException("The target of SingletonHolder0985.SetMaterialSpindleToBeAdvanced is not determined."); }
    }

    internal static partial class SliderHolder
    {
        internal static void SetMaterialSpindle(MacroFunctionBase _Function, int _Spindle, double? _Value) { throw new System.NotSupportedException("The target of SliderHolder.SetMaterialSpindle is not determined."); }
    }

    internal static partial class InstanceHolder166
    {
        internal static void Invoke(MacroFunctionBase _Function) { throw new System.NotSupportedException("The target of InstanceHolder166.Invoke is not determined."); }
    }

    internal static partial class SingletonHolder005
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new System.NotSupportedException("The target of SingletonHolder005.Invoke is not determined."); }
    }

    internal static partial class SingletonHolder0645
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new System.NotSupportedException("The target of SingletonHolder0645.Invoke is not determined."); }
    }

    // --- bar position library (MacroFunctionBaseLibrary/CalculateShiftingLibrary.cs) ---

    internal static partial class TokenHolder99
    {
        internal static double Invoke(InterpretationDataGeneral _Data) { throw new System.NotSupportedException("The target of TokenHolder99.Invoke is not determined."); }
    }

    /// <summary>Tool table of the machine (<see cref="MachineDefinition.ToolInformations"/>).</summary>
    internal static partial class ToolDictionarySource
    {
        internal static IDictionary<int, ToolInformation> Invoke(MachineDefinition _Machine) { return _Machine.ToolInformations; }
    }

    /// <summary>True when the tool table holds that key.</summary>
    internal static partial class SingletonHolder102
    {
        internal static bool Invoke(IDictionary<int, ToolInformation> _Tools, int _Key) { return _Tools.ContainsKey(_Key); }
    }

    /// <summary>Tool stored under that key.</summary>
    internal static partial class ToolDictionaryLookup
    {
        internal static ToolInformation Invoke(IDictionary<int, ToolInformation> _Tools, int _Key) { return _Tools[_Key]; }
    }

    /// <summary>Axis registers of a channel (<see cref="InterpretationDataChannel.AxisRegisters"/>).</summary>
    internal static partial class InstanceHolder0224
    {
        internal static IDictionary<Axis, AxisRegister> Invoke(InterpretationDataChannel _Channel) { return _Channel.AxisRegisters; }
    }

    /// <summary>Axis of an axis register entry.</summary>
    internal static partial class TopicRouter
    {
        internal static Axis Invoke(ref KeyValuePair<Axis, AxisRegister> _Entry) { return _Entry.Key; }
    }

    /// <summary>Direction of an axis (<see cref="Axis.Direction"/>).</summary>
    internal static partial class Steppe
    {
        internal static EnumAxisDirection Invoke(Axis _Axis) { return _Axis.Direction; }
    }

    /// <summary>Register of an axis register entry.</summary>
    internal static partial class SingletonHolder1184
    {
        internal static AxisRegister Invoke(ref KeyValuePair<Axis, AxisRegister> _Entry) { return _Entry.Value; }
    }

    /// <summary>Geometry values of a tool (<see cref="ToolInformation.GeometryValues"/>).</summary>
    internal static partial class InstanceHolder156
    {
        internal static IDictionary<string, GeometryValues> Invoke(ToolInformation _Tool) { return _Tool.GeometryValues; }
    }

    /// <summary>True when the tool has geometry values under that key.</summary>
    internal static partial class InstanceHolder496
    {
        internal static bool Invoke(IDictionary<string, GeometryValues> _Geometry, string _Key) { return _Geometry.ContainsKey(_Key); }
    }

    /// <summary>Geometry values of a tool under that key.</summary>
    internal static partial class AxisOffsetLookup
    {
        internal static GeometryValues Invoke(IDictionary<string, GeometryValues> _Geometry, string _Key) { return _Geometry[_Key]; }
    }

    /// <summary>Position geometry of a tool's geometry values (<see cref="GeometryValues.PositionGeometry"/>).</summary>
    internal static partial class DefaultHolder87
    {
        internal static double Invoke(GeometryValues _Geometry) { return _Geometry.PositionGeometry; }
    }

    // --- SwissSt26Cycle/G964_PP_ST26_Twister.cs ---

    /// <summary>Interpretation data of a channel entry (its value).</summary>
    internal static partial class SingletonHolder088
    {
        internal static InterpretationDataChannel GetValue(ref KeyValuePair<int, InterpretationDataChannel> _Channel) { return _Channel.Value; }
    }

    /// <summary>Feed mode the twister compares the channel's feed mode with.</summary>
    internal static partial class InstanceHolder0916
    {
        internal static EnumFeedMode GetFeedMode(MacroFunctionBase _Function) { throw new System.NotSupportedException("The target of InstanceHolder0916.GetFeedMode is not determined."); }
    }

    /// <summary>Factor the twister divides its rapid feed by: the material spindle speed, as the other members of this holder read it.</summary>
    internal static partial class InstanceHolder1
    {
        internal static double GetFactor(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentSpeedMaterialSpindle(_Function); }
    }

    // --- Functions/Macros/PositionCutting.cs ---

    /// <summary>Text of a packed string (<see cref="StringResources.ReadString"/>).</summary>
    internal static class Translate
    {
        internal static string Translation(int _Id) { return StringResources.ReadString(_Id); }
    }

    // --- TurboMacros/BarFeedAndCuttingChannel2.cs ---

    internal static partial class InstanceHolder0525
    {
        internal static void Register(SimpleFunction _Function, int _Value) { throw new System.NotSupportedException("The target of InstanceHolder0525.Register is not determined."); }
    }

    /// <summary>Sets the tool number of the tool call (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction.ToolNumber"/>).</summary>
    internal static partial class RetryHolder
    {
        internal static void SetToolValue(Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction _Tool, FunctionParameter<int> _Value) { _Tool.ToolNumber = _Value; }
    }

    internal static partial class InstanceHolder0219
    {
        internal static void SetFunctionParameter(Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction _Tool, FunctionParameter<int> _Value) { throw new System.NotSupportedException("The target of InstanceHolder0219.SetFunctionParameter is not determined."); }
    }

    /// <summary>New whole-number parameter of that name holding the value.</summary>
    internal static partial class InstanceHolder0654
    {
        internal static FunctionParameter<int> Create(string _Name, int _Value, CodeElement _CodeElement) { return new FunctionParameter<int>(_Name, _Value, _CodeElement); }
    }

    /// <summary>Adds the action block to the list.</summary>
    internal static partial class InstanceHolder0974
    {
        internal static void AddActionBlock(IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock> _ActionBlocks, Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock _ActionBlock) { _ActionBlocks.Add(_ActionBlock); }
    }

    /// <summary>New parameter of that name holding the value.</summary>
    internal static partial class InstanceHolder0843
    {
        internal static FunctionParameter<double> Create(string _Name, double _Value, CodeElement _CodeElement) { return new FunctionParameter<double>(_Name, _Value, _CodeElement); }
    }

    /// <summary>Sets the parameter of that name in the parameters.</summary>
    internal static partial class InstanceHolder0803
    {
        internal static void SetParameter(IDictionary<string, FunctionParameter<double>> _Parameters, string _Name, FunctionParameter<double> _Parameter) { _Parameters[_Name] = _Parameter; }
    }

    /// <summary>Sets the flag the turbo macro saves with IsChuckContactMovement and restores afterwards.</summary>
    internal static partial class GroupHolder
    {
        internal static void SetFlag(InterpretationDataChannel _Channel, bool _Value) { throw new System.NotSupportedException("The target of GroupHolder.SetFlag is not determined."); }
    }

    /// <summary>Errors of a result (<see cref="InterpreterResult.Errors"/>), as the other members of this holder read them.</summary>
    internal static partial class SelfHolder0892
    {
        internal static List<InterpreterException> GetEntries(InterpreterResult _Result) { return _Result.Errors; }
    }

    /// <summary>Adds the entries to the list.</summary>
    internal static partial class DefaultHolder19
    {
        internal static void AddEntries(List<InterpreterException> _Entries, List<InterpreterException> _Added) { _Entries.AddRange(_Added); }
    }

    internal static partial class LabelHolder
    {
        internal static void SetToolDefinitionData(InterpreterResult _Result, Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboToolDefinitionData _Data) { throw new System.NotSupportedException("The target of LabelHolder.SetToolDefinitionData is not determined."); }
    }
}
