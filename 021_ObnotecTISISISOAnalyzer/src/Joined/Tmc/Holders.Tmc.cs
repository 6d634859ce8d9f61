// Forwarding holders the TMC functions call (PartIdentificationGraving, ProgramInitialisationCuttingC1 and their
// neighbours), each written from its name, types and call sites.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Singletons
{
    // results
    internal static partial class InstanceHolder1183
    {
        internal static IList<ActionBlock> GetActionBlocks(InterpreterResult _Result) { return _Result.ActionBlocks; }
        internal static IEnumerable<ActionBlock> cf6634c085baac62efd032da7b280bcf7(InterpreterResult _Result) { return _Result.ActionBlocks; }
    }

    internal static partial class SelfHolder0892
    {
        internal static List<InterpreterException> GetExceptions(InterpreterResult _Result) { return _Result.Errors; }
        internal static IEnumerable<InterpreterException> cf6634c085baac62efd032da7b280bcf7(InterpreterResult _Result) { return _Result.Errors; }
    }

    internal static partial class InstanceHolder0286
    {
        internal static IEnumerable<InterpreterException> cf6634c085baac62efd032da7b280bcf7(InterpreterResult _Result) { return _Result.Warnings; }
    }

    internal static partial class InstanceHolder0974
    {
        internal static void Add(IList<ActionBlock> _ActionBlocks, ActionBlock _ActionBlock) { _ActionBlocks.Add(_ActionBlock); }
    }

    internal static partial class ExceptionListAdder
    {
        internal static void Add(List<InterpreterException> _Exceptions, InterpreterException _Exception) { _Exceptions.Add(_Exception); }
    }

    internal static partial class Holder44
    {
        internal static object[] JoinParameters(List<object> _Parameters) { return _Parameters.ToArray(); }
    }

    internal static partial class Holder51
    {
        internal static InterpreterException CreateException(string _Message, object[] _Values) { return new InterpreterException(_Message, _Values); }
    }

    internal static partial class InstanceHolder562
    {
        internal static void SetFunctionWithError(InterpreterException _Exception, CodeElement _CodeElement) { _Exception.CodeElement = _CodeElement; }
    }

    // functions and their parameters
    internal static partial class Sentinel52
    {
        internal static Block GetBlock(SimpleFunction _Function) { return _Function.Block; }
        internal static CodeElement ToFunctionCall(SimpleFunction _Function) { return _Function.CodeElement; }
        internal static SimpleFunction ToFunction(SimpleFunction _Function) { return _Function; }
    }

    internal static partial class StaticHolder0292
    {
        internal static void SetDefaultFunction(SimpleFunction _Function, SimpleFunction _Context) { _Function.AssignTMCContext(_Context); }
    }

    internal static partial class SingletonHolder018
    {
        internal static IEnumerable<InterpreterResult> Interpret(SimpleFunction _Function, InterpretationDataGeneral _InterpretationData) { return _Function.Interprete(_InterpretationData); }
    }

    internal static partial class InstanceHolder0843
    {
        internal static FunctionParameter<double> CreateValue(string _Name, double _Value, CodeElement _CodeElement) { return new FunctionParameter<double>(_Name, _Value, _CodeElement); }
        internal static FunctionParameter<double> CreateParameter(string _Name, double _Value, CodeElement _CodeElement) { return new FunctionParameter<double>(_Name, _Value, _CodeElement); }
    }

    internal static partial class StaticHolder004
    {
        internal static bool IsPresent(ref double? _Value) { return _Value.HasValue; }
    }

    internal static partial class InstanceHolder0803
    {
        internal static void AddDeclaredParameter(IDictionary<string, FunctionParameter<double>> _Parameters, string _Name, FunctionParameter<double> _Parameter) { _Parameters[_Name] = _Parameter; }
    }

    internal static partial class StaticHolder052
    {
        internal static IDictionary<string, FunctionParameter<double>> GetParameters(MoveFunctionBase _Function) { return _Function.Parameters; }
    }

    internal static partial class InstanceHolder887
    {
        internal static void AddParameter(MoveFunction _Function, FunctionParameter<double> _Feed) { _Function.Feed = _Feed; }
    }

    internal static partial class SelfInstanceHolder069
    {
        internal static void AddParameter(MoveFunctionBase _Function, FunctionParameter<double> _Parameter) { _Function.Parameters[_Parameter.ParameterName] = _Parameter; }
    }

    internal static partial class SelfHolder069
    {
        internal static void AddParameter(MoveFunctionBase _Function, FunctionParameter<double> _Parameter) { _Function.Parameters[_Parameter.ParameterName] = _Parameter; }
    }

    internal static partial class FeedParameterWriter
    {
        internal static void AddParameter(MoveFunctionBase _Function, FunctionParameter<double> _Parameter) { _Function.Parameters[_Parameter.ParameterName] = _Parameter; }
    }

    internal static partial class SingletonHolder1005
    {
        internal static NormalLinearMove CreateNormalLinearMove() { return new NormalLinearMove(); }
    }

    internal static partial class SelfHolder0732
    {
        internal static CWCircularMoveFunction CreateClockwiseCircularMove() { return new CWCircularMoveFunction(); }
    }

    internal static partial class SingletonHolder0533
    {
        internal static CCWCircularMoveFunction CreateCounterClockwiseCircularMove() { return new CCWCircularMoveFunction(); }
    }

    internal static partial class InstanceHolder0396
    {
        internal static AddingShiftingG52 Create() { return new AddingShiftingG52(); }
    }

    internal static partial class InstanceHolder723
    {
        internal static void Apply(AddingShiftingG52 _Function, FunctionParameter<double> _Shift) { _Function.XShifting = _Shift; }
    }

    internal static partial class InstanceHolder644
    {
        internal static void Apply(AddingShiftingG52 _Function, FunctionParameter<double> _Shift) { _Function.YShifting = _Shift; }
    }

    internal static partial class StaticHolder112
    {
        internal static void Apply(AddingShiftingG52 _Function, FunctionParameter<double> _Shift) { _Function.ZShifting = _Shift; }
    }

    internal static partial class InstanceHolder586
    {
        internal static void Apply(AddingShiftingG52 _Function, FunctionParameter<double> _Shift) { _Function.CShifting = _Shift; }
    }

    internal static partial class CylindricalInterpolationHolder
    {
        internal static CylindricalInterpolationFunction Create() { return new CylindricalInterpolationFunction(); }
    }

    internal static partial class SingletonHolder0934
    {
        internal static void AddArgument(CylindricalInterpolationFunction _Function, FunctionParameter<double> _Radius) { _Function.PartRadius = _Radius; }
    }

    internal static partial class Dogwood
    {
        internal static ThreeMCodeFunctionISO Create() { return new ThreeMCodeFunctionISO(); }
    }

    internal static partial class SingletonHolder029
    {
        internal static void AddCode(ThreeMCodeFunctionBase _Function, int _Code) { _Function.FirstCode = _Code; }
    }

    // axes
    internal static partial class SingletonHolder0945
    {
        internal static AxisRegister GetAxisRegister(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return _Data.SearchAxisRegister(_Channel, _Direction); }
    }

    internal static partial class InstanceHolder395
    {
        internal static double GetCommandedPosition(AxisRegister _Register) { return _Register.Position.ProgramCoordinate; }
    }

    internal static partial class StaticHolder097
    {
        internal static double Abs(double _Value) { return Math.Abs(_Value); }
    }

    internal static partial class ChannelValue
    {
        internal static Channel cf6634c085baac62efd032da7b280bcf7(Channel _Channel) { return _Channel; }
    }

    internal static partial class SpriteHolder
    {
        internal static int cf6634c085baac62efd032da7b280bcf7(Channel _Channel) { return _Channel.ChannelNumber; }
    }

    // parameters of the part identification engraving (G989)
    internal static partial class SingletonHolder0162 { internal static FunctionParameter<double> GetParameter(PartIdentificationGraving _Function) { return _Function.PositionX; } }
    internal static partial class Holder101 { internal static FunctionParameter<double> GetParameter(PartIdentificationGraving _Function) { return _Function.PositionY; } }
    internal static partial class TokenHolder119 { internal static FunctionParameter<double> GetParameter(PartIdentificationGraving _Function) { return _Function.PositionZ; } }
    internal static partial class InstanceHolder0311 { internal static FunctionParameter<double> GetParameter(PartIdentificationGraving _Function) { return _Function.SpindlePosition; } }
    internal static partial class ParameterHolder { internal static FunctionParameter<int> GetParameter(PartIdentificationGraving _Function) { return _Function.NumberDirection; } }
    internal static partial class SingletonHolder0892 { internal static FunctionParameter<int> GetParameter(PartIdentificationGraving _Function) { return _Function.DataType; } }
    internal static partial class TokenHolder24 { internal static FunctionParameter<int> GetParameter(PartIdentificationGraving _Function) { return _Function.GravingType; } }
    internal static partial class SingletonHolder1166 { internal static FunctionParameter<int> GetParameter(PartIdentificationGraving _Function) { return _Function.MirrorMode; } }
    internal static partial class LocaleTable { internal static FunctionParameter<int> GetParameter(PartIdentificationGraving _Function) { return _Function.MachiningMode; } }
    internal static partial class InstanceHolder082 { internal static FunctionParameter<double> GetParameter(PartIdentificationGraving _Function) { return _Function.GravingFeed; } }
    internal static partial class SelfHolder046 { internal static FunctionParameter<double> GetParameter(PartIdentificationGraving _Function) { return _Function.FeedForDepth; } }
    internal static partial class InstanceHolder71 { internal static FunctionParameter<double> GetParameter(PartIdentificationGraving _Function) { return _Function.GravingDepth; } }
    internal static partial class InstanceHolder1172 { internal static FunctionParameter<double> GetParameter(PartIdentificationGraving _Function) { return _Function.NumberHeight; } }
    internal static partial class InstanceHolder685 { internal static FunctionParameter<double> GetParameter(PartIdentificationGraving _Function) { return _Function.NumberWidth; } }
    // ProgramInitialisationCuttingC1 (its neighbour ProgramInitialisationCuttingC2 makes the same calls directly)
    internal static partial class SelfHolder0232
    {
        internal static void Declare(SimpleFunction _Function, int _Ident) { _Function.SetValue(SimpleFunction.IdentProperty, _Ident); }
    }

    internal static partial class SelfInstanceHolder041
    {
        internal static void Assign(InterpreterResult _Result, SimpleFunction _Function) { _Result.Function = _Function; }
    }

    internal static partial class SelfInstanceHolder086
    {
        internal static void SetStart(InterpreterResult _Result, InterpretationDataGeneral _State) { _Result.StartState = _State; }
    }

    internal static partial class LabelHolder
    {
        internal static void SetEnd(InterpreterResult _Result, InterpretationDataGeneral _State) { _Result.EndState = _State; }
    }

    internal static partial class InstanceHolder0404
    {
        internal static InterpretationDataGeneral Capture(InterpretationDataGeneral _State) { return _State.GenerateSnapshotState(); }
    }

    internal static partial class ToggleKnob
    {
        internal static double GetValue(InterpretationDataGeneral _Data, string _VariableName, double _DefaultValue) { return _Data.GetNumberValue(_VariableName, _DefaultValue); }
    }

    internal static partial class ToolDictionarySource
    {
        internal static IDictionary<int, ToolInformation> GetToolTable(MachineDefinition _Machine) { return _Machine.ToolInformations; }
    }

    internal static partial class InstanceHolder156
    {
        internal static IDictionary<string, GeometryValues> GetParameters(ToolInformation _Tool) { return _Tool.GeometryValues; }
    }

    internal static partial class InstanceHolder275
    {
        internal static Tuple<int, Axis> FindAxis(InterpretationDataChannel _Channel, EnumAxisDirection _Direction) { return _Channel.SearchChannelAxis(_Direction); }
    }

    internal static partial class InstanceHolder836
    {
        internal static double GetValue(GeometryValues _Values) { return _Values.GetGlobalGeometry(); }
    }

    internal static partial class Rue
    {
        internal static MachineDefinition GetMachine(MachineDefinition _Machine) { return _Machine; }
    }

    internal static partial class MaterialHolder
    {
        internal static Channel GetChannel(MachineDefinition _Machine, int _Channel) { return _Machine.Channels[_Channel]; }
    }

    internal static partial class Steppe
    {
        internal static EnumAxisDirection GetToolParameter(Axis _Axis) { return _Axis.Direction; }
    }

    internal static partial class SpriteHolder
    {
        internal static int GetDriveValue(Axis _Axis) { return _Axis.PathNumber; }
    }

    internal static partial class LayoutHolder
    {
        internal static AxisRegister FindRegister(InterpretationDataGeneral _Data, int _Channel, string _Name) { return _Data.SearchAxisRegister(_Channel, _Name); }
    }

    internal static partial class SingletonHolder0652
    {
        internal static void Store(InterpretationDataGeneral _Data, VariableValue _Value, bool _IsVariable1To33) { _Data.SetVariableValue(_Value, _IsVariable1To33); }
    }

    internal static partial class InstanceHolder0026
    {
        internal static double Calculate(double _Value, double _Power) { return Math.Pow(_Value, _Power); }
    }

    internal static partial class Sentinel52
    {
        internal static Block GetSource(SimpleFunction _Function) { return _Function.Block; }
    }

    internal static partial class InstanceHolder562
    {
        internal static void SetSource(InterpreterException _Exception, Block _Block) { _Exception.Block = _Block; }
    }

    internal static partial class SingletonHolder018
    {
        internal static IEnumerable<InterpreterResult> Interprete(SimpleFunction _Function, InterpretationDataGeneral _State) { return _Function.Interprete(_State); }
    }
}
