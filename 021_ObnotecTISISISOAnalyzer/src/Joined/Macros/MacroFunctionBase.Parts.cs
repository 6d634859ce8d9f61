using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    // Members the parts of the macro base (src/Macros/MacroFunctionBase.*.cs) call under names the
    // base does not declare. Each forwards to the state the name and its use point to; where neither
    // tells what it would be, it throws NotSupportedException saying so.
    public abstract partial class MacroFunctionBase
    {
        // --- MacroFunctionBase.EmitLinearMove.cs ---

        private MacroGraphicsView m_IModuleGraphics { get { return new MacroGraphicsView(); } }

        private MacroIsoTextWriter m_IConstructor { get { return new MacroIsoTextWriter(); } }

        private MacroIsoDocument m_ISODocument { get { return new MacroIsoDocument(this); } }

        private MacroMoveWriter m_MessageInterface { get { return new MacroMoveWriter(); } }

        private MacroUnitsTreatment m_IUnitsTreatment { get { return new MacroUnitsTreatment(); } }

        private MacroDecimalMethods m_IDecimalMethods { get { return new MacroDecimalMethods(); } }

        private MacroFunctionOptions m_IFunctionOptions { get { return new MacroFunctionOptions(); } }

        private MacroFunctionRunnerView m_IInterpreter { get { return new MacroFunctionRunnerView(); } }

        private MacroResultList m_IList { get { return new MacroResultList(); } }

        private sealed class MacroGraphicsView
        {
            /// <summary>True while the macro writes post-processor text (<see cref="PostProcessor"/>).</summary>
            internal bool IsEntity(MacroFunctionBase _Function) { return _Function.PostProcessor; }
        }

        private sealed class MacroIsoDocument
        {
            private readonly MacroFunctionBase m_Function;

            internal MacroIsoDocument(MacroFunctionBase _Function) { this.m_Function = _Function; }

            /// <summary>ISO text of the macro (<see cref="PostProcessorData"/>).</summary>
            internal StringBuilder CurrentBlock() { return this.m_Function.PostProcessorData.ISOCode; }
        }

        private sealed class MacroIsoTextWriter
        {
            /// <summary>Starts a new ISO block.</summary>
            internal void AddNewBlock(StringBuilder _Block) { _Block.AppendLine(); }

            /// <summary>Writes the line number of the block.</summary>
            internal void AddLineNumber(StringBuilder _Block, string _Text) { _Block.Append(_Text); }

            /// <summary>Writes a word: its address and its value.</summary>
            internal void AddFunctionCode(StringBuilder _Block, string _Code, string _Value) { _Block.Append(_Code).Append(_Value); }
        }

        private sealed class MacroMoveWriter
        {
            /// <summary>Writes the value as the move's word of that axis.</summary>
            internal void AddCharToChar(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunctionBase _Move, string _Axis, double _Value)
            {
                _Move.AxisValues[_Axis] = new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(_Axis, _Value);
            }

            /// <summary>Writes the value as the move's feed (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunction.Feed"/>).</summary>
            internal void AddCharWithoutDuplicates(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MoveFunction _Move, double _Value)
            {
                _Move.Feed = new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(_Move.Feed != null ? _Move.Feed.ParameterName : null, _Value);
            }
        }

        private sealed class MacroUnitsTreatment
        {
            internal double ConvertToMachineValueWithLongFormat(string _Axis, double _Value, object _Function)
            {
                throw new NotSupportedException("The target of ConvertToMachineValueWithLongFormat is not determined.");
            }
        }

        private sealed class MacroDecimalMethods
        {
            internal string MaskForPositionNumerical(int _UnitOption)
            {
                throw new NotSupportedException("The target of MaskForPositionNumerical is not determined.");
            }
        }

        private sealed class MacroFunctionOptions
        {
            internal int IncrementalCoordinateAndCenterResponse()
            {
                throw new NotSupportedException("The target of IncrementalCoordinateAndCenterResponse is not determined.");
            }
        }

        private sealed class MacroFunctionRunnerView
        {
            /// <summary>Interprets a function in the macro's state.</summary>
            internal IEnumerable<Interpreter.Data.Results.InterpreterResult> ParseFunction(SimpleFunction _Function, MacroFunctionBase _Macro)
            {
                return _Function.Interprete(_Macro.InterpretationDataGeneral);
            }
        }

        private sealed class MacroResultList
        {
            /// <summary>Merges results into the macro's result (<see cref="GetResults"/>).</summary>
            internal void ToMoveFunctionResult(MacroFunctionBase _Macro, IList<Interpreter.Data.Results.InterpreterResult> _Results)
            {
                _Macro.GetResults(_Results);
            }
        }

        // --- MacroFunctionBase.ApplyCircularMove.cs ---

        /// <summary>Whether the macro writes extended (teach) comments; not part of the source.</summary>
        private bool IsExtendedDescription
        {
            get { throw new NotSupportedException("The target of IsExtendedDescription is not determined."); }
        }

        /// <summary>Key of the macro's extended comment; not part of the source.</summary>
        private object PositionKey
        {
            get { throw new NotSupportedException("The target of PositionKey is not determined."); }
        }

        /// <summary>Evaluator of the values the macro writes: its interpretation state.</summary>
        private object Evaluator
        {
            get { return this.InterpretationDataGeneral; }
        }

        /// <summary>The program the macro's moves are evaluated against.</summary>
        private MacroSourceCode SourceCode
        {
            get { return new MacroSourceCode(this); }
        }

        /// <summary>Merges results into the macro's result (<see cref="GetResults"/>).</summary>
        private void AddFunctions(IList<Interpreter.Data.Results.InterpreterResult> _Results)
        {
            this.GetResults(_Results);
        }

        /// <summary>Extended comments of the macro; not part of the source.</summary>
        private static class CMP
        {
            internal static MacroCommentBook Comment
            {
                get { throw new NotSupportedException("The target of CMP.Comment is not determined."); }
            }
        }

        private sealed class MacroCommentBook
        {
            internal StringBuilder GetCurrentExtendedCommentFor(object _Key)
            {
                throw new NotSupportedException("The target of GetCurrentExtendedCommentFor is not determined.");
            }
        }

        /// <summary>Length unit and text of the extended comments; not part of the source.</summary>
        private static class Utility
        {
            internal enum EProgramForCMPToUseForCalculatingLengthUnit
            {
                MILLIMETERS,
                INCHES
            }

            internal static EProgramForCMPToUseForCalculatingLengthUnit GetProgramForCMPToUseForCalculatingLengthUnit(object _MachineType)
            {
                throw new NotSupportedException("The target of GetProgramForCMPToUseForCalculatingLengthUnit is not determined.");
            }

            internal static string FormatLength(double _Value, int _Unit)
            {
                throw new NotSupportedException("The target of FormatLength is not determined.");
            }
        }

        // --- MacroFunctionBase.ArcCounterClockwise.cs ---

        private readonly StringBuilder m_LastLine = new StringBuilder();

        /// <summary>The macro as the context its moves are bound to.</summary>
        private MacroContext Context
        {
            get { return new MacroContext(this); }
        }

        /// <summary>The macro itself, the owner of the values it writes.</summary>
        private MacroFunctionBase Owner
        {
            get { return this; }
        }

        /// <summary>True while the macro writes post-processor text (<see cref="PostProcessor"/>).</summary>
        private bool InMacro
        {
            get { return this.PostProcessor; }
        }

        /// <summary>The macro as seen by its text helpers: the line it is writing.</summary>
        private MacroFunctionBase Macro
        {
            get { return this; }
        }

        /// <summary>Text of the line the macro is writing.</summary>
        private StringBuilder LastLine
        {
            get { return this.m_LastLine; }
        }

        /// <summary>Interpretation state of the macro, the input of its moves.</summary>
        private InterpretationDataGeneral Inp
        {
            get { return this.InterpretationDataGeneral; }
        }

        /// <summary>Merges results into the macro's result (<see cref="GetResults"/>).</summary>
        private void Add(IList<Interpreter.Data.Results.InterpreterResult> _Results)
        {
            this.GetResults(_Results);
        }

        /// <summary>Builds the words the macro writes on its moves.</summary>
        private static class ParameterValueFactory
        {
            internal static Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> Create(string _Name, double _Value, object _Owner)
            {
                return new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(_Name, _Value);
            }
        }

        /// <summary>Unit of the values the macro writes (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit"/>).</summary>
        private static class MeasureUnits
        {
            internal static Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit Inch
            {
                get { return Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.INCH; }
            }
        }

        /// <summary>Texts and codes of the words the macro writes; their values are not part of the source.</summary>
        private static class TextAndCode
        {
            internal static string CodeA { get { throw NotAvailable("CodeA"); } }
            internal static string MacroInterpret { get { throw NotAvailable("MacroInterpret"); } }
            internal static string Xe { get { throw NotAvailable("Xe"); } }
            internal static string Ye { get { throw NotAvailable("Ye"); } }
            internal static string Ze { get { throw NotAvailable("Ze"); } }
            internal static string Ax { get { throw NotAvailable("Ax"); } }
            internal static string Bx { get { throw NotAvailable("Bx"); } }
            internal static string Cx { get { throw NotAvailable("Cx"); } }
            internal static string Ux { get { throw NotAvailable("Ux"); } }
            internal static string Vx { get { throw NotAvailable("Vx"); } }
            internal static string Wx { get { throw NotAvailable("Wx"); } }
            internal static string Hx { get { throw NotAvailable("Hx"); } }
            internal static string Fx { get { throw NotAvailable("Fx"); } }
            internal static string Ro { get { throw NotAvailable("Ro"); } }
            internal static string Io { get { throw NotAvailable("Io"); } }
            internal static string Jo { get { throw NotAvailable("Jo"); } }
            internal static string Ko { get { throw NotAvailable("Ko"); } }

            private static NotSupportedException NotAvailable(string _Name)
            {
                return new NotSupportedException("Text " + _Name + " is not available.");
            }
        }

        // --- MacroFunctionBase.ReturnToHomeAndStopThreading.cs ---

        /// <summary>The macro as the G code its moves belong to.</summary>
        private MacroGCodeView ParentGCode
        {
            get { return new MacroGCodeView(this); }
        }

        /// <summary>Whether the macro writes development comments; not part of the source.</summary>
        private bool IsDevelopMode()
        {
            throw new NotSupportedException("The target of IsDevelopMode is not determined.");
        }

        /// <summary>ISO text of the macro (<see cref="PostProcessorData"/>).</summary>
        private static StringBuilder GetLetterGCode(MacroGCodeView _GCode)
        {
            return _GCode.Macro.PostProcessorData.ISOCode;
        }

        /// <summary>Merges results into the macro's result (<see cref="GetResults"/>).</summary>
        private void AddResults(IList<Interpreter.Data.Results.InterpreterResult> _Results)
        {
            this.GetResults(_Results);
        }

        /// <summary>Builds the words the macro writes on its moves.</summary>
        private static class Parsing
        {
            internal static Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> Append(string _Name, double _Value, MacroFunctionBase _Macro)
            {
                return new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(_Name, _Value);
            }
        }

        // --- MacroFunctionBase.AxisWordsMoveAndModes.cs ---

        /// <summary>Whether G7 (second configuration) is active; not part of the source.</summary>
        private static bool IsG7Activated(MacroFunctionBase _Macro)
        {
            throw new NotSupportedException("The target of IsG7Activated is not determined.");
        }

        /// <summary>Configuration the macro's functions run with.</summary>
        private static MacroConfiguration ActualConfig(MacroFunctionBase _Macro)
        {
            return new MacroConfiguration(_Macro);
        }

        /// <summary>The function executing the macro, as seen by its configuration queries.</summary>
        private static class oExecuteFunction
        {
            internal static MacroConfiguration ActualConfig(MacroFunctionBase _Macro)
            {
                return new MacroConfiguration(_Macro);
            }
        }

        /// <summary>ISO text of the macro (<see cref="PostProcessorData"/>).</summary>
        private static StringBuilder GetMergedBlockValues(MacroFunctionBase _Macro)
        {
            return _Macro.PostProcessorData.ISOCode;
        }

        /// <summary>Writes a value in the macro's ISO text; the format is not part of the source.</summary>
        private static void SetValueFormated(StringBuilder _Text, string _Name, double? _Value, MacroConfiguration _Configuration)
        {
            throw new NotSupportedException("The target of SetValueFormated is not determined.");
        }

        /// <summary>Interpretation state of the macro, in which its functions run.</summary>
        private InterpretationDataGeneral ExecutionData
        {
            get { return this.InterpretationDataGeneral; }
        }

        /// <summary>Interprets a function in the given state.</summary>
        private static class ExecuteG79
        {
            internal static IEnumerable<Interpreter.Data.Results.InterpreterResult> Interpret(SimpleFunction _Function, InterpretationDataGeneral _State)
            {
                return _Function.Interprete(_State);
            }
        }

        /// <summary>The macro's result, into which the results of its functions are merged.</summary>
        private MacroResultCollector All
        {
            get { return new MacroResultCollector(this); }
        }

        /// <summary>A named value passed to an action of a move.</summary>
        private sealed class Parameter
        {
            internal Parameter(string _Name, object _Value)
            {
                this.Name = _Name;
                this.Value = _Value;
            }

            internal string Name { get; private set; }

            internal object Value { get; private set; }
        }

        /// <summary>Linear move the macro builds; also the builder of the linear moves of MacroFunctionBase.EmitLinearMove.cs.</summary>
        private sealed class LinearMove : Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.NormalLinearMove
        {
            internal static Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.NormalLinearMove GetNormalLinearMove()
            {
                return new Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.NormalLinearMove();
            }

            internal static void SetRequirePrecision(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.NormalLinearMove _Move, bool _Require)
            {
                throw new NotSupportedException("The target of LinearMove.SetRequirePrecision is not determined.");
            }

            internal static void SetToIgnoreAxis(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.NormalLinearMove _Move, Axis _Axis)
            {
                throw new NotSupportedException("The target of LinearMove.SetToIgnoreAxis is not determined.");
            }
        }

        // --- MacroFunctionBase.OriginShiftingG52ToG54.cs ---

        /// <summary>True while the macro writes post-processor text (<see cref="PostProcessor"/>).</summary>
        private bool TraceISO
        {
            get { return this.PostProcessor; }
        }

        /// <summary>ISO text of the macro (<see cref="PostProcessorData"/>).</summary>
        private static StringBuilder GetITrace(MacroFunctionBase _Macro)
        {
            return _Macro.PostProcessorData.ISOCode;
        }

        /// <summary>The macro as the G code its functions run under.</summary>
        private MacroGCodeView SVG
        {
            get { return new MacroGCodeView(this); }
        }

        /// <summary>Word of the given address and value.</summary>
        private static Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> GetCodeG(char G, double N, object Number)
        {
            return new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(G.ToString(), N);
        }

        /// <summary>Text of a value with its sign; the format is not part of the source.</summary>
        private static string GetSignos(double N, char Number)
        {
            throw new NotSupportedException("The target of GetSignos is not determined.");
        }

        /// <summary>Sign of the macro's values; not part of the source.</summary>
        private static object GetSignos(MacroFunctionBase _Macro)
        {
            throw new NotSupportedException("The target of GetSignos is not determined.");
        }

        /// <summary>Merges the results of a function, with their errors, into the macro's result (<see cref="GetResults"/>).</summary>
        private void SetExecError(IList<Interpreter.Data.Results.InterpreterResult> _Results)
        {
            this.GetResults(_Results);
        }

        // --- MacroFunctionBase.GeneralISOFunctions.cs ---

        /// <summary>True while the macro writes post-processor text (<see cref="PostProcessor"/>).</summary>
        private bool solveNumExpressions()
        {
            return this.PostProcessor;
        }

        /// <summary>Interpretation state of the macro, in which its functions run.</summary>
        private InterpretationDataGeneral ISOContext
        {
            get { return this.InterpretationDataGeneral; }
        }

        /// <summary>The macro's result, into which the results of its functions are merged.</summary>
        private MacroResultCollector Results
        {
            get { return new MacroResultCollector(this); }
        }

        // --- MacroFunctionBase.SpindleCommands.cs ---

        /// <summary>Unit the macro works in (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig.Unit"/>).</summary>
        private Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit WorkingUnit
        {
            get { return this.InterpretationDataGeneral.Config.Unit; }
        }

        /// <summary>True while the macro writes post-processor text (<see cref="PostProcessor"/>).</summary>
        private bool IsoMode
        {
            get { return this.PostProcessor; }
        }

        /// <summary>Starts a new block in the macro's ISO text.</summary>
        private void ClearIsoBlock()
        {
            this.PostProcessorData.ISOCode.AppendLine();
        }

        /// <summary>ISO text of the macro (<see cref="PostProcessorData"/>).</summary>
        private StringBuilder GetEmptyIsoLine()
        {
            return this.PostProcessorData.ISOCode;
        }

        /// <summary>Writes the items, in order, in the ISO text.</summary>
        private static StringBuilder AddToIsoBlock(StringBuilder _Text, params object[] _Items)
        {
            foreach (object item in _Items)
            {
                _Text.Append(item);
            }
            return _Text;
        }

        /// <summary>Settings of the macros; their values are not part of the source.</summary>
        private static class Options
        {
            internal static int GetInteger(string _Name)
            {
                throw new NotSupportedException("Setting " + _Name + " is not available.");
            }

            internal static string GetString(string _Name)
            {
                throw new NotSupportedException("Setting " + _Name + " is not available.");
            }
        }

        /// <summary>Interpretation state of the macro, in which its functions run.</summary>
        private InterpretationDataGeneral Mi
        {
            get { return this.InterpretationDataGeneral; }
        }

        /// <summary>Merges results into the macro's result (<see cref="GetResults"/>).</summary>
        private void AddFunctionResults(IList<Interpreter.Data.Results.InterpreterResult> _Results)
        {
            this.GetResults(_Results);
        }

        // --- MacroFunctionBase.SpindleStopDwellAndTool.cs ---

        /// <summary>Data context of the macro: its tool table and state.</summary>
        protected new MacroDataContext DataContext
        {
            get { return new MacroDataContext(this); }
        }

        /// <summary>True while the macro writes post-processor text (<see cref="PostProcessor"/>).</summary>
        private bool CheckSimulationData()
        {
            return this.PostProcessor;
        }

        /// <summary>Interpretation state of the macro, in which its functions run.</summary>
        private InterpretationDataGeneral ExecutionPointData
        {
            get { return this.InterpretationDataGeneral; }
        }

        /// <summary>Merges results into the macro's result (<see cref="GetResults"/>).</summary>
        private void SetResultList(IList<Interpreter.Data.Results.InterpreterResult> _Results)
        {
            this.GetResults(_Results);
        }

        /// <summary>Block the macro was parsed from, the step its post-processor entries belong to.</summary>
        private Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block GetParentISOProgramStep()
        {
            return this.Block;
        }

        /// <summary>Interpretation state of the macro.</summary>
        private InterpretationDataGeneral InterpretationData_M
        {
            get { return this.InterpretationDataGeneral; }
        }

        /// <summary>Conversions of the values the macros pass to their functions.</summary>
        private static class MacroValues
        {
            /// <summary>The value, or 0 when there is none.</summary>
            internal static double ConvertToDouble(ref double? _Value)
            {
                return _Value.GetValueOrDefault();
            }

            /// <summary>The value.</summary>
            internal static double ConvertToDouble(ref double _Value)
            {
                return _Value;
            }

            /// <summary>The value as a whole number.</summary>
            internal static int ConvertToInt(int _Value)
            {
                return _Value;
            }
        }

        /// <summary>Variables of the functions the macros set; their identifiers are not part of the source.</summary>
        private static class Constants
        {
            internal static object SPINDLE { get { throw new NotSupportedException("Constant SPINDLE is not available."); } }

            internal static object X { get { throw new NotSupportedException("Constant X is not available."); } }

            internal static object TOOL_NUMBER { get { throw new NotSupportedException("Constant TOOL_NUMBER is not available."); } }

            internal static object TOOL_GEOMETRY_NUMBER { get { throw new NotSupportedException("Constant TOOL_GEOMETRY_NUMBER is not available."); } }
        }

        // --- MacroFunctionBase.RadiusCompensationAndModes.cs ---

        /// <summary>Order mode of the analysis the macro runs in; the default is the analysis in program order.</summary>
        private OrderMode m_OrderMode;

        /// <summary>Mode the macro runs its functions in; the default is the normal execution.</summary>
        private ExecutedMode m_ExecutedMode;

        /// <summary>Binds a function the macro runs to the macro's block, code element and data context, so that its regeneration runs in the macro's state.</summary>
        private void ExecuteFunction(SimpleFunction _Function, ExecutedMode _Mode)
        {
            _Function.Block = this.Block;
            _Function.CodeElement = this.CodeElement;
            _Function.DataContext = this.DataContext;
        }

        /// <summary>True while the macro writes post-processor text (<see cref="PostProcessor"/>).</summary>
        private bool CanAddLineText()
        {
            return this.PostProcessor;
        }

        /// <summary>ISO blocks of the macro's text.</summary>
        private MacroIsoBlocks m_ISOBlock
        {
            get { return new MacroIsoBlocks(this); }
        }

        /// <summary>The macro's result, into which the results of its functions are merged.</summary>
        private MacroResultCollector ResultBlocks
        {
            get { return new MacroResultCollector(this); }
        }

        /// <summary>ISO words of the functions; their texts are not part of the source.</summary>
        private static class IANFunctionIO
        {
            internal static string G17 { get { throw NotAvailable("G17"); } }
            internal static string G41 { get { throw NotAvailable("G41"); } }
            internal static string G141 { get { throw NotAvailable("G141"); } }
            internal static string G42 { get { throw NotAvailable("G42"); } }
            internal static string G142 { get { throw NotAvailable("G142"); } }
            internal static string G90 { get { throw NotAvailable("G90"); } }
            internal static string G91 { get { throw NotAvailable("G91"); } }
            internal static string G94 { get { throw NotAvailable("G94"); } }
            internal static string G95 { get { throw NotAvailable("G95"); } }

            private static NotSupportedException NotAvailable(string _Name)
            {
                return new NotSupportedException("Text " + _Name + " is not available.");
            }
        }

        private sealed class MacroIsoBlocks
        {
            private readonly MacroFunctionBase m_Macro;

            internal MacroIsoBlocks(MacroFunctionBase _Macro)
            {
                this.m_Macro = _Macro;
            }

            /// <summary>ISO text of the macro; asking for the next block starts a new line.</summary>
            internal StringBuilder GetBlockText(ISOBlockIdentifiers _Block)
            {
                StringBuilder text = this.m_Macro.PostProcessorData.ISOCode;
                if (_Block == ISOBlockIdentifiers.NextISOBlockFromFunction)
                {
                    text.AppendLine();
                }
                return text;
            }
        }

        // --- MacroFunctionBase.AxisAndSpindleRegisters.cs ---

        /// <summary>Interpretation state of the macro as the axis and spindle queries read it.</summary>
        private MacroInterpretationView InterpretationData
        {
            get { return new MacroInterpretationView(this.InterpretationDataGeneral); }
        }

        private int ComandNuberOfPiecesToExecute
        {
            get { throw new NotSupportedException("The target of ComandNuberOfPiecesToExecute is not determined."); }
        }

        private double LenghtPart
        {
            get { throw new NotSupportedException("The target of LenghtPart is not determined."); }
            set { throw new NotSupportedException("The target of LenghtPart is not determined."); }
        }

        private void SetMachineWorkingMode(int _Pieces, int _WorkConfiguration, int _Bar, object _Fourth)
        {
            throw new NotSupportedException("The target of SetMachineWorkingMode is not determined.");
        }

        /// <summary>New, empty register standing for an axis the channels do not have.</summary>
        private AxisRegister CreateDummyAxisRegister(string _AxisName)
        {
            return new AxisRegister();
        }

        /// <summary>Records the message on the macro's result (<see cref="SetWarning"/>).</summary>
        private void DisplayMessage(string _Text, List<object> _Values)
        {
            this.SetWarning(_Text, _Values);
        }

        private double PositionToTemperature(double _Position, double _Parameter)
        {
            throw new NotSupportedException("The target of PositionToTemperature is not determined.");
        }

        private double CalculateMaximunTemperature(SpindleRegister _Spindle)
        {
            throw new NotSupportedException("The target of CalculateMaximunTemperature is not determined.");
        }

        /// <summary>Test and work configurations of the machine; not part of the source.</summary>
        private static class MachineTestConfiguration
        {
            internal static int DefaultComandNuberOfPiecesToExecute { get { throw new NotSupportedException("Setting DefaultComandNuberOfPiecesToExecute is not available."); } }
            internal static int DefaultSelectedBar { get { throw new NotSupportedException("Setting DefaultSelectedBar is not available."); } }
            internal static double DefaultTestPart { get { throw new NotSupportedException("Setting DefaultTestPart is not available."); } }
        }

        private static class MachineWorkConfiguration
        {
            internal static int SingleBar { get { throw new NotSupportedException("Setting SingleBar is not available."); } }
        }

        /// <summary>Names of the spindle variables; their values are not part of the source.</summary>
        private static class VariableNames
        {
            internal static string SPINDLE_NAME_FORMAT { get { throw NotAvailable("SPINDLE_NAME_FORMAT"); } }
            internal static string SPINDLE_CURRENT_MATERIAL_STATE { get { throw NotAvailable("SPINDLE_CURRENT_MATERIAL_STATE"); } }
            internal static string SPINDLE_CURRENT_MATERIAL_MAXIMUM_TEMPERATURE { get { throw NotAvailable("SPINDLE_CURRENT_MATERIAL_MAXIMUM_TEMPERATURE"); } }
            internal static string SPINDLE_CURRENT_MATERIAL_TEMPERATURE { get { throw NotAvailable("SPINDLE_CURRENT_MATERIAL_TEMPERATURE"); } }

            private static NotSupportedException NotAvailable(string _Name)
            {
                return new NotSupportedException("Constant " + _Name + " is not available.");
            }
        }

        private sealed class MacroInterpretationView
        {
            private readonly InterpretationDataGeneral m_Data;

            internal MacroInterpretationView(InterpretationDataGeneral _Data)
            {
                this.m_Data = _Data;
            }

            internal Dictionary<int, InterpretationDataChannel> Channels { get { return this.m_Data.InterpretionDataChannels; } }

            internal int CurrentChannel { get { return this.m_Data.ActiveChannel; } }

            internal IEnumerable<SpindleRegister> ActiveSpindles { get { return this.m_Data.ActiveSpindles; } }

            internal Dictionary<Spindle, SpindleRegister> Spindle { get { return this.m_Data.SpindleRegisters; } }

            /// <summary>Tool table of the machine.</summary>
            internal MachineDefinition ToolTable { get { return this.m_Data.MachineDefinition; } }

            internal AxisRegister FindAxisRegister(string _UsualName) { return this.m_Data.FindAxisRegister(_UsualName); }

            internal double Parameter(int _Number, double _Default, bool _AllowUnAssigned, bool _IsVariable1To33) { return this.m_Data.GetVariableValue(_Number, _Default, _AllowUnAssigned, _IsVariable1To33); }

            internal void SetVariable(VariableValue _Value, bool _IsVariable1To33) { this.m_Data.SetVariable(_Value, _IsVariable1To33); }

            internal List<Axis> G920Axes { get { throw new NotSupportedException("The target of G920Axes is not determined."); } }

            internal MacroG920Data G920Data { get { throw new NotSupportedException("The target of G920Data is not determined."); } }
        }

        private sealed class MacroG920Data
        {
            internal MacroPositions StartPositions { get; set; }
        }

        private sealed class MacroPositions
        {
            internal double PositionOf(Axis _Axis) { throw new NotSupportedException("The target of PositionOf is not determined."); }
        }

        // --- MacroFunctionBase.CurrentToolAndMachineTypes.cs ---

        /// <summary>The analyzer as the tool and guide bush queries read it.</summary>
        private MacroAnalyzerView Analyzer
        {
            get { return new MacroAnalyzerView(this); }
        }

        /// <summary>Factor between cutter and corrector in a codified tool; its value is not part of the source.</summary>
        private int Limit
        {
            get { throw new NotSupportedException("Constant Limit is not available."); }
        }

        /// <summary>Codified tool of the channel: cutter times <see cref="Limit"/> plus corrector.</summary>
        private int CodifiedTool
        {
            get
            {
                ActiveToolValue tool = this.InterpretationDataGeneral.InterpretionDataChannels[this.InterpretationDataGeneral.ActiveChannel].ActiveToolNumber;
                return tool.ActiveToolNumber * this.Limit + tool.ActiveGeometry;
            }
        }

        /// <summary>Number of the tool active in the channel (<see cref="ActiveToolValue.ActiveToolNumber"/>).</summary>
        private int GetCurrentToolNumber()
        {
            return this.InterpretationDataGeneral.InterpretionDataChannels[this.InterpretationDataGeneral.ActiveChannel].ActiveToolNumber.ActiveToolNumber;
        }

        private bool IsEvoNTMachine
        {
            get { throw new NotSupportedException("The target of IsEvoNTMachine is not determined."); }
        }

        private double MachineFSpindleCToolForInitialization
        {
            get { throw new NotSupportedException("The target of MachineFSpindleCToolForInitialization is not determined."); }
        }

        private double ToolRatio
        {
            get { throw new NotSupportedException("The target of ToolRatio is not determined."); }
        }

        private void SetMaxSpindleSpeed(double _Speed, object _Spindle)
        {
            throw new NotSupportedException("The target of SetMaxSpindleSpeed is not determined.");
        }

        private void SetRatioFactor(double _Factor)
        {
            throw new NotSupportedException("The target of SetRatioFactor is not determined.");
        }

        private void AddModifiedVariable(object _Variable, object _Value)
        {
            throw new NotSupportedException("The target of AddModifiedVariable is not determined.");
        }

        private void GetCurrentRenumberingCutterAndCorrector()
        {
            throw new NotSupportedException("The target of GetCurrentRenumberingCutterAndCorrector is not determined.");
        }

        private void SetCutterAndCorrector(int _Cutter, int _Corrector)
        {
            throw new NotSupportedException("The target of SetCutterAndCorrector is not determined.");
        }

        private int GetCorrectorWithUpdatedRenumbering(int _CodifiedTool)
        {
            throw new NotSupportedException("The target of GetCorrectorWithUpdatedRenumbering is not determined.");
        }

        private int GetBackspindleToolWithUpdatedRenumbering(int _CodifiedTool)
        {
            throw new NotSupportedException("The target of GetBackspindleToolWithUpdatedRenumbering is not determined.");
        }

        private sealed class MacroAnalyzerView
        {
            private readonly MacroFunctionBase m_Macro;

            internal MacroAnalyzerView(MacroFunctionBase _Macro)
            {
                this.m_Macro = _Macro;
            }

            /// <summary>Validation settings of the program: the variables and limits the tool and guide bush queries read.
            /// They are not part of the source; the tree is read dynamically and every read throws.</summary>
            internal dynamic ProgramValidationSettings
            {
                get { throw new NotSupportedException("The program validation settings are not available."); }
            }

            /// <summary>Value of a settings variable; which program variable it names is not part of the source.</summary>
            internal double GetVariableValue(object _Variable, double _Default, bool _AllowUnAssigned, bool _IsVariable1To33)
            {
                throw new NotSupportedException("The target of Analyzer.GetVariableValue is not determined.");
            }

            /// <summary>The machine (tool table) of the program.</summary>
            internal MachineDefinition CurrentProgram
            {
                get { return this.m_Macro.InterpretationDataGeneral.MachineDefinition; }
            }

            /// <summary>Channels of the state.</summary>
            internal Dictionary<int, InterpretationDataChannel> Machine
            {
                get { return this.m_Macro.InterpretationDataGeneral.InterpretionDataChannels; }
            }

            /// <summary>Channel machining the current work part, the channel the macro runs on.</summary>
            internal int CurrentWorkPart
            {
                get { return this.m_Macro.InterpretationDataGeneral.ActiveChannel; }
            }
        }

        // --- MacroFunctionBase.ChipsBreakMoveAlongAxis.cs, .ChipsBreakMoveXYAndXZ.cs ---

        /// <summary>Signed distance from the start to the final position.</summary>
        private double Distance(double _Start, double _Final)
        {
            return _Final - _Start;
        }

        /// <summary>Direction from the start to the final position: 1, -1, or 0 when they are equal.</summary>
        private int Sign(double _Start, double _Final)
        {
            return Math.Sign(_Final - _Start);
        }

        /// <summary>Signed distance from the start to the final position.</summary>
        private double Differential(double _Start, double _Final)
        {
            return _Final - _Start;
        }

        /// <summary>Direction from the start to the final position: 1, -1, or 0 when they are equal.</summary>
        private int Signum(double _Start, double _Final)
        {
            return Math.Sign(_Final - _Start);
        }

        /// <summary>Linear move at feed (<see cref="EmitLinearMove"/>).</summary>
        private void G01(double? X = null, double? Y = null, double? Z = null, double? A = null, double? B = null, double? C = null, double? U = null, double? V = null, double? W = null, double? H = null, double? Ht = null, double? F = null, int? T = null, int? D = null)
        {
            this.EmitLinearMove(X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D);
        }

        /// <summary>Rapid move (<see cref="EmitRapidMove"/>).</summary>
        private void Move(double? X = null, double? Y = null, double? Z = null, double? A = null, double? B = null, double? C = null, double? U = null, double? V = null, double? W = null, double? H = null, double? Ht = null, int? T = null, int? D = null)
        {
            this.EmitRapidMove(X, Y, Z, A, B, C, U, V, W, H, Ht, T, D);
        }

        /// <summary>G03 with no words; what it switches is not part of the source.</summary>
        private void G03()
        {
            throw new NotSupportedException("The target of G03() is not determined.");
        }

        private List<Axis> m_MirroredAxesBeforeCancel;

        /// <summary>Cancels the mirror image of the channel's Z axis, keeping the mirrored axes for <see cref="RestoreMirrorImage"/>.</summary>
        private void CancelMirrorImageZ()
        {
            this.CancelMirrorImage(EnumAxisDirection.Z);
        }

        /// <summary>Cancels the mirror image of the channel's X axis, keeping the mirrored axes for <see cref="RestoreMirrorImage"/>.</summary>
        private void CancelMirrorImageX()
        {
            this.CancelMirrorImage(EnumAxisDirection.X);
        }

        private void CancelMirrorImage(EnumAxisDirection _Direction)
        {
            InterpretationDataChannel channel = this.InterpretationDataGeneral.InterpretionDataChannels[this.InterpretationDataGeneral.ActiveChannel];
            if (this.m_MirroredAxesBeforeCancel == null)
            {
                this.m_MirroredAxesBeforeCancel = new List<Axis>(channel.MirroredAxes);
            }
            channel.MirroredAxes.RemoveAll(_Axis => _Axis.Direction == _Direction);
        }

        /// <summary>Puts back the mirrored axes the cancels removed.</summary>
        private void RestoreMirrorImage()
        {
            if (this.m_MirroredAxesBeforeCancel != null)
            {
                InterpretationDataChannel channel = this.InterpretationDataGeneral.InterpretionDataChannels[this.InterpretationDataGeneral.ActiveChannel];
                channel.MirroredAxes.Clear();
                channel.MirroredAxes.AddRange(this.m_MirroredAxesBeforeCancel);
                this.m_MirroredAxesBeforeCancel = null;
            }
        }

        /// <summary>Saves the modal state of the channel (<see cref="PushModalState"/>).</summary>
        private void OperationResetSet()
        {
            this.PushModalState();
        }

        /// <summary>Restores the modal state saved by <see cref="OperationResetSet"/> (<see cref="PopModalState"/>).</summary>
        private void OperationReset()
        {
            this.PopModalState();
        }

        /// <summary>Tool compensation off (<see cref="G40"/>).</summary>
        private void CompensationOff()
        {
            this.G40();
        }

        /// <summary>Tool compensation cancelled (<see cref="G40"/>).</summary>
        private void CompensationCancel()
        {
            this.G40();
        }

        /// <summary>Linear move at feed (<see cref="EmitLinearMove"/>).</summary>
        private void LinearInterpolation(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, int? T, int? D, Axis RotaryAxis)
        {
            this.EmitLinearMove(X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D, RotaryAxis);
        }

        /// <summary>Rapid move (<see cref="EmitRapidMove"/>).</summary>
        private void RapidPositioning(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, int? T, int? D, Axis RotaryAxis)
        {
            this.EmitRapidMove(X, Y, Z, A, B, C, U, V, W, H, Ht, T, D, RotaryAxis);
        }

        // --- MacroFunctionBase.ChipsBreakMoveYZAndCuttingBar.cs ---

        /// <summary>Raised when the macro hands its program over for transfer.</summary>
        private event Action<MacroFunctionBase> OnTransferLaunchData;

        private void DataLaunchRequest()
        {
            throw new NotSupportedException("The target of DataLaunchRequest is not determined.");
        }

        private void CloseProgram()
        {
            throw new NotSupportedException("The target of CloseProgram is not determined.");
        }

        /// <summary>Feed per minute (<see cref="G94"/>).</summary>
        private void SetG94()
        {
            this.G94();
        }

        /// <summary>Feed per revolution (<see cref="G95"/>).</summary>
        private void SetG95()
        {
            this.G95();
        }

        private void SetG7()
        {
            throw new NotSupportedException("The target of SetG7 is not determined.");
        }

        /// <summary>Linear move in the Y-Z plane at feed (<see cref="EmitLinearMove"/>).</summary>
        private void MoveYZ(int AbsoluteOrIncrement = 0, double? Y = null, double? Z = null, double? V = null, double? W = null, double? F = null)
        {
            this.EmitLinearMove(Y: Y, Z: Z, V: V, W: W, F: F);
        }

        /// <summary>Rapid move in the Y-Z plane (<see cref="EmitRapidMove"/>).</summary>
        private void RapidMoveYZ(double? Y = null, double? Z = null, double? V = null, double? W = null)
        {
            this.EmitRapidMove(Y: Y, Z: Z, V: V, W: W);
        }

        /// <summary>Writes a comment in the macro's ISO text.</summary>
        private void WriteComment(string _Text, List<object> _Values)
        {
            this.PostProcessorData.ISOCode.Append(_Values == null ? _Text : string.Format(_Text, _Values.ToArray()));
        }

        /// <summary>The cycle the macro generates: the machine it runs on and the axes it machines.</summary>
        private MacroGeneratedCycle GeneratedCycle
        {
            get { return new MacroGeneratedCycle(this); }
        }

        private sealed class MacroGeneratedCycle
        {
            private readonly MacroFunctionBase m_Macro;

            internal MacroGeneratedCycle(MacroFunctionBase _Macro)
            {
                this.m_Macro = _Macro;
            }

            /// <summary>Machine the macro runs on (<see cref="InterpretationDataGeneral.MachineDefinition"/>).</summary>
            internal MachineDefinition MachineOperating
            {
                get { return this.m_Macro.InterpretationDataGeneral.MachineDefinition; }
            }

            /// <summary>Channel the macro runs on (<see cref="InterpretationDataGeneral.ActiveChannel"/>).</summary>
            internal int CurrentChannel
            {
                get { return this.m_Macro.InterpretationDataGeneral.ActiveChannel; }
            }

            /// <summary>Axes the analysis uses (<see cref="InterpretationDataGeneral.UsedAxes"/>).</summary>
            internal List<Axis> AxisToCalc
            {
                get { return this.m_Macro.InterpretationDataGeneral.UsedAxes; }
            }
        }

        /// <summary>Values the macro reads from the analysis rules; not part of the source.</summary>
        private static class Rule
        {
            internal static double? AnalyNumber(MacroFunctionBase _Macro, string _Name, double _Default, bool _First, bool _Second)
            {
                throw new NotSupportedException("The target of Rule.AnalyNumber is not determined.");
            }
        }

        /// <summary>Texts of the DNC library; not part of the source.</summary>
        private static class DncLibResources
        {
            internal static string String(string _Key)
            {
                throw new NotSupportedException("Text " + _Key + " is not available.");
            }
        }

        /// <summary>Keys of the DNC library's texts; their values are not part of the source.</summary>
        private static class _TISIS
        {
            internal static string NO_TOOL_LOADED { get { throw new NotSupportedException("Text NO_TOOL_LOADED is not available."); } }

            internal static string IS_NOT_LOADED { get { throw new NotSupportedException("Text IS_NOT_LOADED is not available."); } }
        }

        // --- MacroFunctionBase.SpindleToolAndAxisCalls.cs ---

        /// <summary>The machine and interpretation state, as the axis and spindle helpers read them.</summary>
        private MacroModel Model
        {
            get { return new MacroModel(this); }
        }

        /// <summary>Whether the machine is of type 36-24; not part of the source.</summary>
        private bool Is3624
        {
            get { throw new NotSupportedException("The target of Is3624 is not determined."); }
        }

        /// <summary>Records an error on the macro's result without stopping it (<see cref="SetWarning"/>).</summary>
        private void AppendError(string _Text, List<object> _Values)
        {
            this.SetWarning(_Text, _Values);
        }

        /// <summary>Variables of the macros; their values are not part of the source.</summary>
        private static class Variables
        {
            internal static double GetConstantVariable(string _Name)
            {
                throw new NotSupportedException("Variable " + _Name + " is not available.");
            }
        }

        private sealed class MacroModel
        {
            private readonly MacroFunctionBase m_Macro;

            internal MacroModel(MacroFunctionBase _Macro)
            {
                this.m_Macro = _Macro;
            }

            /// <summary>Machine the macro runs on (<see cref="InterpretationDataGeneral.MachineDefinition"/>).</summary>
            internal MachineDefinition Configuration
            {
                get { return this.m_Macro.InterpretationDataGeneral.MachineDefinition; }
            }

            /// <summary>Channels of the state (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>).</summary>
            internal Dictionary<int, InterpretationDataChannel> Interpretation
            {
                get { return this.m_Macro.InterpretationDataGeneral.InterpretionDataChannels; }
            }

            /// <summary>Channel the macro runs on (<see cref="InterpretationDataGeneral.ActiveChannel"/>).</summary>
            internal int ActiveChannel
            {
                get { return this.m_Macro.InterpretationDataGeneral.ActiveChannel; }
            }

            /// <summary>Spindle registers of the state (<see cref="InterpretationDataGeneral.SpindleRegisters"/>).</summary>
            internal Dictionary<Spindle, SpindleRegister> SpindleRegister
            {
                get { return this.m_Macro.InterpretationDataGeneral.SpindleRegisters; }
            }
        }

        // --- MacroFunctionBase.IndexingCAxisAndOrientation.cs ---

        /// <summary>Interpretation state of the macro as the axis helpers read it.</summary>
        private MacroActualData InterpreterActualData
        {
            get { return new MacroActualData(this); }
        }

        /// <summary>True when the channel has an axis of the given kind (A or B).</summary>
        private bool IsAxisTypeInChannel(int _Channel, AxisIdentificationType _Type, bool _Usable)
        {
            EnumAxisDirection direction = _Type == AxisIdentificationType.A ? EnumAxisDirection.A : EnumAxisDirection.B;
            return this.InterpretationDataGeneral.InterpretionDataChannels[_Channel].SearchChannelAxis(direction) != null;
        }

        /// <summary>Register of the axis of the given usual name in the channel (<see cref="InterpretationDataGeneral.GetAxisRegister(int, string)"/>).</summary>
        private AxisRegister GetSpindleFromChannelAndSelection(int _Channel, char _Axis)
        {
            return this.InterpretationDataGeneral.GetAxisRegister(_Channel, _Axis.ToString());
        }

        private void DecisionControlGoToNextQ(string _Variable)
        {
            throw new NotSupportedException("The target of DecisionControlGoToNextQ is not determined.");
        }

        private void DecisionControlExit(string _Variable)
        {
            throw new NotSupportedException("The target of DecisionControlExit is not determined.");
        }

        private SpindleRegister GetSpindleFromSemanticCode(string _Variable)
        {
            throw new NotSupportedException("The target of GetSpindleFromSemanticCode is not determined.");
        }

        private AxisRegister AxisRegister(string _Variable)
        {
            throw new NotSupportedException("The target of AxisRegister(string) is not determined.");
        }

        private void AxisRegister(string _Variable, AxisRegister _Register)
        {
            throw new NotSupportedException("The target of AxisRegister(string, AxisRegister) is not determined.");
        }

        private void AxisRegisterControl(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, int? T, int? D, string _Name)
        {
            throw new NotSupportedException("The target of AxisRegisterControl is not determined.");
        }

        /// <summary>True when a parameter of that name is stored (<see cref="Parameters"/>).</summary>
        private bool ParameterExists(string _Name)
        {
            return this.Parameters != null && this.Parameters.ContainsKey(_Name);
        }

        /// <summary>Code element of the macro, where its errors occur.</summary>
        private Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement CallingFunction
        {
            get { return this.CodeElement; }
        }

        /// <summary>Absolute value.</summary>
        private double AbsoluteAlignment(double _Value)
        {
            return Math.Abs(_Value);
        }

        /// <summary>Value rounded to the machine's decimals; their number is not part of the source.</summary>
        private double Decimals(double _Value)
        {
            throw new NotSupportedException("The target of Decimals is not determined.");
        }

        /// <summary>Log of the macros.</summary>
        private static class Common
        {
            internal sealed class Logger
            {
                internal enum Severity
                {
                    InternalError
                }

                private static readonly Logger instance = new Logger();

                internal static Logger Instance
                {
                    get { return instance; }
                }

                internal void Log(object _Source, string _Message, Severity _Severity, List<object> _Values = null)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("{0} [{1}]: {2}", _Severity, _Source, _Message));
                }

                internal void Log(object _Source, Exception _Exception)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("[{0}]: {1}", _Source, _Exception));
                }
            }
        }

        /// <summary>Messages of the macros; their texts are not part of the source.</summary>
        private static class Messages
        {
            internal static class T555
            {
                internal static string UnableToDetermineIndexingAxisForRepetition { get { throw NotAvailable("UnableToDetermineIndexingAxisForRepetition"); } }
                internal static string UnableToDetermineNameOfVariableFiveFiveFive { get { throw NotAvailable("UnableToDetermineNameOfVariableFiveFiveFive"); } }
                internal static string OptionalParameterVariableNotSetPassingForNowVariableOfMacroDefaultValue { get { throw NotAvailable("OptionalParameterVariableNotSetPassingForNowVariableOfMacroDefaultValue"); } }
                internal static string ValueOfVariableOfMacroOutOfValidRange { get { throw NotAvailable("ValueOfVariableOfMacroOutOfValidRange"); } }

                private static NotSupportedException NotAvailable(string _Name)
                {
                    return new NotSupportedException("Message " + _Name + " is not available.");
                }
            }
        }

        private sealed class MacroActualData
        {
            private readonly MacroFunctionBase m_Macro;

            internal MacroActualData(MacroFunctionBase _Macro)
            {
                this.m_Macro = _Macro;
            }

            /// <summary>Channel the macro runs on (<see cref="InterpretationDataGeneral.ActiveChannel"/>).</summary>
            internal int ChannelNumber
            {
                get { return this.m_Macro.InterpretationDataGeneral.ActiveChannel; }
            }

            /// <summary>Clamping axis of the channel; not part of the source.</summary>
            internal ClampAxis ClampAxis
            {
                get { throw new NotSupportedException("The target of ClampAxis is not determined."); }
            }

            /// <summary>Channels of the state (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>).</summary>
            internal Dictionary<int, InterpretationDataChannel> Channels
            {
                get { return this.m_Macro.InterpretationDataGeneral.InterpretionDataChannels; }
            }

            /// <summary>Result of the macro, where its exceptions are collected.</summary>
            internal Interpreter.Data.Results.InterpreterResult PartialResults
            {
                get { return this.m_Macro.interpreterResult; }
            }
        }

        // --- MacroFunctionBase.ArgumentChecks.cs ---

        /// <summary>Raises the message as an error of the macro (<see cref="SetError"/>).</summary>
        private void ExceptionManager(string _Message, List<object> _Values = null)
        {
            this.SetError(_Message, _Values);
        }

        /// <summary>True when the parameter was given (<see cref="ParameterHasValue"/>).</summary>
        private bool ParameterIsPresent(string _Name)
        {
            return this.ParameterHasValue(_Name);
        }

        /// <summary>Interpretation state of the macro, which its moves change.</summary>
        private InterpretationDataGeneral CurrentMovements()
        {
            return this.InterpretationDataGeneral;
        }

        /// <summary>Code element of the macro, the operation its functions belong to.</summary>
        private Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement CurrentOperation()
        {
            return this.CodeElement;
        }

        /// <summary>True while the macro writes post-processor text (<see cref="PostProcessor"/>).</summary>
        private bool ForceISOBlock()
        {
            return this.PostProcessor;
        }

        private readonly MacroIsoLines m_ISOLines = new MacroIsoLines();

        /// <summary>Lines of the macro's ISO block.</summary>
        private MacroIsoLines CurrentISOBlock()
        {
            return this.m_ISOLines;
        }

        /// <summary>Merges results into the macro's result (<see cref="GetResults"/>).</summary>
        private void AddToResultList(IList<Interpreter.Data.Results.InterpreterResult> _Results)
        {
            this.GetResults(_Results);
        }

        /// <summary>Translated texts; not part of the source.</summary>
        private static class I18n
        {
            internal static string GetText(string _Key)
            {
                throw new NotSupportedException("Text " + _Key + " is not available.");
            }
        }

        /// <summary>Keys of the macros' messages; their values are not part of the source.</summary>
        private static class LanguageItems
        {
            internal static string IDS_SIMPLEFUNC_MISSINGLETTER { get { throw NotAvailable("IDS_SIMPLEFUNC_MISSINGLETTER"); } }
            internal static string IDS_SIMPLEFUNC_MISSINGPARAMETER { get { throw NotAvailable("IDS_SIMPLEFUNC_MISSINGPARAMETER"); } }
            internal static string IDS_ARGUMENT_INCORRECTVALUE { get { throw NotAvailable("IDS_ARGUMENT_INCORRECTVALUE"); } }
            internal static string IDS_ARGUMENT_MISSINGARGUMENT { get { throw NotAvailable("IDS_ARGUMENT_MISSINGARGUMENT"); } }
            internal static string IDS_ARGUMENT_INCOMPATIBLEARGUMENTS { get { throw NotAvailable("IDS_ARGUMENT_INCOMPATIBLEARGUMENTS"); } }
            internal static string IDS_AXIS_NOT_DEFINED { get { throw NotAvailable("IDS_AXIS_NOT_DEFINED"); } }

            private static NotSupportedException NotAvailable(string _Name)
            {
                return new NotSupportedException("Text " + _Name + " is not available.");
            }
        }

        // --- MacroFunctionBase.MCodeColletAndTimer.cs ---

        private IList<Interpreter.Data.Results.InterpreterResult> m_Memory;

        /// <summary>Results of the last function the macro ran; setting them merges them into the macro's result (<see cref="GetResults"/>).</summary>
        protected IList<Interpreter.Data.Results.InterpreterResult> Memory
        {
            get { return this.m_Memory; }
            set
            {
                this.m_Memory = value;
                this.GetResults(value);
            }
        }

        /// <summary>Code element the macro was parsed from (<see cref="SimpleFunction.CodeElement"/>).</summary>
        private Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement MyLine
        {
            get { return this.CodeElement; }
        }

        /// <summary>The machine as the M code helpers see it: its emulator and the ISO output of the macro.</summary>
        private MacroMachineView Machine
        {
            get { return new MacroMachineView(this); }
        }

        private sealed class MacroMachineView
        {
            private readonly MacroFunctionBase m_Function;

            internal MacroMachineView(MacroFunctionBase _Function)
            {
                this.m_Function = _Function;
            }

            /// <summary>Emulator attached to the machine; the analyzer runs with none.</summary>
            internal object Emulator
            {
                get { return null; }
            }

            /// <summary>True while the macro writes post-processor text (<see cref="PostProcessor"/>).</summary>
            internal bool IsISORunning
            {
                get { return this.m_Function.PostProcessor; }
            }

            /// <summary>Appends to the ISO text of the macro (<see cref="PostProcessorData"/>).</summary>
            internal void QueueISO(string _Text)
            {
                this.m_Function.PostProcessorData.ISOCode.Append(_Text);
            }
        }

        /// <summary>Text of a program line.</summary>
        private static class IN
        {
            internal static string Line(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _Line)
            {
                return _Line == null ? string.Empty : _Line.ToString();
            }
        }

        /// <summary>Settings of the analyzer (M79: whether each function opens a new ISO block); their values are not part of the source.</summary>
        private static class _AI
        {
            internal static MacroSetting M79
            {
                get { throw new NotSupportedException("Setting M79 is not available."); }
            }
        }

        private sealed class MacroSetting
        {
            internal int Value { get; set; }
        }

        /// <summary>ISO text of the M code statements.</summary>
        private static class StatementFormatter
        {
            /// <summary>The M codes as ISO words, e.g. 3 and 8 give "M3 M8".</summary>
            internal static string M_Code(params int[] _Codes)
            {
                return string.Join(" ", _Codes.Select(_Code => "M" + _Code));
            }

            internal static string CloseCollet() { throw new NotSupportedException("The ISO text of CloseCollet is not determined."); }

            internal static string OpenCollet() { throw new NotSupportedException("The ISO text of OpenCollet is not determined."); }

            internal static string StartTimer() { throw new NotSupportedException("The ISO text of StartTimer is not determined."); }

            internal static string StopTimer() { throw new NotSupportedException("The ISO text of StopTimer is not determined."); }
        }

        // --- MacroFunctionBase.AxisPositionsAndInterpolation.cs ---

        /// <summary>Nesting level of the macro: how deep it runs inside other macros (<see cref="SimpleFunction.FunctionNestedLevel"/>).</summary>
        protected int NestedLevel
        {
            get { return this.FunctionNestedLevel; }
            set { this.FunctionNestedLevel = value; }
        }

        /// <summary>Interpretation state of the macro, under the name the axis and channel queries use.</summary>
        private MacroDataView MacroData
        {
            get { return new MacroDataView(this.InterpretationDataGeneral); }
        }

        /// <summary>ISO text the macro writes for the post-processor (<see cref="PostProcessorData"/>).</summary>
        private StringBuilder m_ISOTextFromNcProgram
        {
            get { return this.PostProcessorData.ISOCode; }
        }

        /// <summary>True while the macro writes post-processor text (<see cref="PostProcessor"/>).</summary>
        private static bool NewBlock(MacroFunctionBase _Function)
        {
            return _Function.PostProcessor;
        }

        /// <summary>Text of the block the macro was parsed from.</summary>
        private static string GetISOBlock(MacroFunctionBase _Function)
        {
            return _Function.Block == null || _Function.Block.CodeElements == null ? string.Empty : string.Concat(_Function.Block.CodeElements.Select(_Element => _Element.ToString()));
        }

        /// <summary>Axes of a channel looked up by name.</summary>
        private static class MachineStructure
        {
            internal static Tuple<int, Axis> GetAxisByName(InterpretationDataChannel _Channel, string _Name)
            {
                return _Channel.GetAxis(_Name);
            }
        }

        /// <summary>The channels of an interpretation state and the registers of their axes.</summary>
        private sealed class MacroDataView
        {
            private readonly InterpretationDataGeneral m_Data;

            internal MacroDataView(InterpretationDataGeneral _Data)
            {
                this.m_Data = _Data;
            }

            internal Dictionary<int, InterpretationDataChannel> DataChannels
            {
                get { return this.m_Data.InterpretionDataChannels; }
            }

            /// <summary>Number of the channel the macro runs on.</summary>
            internal int ChannelNumber(MacroFunctionBase _Function)
            {
                return _Function.InterpretationDataGeneral.ActiveChannel;
            }

            internal MacroDataView AxisProcessor(MacroFunctionBase _Function)
            {
                return this;
            }

            /// <summary>State of the given channel.</summary>
            internal InterpretationDataChannel Channel(int _Channel)
            {
                return this.m_Data.InterpretionDataChannels[_Channel];
            }

            internal MacroDataView MachineAccumulators
            {
                get { return this; }
            }

            /// <summary>The channel of the given number.</summary>
            internal InterpretationDataChannel MachineAccumulator(int _Channel)
            {
                return this.m_Data.InterpretionDataChannels[_Channel];
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    public abstract partial class SimpleFunction
    {
        /// <summary>Nesting level of the macro that runs this function.</summary>
        public int FunctionNestedLevel { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class InterpretationDataChannel
    {
        /// <summary>Register of the given axis (<see cref="AxisRegisters"/>).</summary>
        public AxisRegister AxisAccumulator(Axis _Axis)
        {
            return this.AxisRegisters[_Axis];
        }

        /// <summary>Number of the channel (<see cref="Channel"/>), which the macros read as the machine the channel drives.</summary>
        public int CurrentMachine
        {
            get { return this.Channel; }
        }

        /// <summary>Number of the channel (<see cref="Channel"/>).</summary>
        public int Number
        {
            get { return this.Channel; }
        }
    }

    public partial class VariableValue
    {
        /// <summary>Variable known by its name only, holding the value (MacroFunctionBase.AxisAndSpindleRegisters.cs).</summary>
        public VariableValue(string _VariableName, double _Value)
            : this(0, _Value, _VariableName)
        {
        }

        /// <summary>Variable known by its name only, holding the value, with a description (SwissSt26Cycle/PartFeeding.cs).</summary>
        public VariableValue(string _VariableName, double _Value, string _Description)
            : this(0, _Value, _VariableName)
        {
            this.Description = _Description;
        }
    }

    public partial class AxisRegister
    {
        /// <summary>New, empty register for a macro (MacroFunctionBase.IndexingCAxisAndOrientation.cs).</summary>
        public AxisRegister(SimpleFunction _Owner)
            : this()
        {
        }

        /// <summary>Programmed position of the axis.</summary>
        public double CurrentProgrammedPosition
        {
            get { return this.Value.ProgramCoordinate; }
        }

        /// <summary>Machine position of the axis.</summary>
        public double CurrentMachinePosition
        {
            get { return this.Value.MachineCoordinate; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    public partial class InterpreterException
    {
        /// <summary>Nesting level of the macro that raised the exception.</summary>
        public int NestedLevel { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>
    /// The program a macro's moves are evaluated against (MacroFunctionBase.ApplyCircularMove.cs).
    /// </summary>
    internal sealed class MacroSourceCode
    {
        internal MacroSourceCode(MacroFunctionBase _Macro)
        {
            this.Macro = _Macro;
        }

        internal MacroFunctionBase Macro { get; private set; }

        /// <summary>Type of the machine; not part of the source.</summary>
        internal object MachineType
        {
            get { throw new NotSupportedException("The target of MachineType is not determined."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Data.Position
{
    /// <summary>
    /// A value the macros write on a move, under the word's name (MacroFunctionBase.ApplyCircularMove.cs).
    /// </summary>
    public class DoubleWithUnit : Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>
    {
        public DoubleWithUnit(string _Name, double _Value, object _Evaluator)
            : base(_Name, _Value)
        {
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>The macro as the context the functions it builds are bound to (MacroFunctionBase.ArcCounterClockwise.cs, .GeneralISOFunctions.cs).</summary>
    internal sealed class MacroContext
    {
        internal MacroContext(MacroFunctionBase _Macro)
        {
            this.Macro = _Macro;
        }

        internal MacroFunctionBase Macro { get; private set; }

        /// <summary>Name of the macro's type.</summary>
        internal string Name
        {
            get { return this.Macro.GetType().Name; }
        }
    }

    /// <summary>The macro as the G code the functions it builds run under (MacroFunctionBase.ReturnToHomeAndStopThreading.cs, .OriginShiftingG52ToG54.cs).</summary>
    internal sealed class MacroGCodeView
    {
        internal MacroGCodeView(MacroFunctionBase _Macro)
        {
            this.Macro = _Macro;
        }

        internal MacroFunctionBase Macro { get; private set; }

        /// <summary>Code of the G code; not part of the source.</summary>
        internal int Code
        {
            get { throw new NotSupportedException("The target of ParentGCode.Code is not determined."); }
        }

        /// <summary>The G code; not part of the source.</summary>
        internal GCode Value
        {
            get { throw new NotSupportedException("The target of SVG.Value is not determined."); }
        }
    }

    /// <summary>Execution modes of a macro's configuration (MacroFunctionBase.AxisWordsMoveAndModes.cs).</summary>
    internal static class MotorEncoderData
    {
        internal static class Entities
        {
            internal enum ExecutionModeOption
            {
                Normal
            }
        }
    }

    /// <summary>Order modes of the analysis a macro runs in (MacroFunctionBase.RadiusCompensationAndModes.cs).</summary>
    internal enum OrderMode
    {
        Analysis,
        AnalysisWithChangingTheOrder
    }

    /// <summary>Modes a macro runs its functions in (MacroFunctionBase.RadiusCompensationAndModes.cs).</summary>
    internal enum ExecutedMode
    {
        Normal
    }

    /// <summary>Blocks of a macro's ISO text (MacroFunctionBase.RadiusCompensationAndModes.cs).</summary>
    internal enum ISOBlockIdentifiers
    {
        FunctionInterpreting,
        NextISOBlockFromFunction
    }

    /// <summary>Kinds of axis the macros look for in a channel (MacroFunctionBase.IndexingCAxisAndOrientation.cs).</summary>
    internal enum AxisIdentificationType
    {
        A,
        B
    }

    /// <summary>Clamping axes of a channel (MacroFunctionBase.IndexingCAxisAndOrientation.cs).</summary>
    internal enum ClampAxis
    {
        A,
        B,
        C
    }

    /// <summary>Units the ISO machine takes its input in (MacroFunctionBase.ArgumentChecks.cs).</summary>
    internal enum EnumPaliendraUnitInputs
    {
        mmGM_SS,
        inch
    }

    /// <summary>Lines of a macro's ISO block (MacroFunctionBase.ArgumentChecks.cs): adding to Count adds empty lines.</summary>
    internal sealed class MacroIsoLines
    {
        private readonly List<string> m_Lines = new List<string>();

        internal int Count
        {
            get { return this.m_Lines.Count; }
            set
            {
                while (this.m_Lines.Count < value) { this.m_Lines.Add(string.Empty); }
                while (this.m_Lines.Count > value) { this.m_Lines.RemoveAt(this.m_Lines.Count - 1); }
            }
        }

        internal string this[int _Index]
        {
            get { return this.m_Lines[_Index]; }
            set { this.m_Lines[_Index] = value; }
        }
    }

    /// <summary>G codes the origin shifting macros compare against (MacroFunctionBase.OriginShiftingG52ToG54.cs).</summary>
    internal enum GCode
    {
        G52
    }

    /// <summary>Configuration the functions a macro builds run with (MacroFunctionBase.AxisWordsMoveAndModes.cs).</summary>
    internal sealed class MacroConfiguration
    {
        internal MacroConfiguration(MacroFunctionBase _Macro)
        {
            this.Macro = _Macro;
        }

        internal MacroFunctionBase Macro { get; private set; }

        /// <summary>Execution mode; not part of the source.</summary>
        internal MotorEncoderData.Entities.ExecutionModeOption ExecutionMode
        {
            get { throw new NotSupportedException("The target of ExecutionMode is not determined."); }
        }
    }

    /// <summary>The macro's result, into which the results of its functions are merged (MacroFunctionBase.AxisWordsMoveAndModes.cs, .GeneralISOFunctions.cs).</summary>
    internal sealed class MacroResultCollector
    {
        private readonly MacroFunctionBase m_Macro;

        internal MacroResultCollector(MacroFunctionBase _Macro)
        {
            this.m_Macro = _Macro;
        }

        internal void AddRange(IList<Interpreter.Data.Results.InterpreterResult> _Results)
        {
            MacroFunctionBase.MacroAccess.GetResults(this.m_Macro, _Results);
        }
    }

    /// <summary>Data context a macro gives the functions it builds: its tool table (MacroFunctionBase.SpindleStopDwellAndTool.cs).</summary>
    public sealed class MacroDataContext
    {
        internal MacroDataContext(MacroFunctionBase _Macro)
        {
            this.Macro = _Macro;
        }

        internal MacroFunctionBase Macro { get; private set; }

        internal MacroDataContext ToolsData
        {
            get { return this; }
        }

        /// <summary>Tool table of the machine (<see cref="MachineDefinition.ToolInformations"/>).</summary>
        internal IDictionary<int, ToolInformation> Tools()
        {
            return this.Macro.InterpretationDataGeneral.MachineDefinition.ToolInformations;
        }
    }

    /// <summary>A variable of a function the macros set (MacroFunctionBase.SpindleStopDwellAndTool.cs).</summary>
    internal sealed class Variable<T>
    {
    }

    /// <summary>A numeric value the macros give as a coordinate of a function (MacroFunctionBase.GeneralISOFunctions.cs).</summary>
    public sealed class NumberExpression
    {
        public NumberExpression(double _Value)
        {
            this.Value = _Value;
        }

        public double Value { get; private set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Utilities
{
    /// <summary>Text helpers of the macros.</summary>
    internal static class StrFunc
    {
        /// <summary>The format with the arguments filled in (<see cref="string.Format(string, object[])"/>).</summary>
        internal static string AddFormat(string _Format, params object[] _Arguments)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, _Format, _Arguments);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    public abstract partial class SimpleFunction
    {
        /// <summary>Data context the function runs in, when a macro built it.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Macros.MacroDataContext DataContext { get; set; }

        /// <summary>ISO block of the function, as the macros write it (MacroFunctionBase.GeneralISOFunctions.cs).</summary>
        protected Obnotec.TISIS.ISOAnalyzer.Macros.MacroIsoBlock ISOBlock
        {
            get { return new Obnotec.TISIS.ISOAnalyzer.Macros.MacroIsoBlock(this); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>The ISO block a macro writes its functions into (MacroFunctionBase.GeneralISOFunctions.cs).</summary>
    public sealed class MacroIsoBlock
    {
        private readonly SimpleFunction m_Owner;

        internal MacroIsoBlock(SimpleFunction _Owner)
        {
            this.m_Owner = _Owner;
        }

        /// <summary>ISO text of the macro (<see cref="MacroFunctionBase.PostProcessorData"/>).</summary>
        internal StringBuilder m_NCBlock
        {
            get { return ((MacroFunctionBase)this.m_Owner).PostProcessorData.ISOCode; }
        }

        /// <summary>Adds a function's command to the block; how is not part of the source.</summary>
        internal void AddISOCommand(SimpleFunction _Function, string _Count, string _Name)
        {
            throw new NotSupportedException("The target of AddISOCommand is not determined.");
        }

        /// <summary>Interprets the function in the given state.</summary>
        internal IEnumerable<Interpreter.Data.Results.InterpreterResult> InterpretPassToModel(SimpleFunction _Function, InterpretationDataGeneral _State)
        {
            return _Function.Interprete(_State);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    /// <summary>
    /// Stand-in for the interpreter's settings (Config.Default), whose values are not part of the source:
    /// every read throws NotSupportedException.
    /// </summary>
    internal sealed class Config
    {
        private static readonly Config defaultInstance = new Config();

        internal static Config Default
        {
            get { return defaultInstance; }
        }

        internal int IncISOBlocks
        {
            get { throw new NotSupportedException("Setting IncISOBlocks is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    public partial class StopSpindle
    {
        /// <summary>Number of the spindle a macro asks this function to stop.</summary>
        public int P { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Spindle limits the macros read (MacroFunctionBase.SpindleToolAndAxisCalls.cs); their values are not part of the source.</summary>
    internal static class SpindleFunctionHelper
    {
        internal static double GetMaximumSpeedFromGearRange(SimpleFunction _Function, bool _First, object _Second, int _Minimum, int _Maximum)
        {
            throw new NotSupportedException("The target of GetMaximumSpeedFromGearRange is not determined.");
        }
    }
}
