using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;

    /// <summary>
    /// The move functions (reference moves, SLO, threading) name members of the result, the interpretation data, the
    /// errors and the data model by other names than these declare; these join each name to the declared member.
    /// </summary>
    internal static class MovesNames
    {
        extension(InterpreterResult _Result)
        {
            /// <summary><see cref="InterpreterResult.ActionBlocks"/> under the name the functions use.</summary>
            internal IList<ActionBlock> MachineActionActionBlockList { get { return _Result.ActionBlocks; } }
            /// <summary>Verbosity of the messages of the result (<see cref="InterpreterResult.Verbosity"/>).</summary>
            internal void ApplyMask(int _Verbosity) { _Result.Verbosity = _Verbosity; }
        }

        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>The interpretation data itself, under the name the functions use.</summary>
            internal InterpretationDataGeneral Functions { get { return _Data; } }
            /// <summary>The interpretation data itself (the machine state), under the name the functions use.</summary>
            internal InterpretationDataGeneral MachineState { get { return _Data; } }
            /// <summary>Data of the channel being interpreted: its feed mode.</summary>
            internal InterpretationDataChannel FeedRateFunction { get { return _Data.InterpretionDataChannels[_Data.ActiveChannel]; } }

            /// <summary>Names of the two axes of the active plane of the channel being interpreted (<see cref="InterpretationDataChannel.PlaneAxes"/>).</summary>
            internal List<string> GetActiveXYZPlane()
            {
                List<string> l_Names = new List<string>();
                Tuple<Axis, Axis> l_Plane = _Data.InterpretionDataChannels[_Data.ActiveChannel].PlaneAxes;
                if (l_Plane != null)
                {
                    if (l_Plane.Item1 != null) l_Names.Add(l_Plane.Item1.Name);
                    if (l_Plane.Item2 != null) l_Names.Add(l_Plane.Item2.Name);
                }
                return l_Names;
            }

            /// <summary>Data of the channel of that number (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>).</summary>
            internal InterpretationDataChannel GetChannel(int _Channel) { return _Data.InterpretionDataChannels[_Channel]; }
        }


        extension(InterpretationDataChannel _Channel)
        {
            /// <summary><see cref="InterpretationDataChannel.ActiveSpindle"/> under the name the functions use.</summary>
            internal Spindle Spindle { get { return _Channel.ActiveSpindle; } set { _Channel.ActiveSpindle = value; } }
            /// <summary>Default spindle of the channel: its current spindle (<see cref="InterpretationDataChannel.CurrentSpindle"/>).</summary>
            internal DefaultSpindleInfo DefaultSpindle { get { return new DefaultSpindleInfo(_Channel.CurrentSpindle); } }
            /// <summary>Whether the channel is a default one (<see cref="InterpretationDataChannel.IsDefault"/>).</summary>
            internal bool IsDefaultSet() { return _Channel.IsDefault; }
            /// <summary>Feed mode of the channel (<see cref="InterpretationDataChannel.FeedMode"/>).</summary>
            internal EnumFeedMode FeedRateType { get { return _Channel.FeedMode; } }
            /// <summary>The channel itself (its C-axis data), under the name the functions use.</summary>
            internal InterpretationDataChannel CAxisData { get { return _Channel; } }
            /// <summary>C-axis interpolation mode of the channel: 1 when active (<see cref="InterpretationDataChannel.IsCAxisInterpolationActive"/>), else 0.</summary>
            internal int InterpolationMode { get { return _Channel.IsCAxisInterpolationActive ? 1 : 0; } }
        }

        extension(ActionBlock _Block)
        {
            /// <summary><see cref="ActionBlock.MachineActions"/> under the name the functions use.</summary>
            internal IList<MachineAction> ActionList { get { return _Block.MachineActions; } }
        }

        extension(Movement _Movement)
        {
            /// <summary>Corrector numbers of the movement by axis (<see cref="Movement.CorrectorNumbers"/>).</summary>
            internal Dictionary<Axis, CorrectorNumberInformation> AxesCorrectors { get { return _Movement.CorrectorNumbers; } }
            /// <summary>The correctors of the movement's tool (<see cref="Movement.CorrectorNumbers"/>).</summary>
            internal ToolMovementCorrectors ToolMovement { get { return new ToolMovementCorrectors(_Movement.CorrectorNumbers); } }
        }

        extension(Axis _Axis)
        {
            /// <summary>Name of the axis (<see cref="MachineElementBase.Name"/>).</summary>
            internal string AxisName { get { return _Axis.Name; } }
            /// <summary>Address of the axis (its name).</summary>
            internal string Character { get { return _Axis.Name; } }
            /// <summary>Reference position of the axis in program coordinates (<see cref="Axis.ReferenceProgram"/>).</summary>
            internal double ReferencePosition { get { return _Axis.ReferenceProgram; } }
            /// <summary>Second reference position of the axis (<see cref="Axis.SecondReferenceMachine"/>).</summary>
            internal double Value { get { return _Axis.SecondReferenceMachine; } }
            /// <summary>Type of the axis (<see cref="Axis.Type"/>).</summary>
            internal EnumAxisType AxisType { get { return _Axis.Type; } }
            /// <summary>Direction of the axis (<see cref="Axis.Direction"/>).</summary>
            internal EnumAxisDirection AxisDirection { get { return _Axis.Direction; } }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>Whether the parameter is an axis word (its name starts with an axis address X, Y, Z, A, B, C, U, V or W).</summary>
            internal bool IsAxis
            {
                get { return !string.IsNullOrEmpty(_Parameter.ParameterName) && "XYZABCUVW".IndexOf(char.ToUpperInvariant(_Parameter.ParameterName[0])) >= 0; }
            }
        }

        extension(IsoAnalyzerConfig _Config)
        {
            /// <summary>Unit system of the program (<see cref="IsoAnalyzerConfig.Unit"/>).</summary>
            internal EnumUnit UnitSystem { get { return _Config.Unit; } }
        }

        extension(InterpreterException _Exception)
        {
            /// <summary>Places the error at the code element of the function.</summary>
            internal void SetFunction(SimpleFunction _Function) { _Exception.CodeElement = _Function.CodeElement; }
            /// <summary>Adds a value to the message values (<see cref="InterpreterException.MessageArguments"/>).</summary>
            internal void AddParameter(string _Value) { _Exception.MessageArguments.Add(_Value); }
        }

        extension(SLOActivationAction _Action)
        {
            /// <summary>Axis of the oscillation (<see cref="SLOActivationAction.OscillationAxis"/>).</summary>
            internal Axis PrimaryAxis { get { return _Action.OscillationAxis; } set { _Action.OscillationAxis = value; } }
            /// <summary>Other axis of the oscillation (<see cref="SLOActivationAction.OtherOscillationAxis"/>).</summary>
            internal Axis SecondaryAxis { get { return _Action.OtherOscillationAxis; } set { _Action.OtherOscillationAxis = value; } }
            /// <summary>Program line of the action.</summary>
            internal int Line
            {
                get { return s_ActionLines.TryGetValue(_Action, out var l_Line) ? l_Line.Value : 0; }
                set { s_ActionLines.AddOrUpdate(_Action, new StrongBox<int>(value)); }
            }
        }

        private static readonly ConditionalWeakTable<SLOActivationAction, StrongBox<int>> s_ActionLines = new ConditionalWeakTable<SLOActivationAction, StrongBox<int>>();

        extension(SimpleFunction _Function)
        {
            /// <summary>Sets the code element of the function.</summary>
            internal void LoadFunctionCodeElement(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
            /// <summary>Sets the code element of the function.</summary>
            internal void SetInterpretableFunctionFromCodeElement(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
        }
    }

    /// <summary>Default spindle of a channel.</summary>
    public class DefaultSpindleInfo
    {
        public DefaultSpindleInfo(Spindle _Spindle)
        {
            this.Spindle = _Spindle;
        }

        public Spindle Spindle { get; private set; }
    }

    /// <summary>The correctors of a movement's tool, by axis.</summary>
    public class ToolMovementCorrectors
    {
        private readonly Dictionary<Axis, CorrectorNumberInformation> m_Correctors;

        public ToolMovementCorrectors(Dictionary<Axis, CorrectorNumberInformation> _Correctors)
        {
            m_Correctors = _Correctors;
        }

        /// <summary>The correctors by axis (a copy, so correctors can be changed while it is walked).</summary>
        public Dictionary<Axis, CorrectorNumberInformation> CorrectorIndexes
        {
            get { return new Dictionary<Axis, CorrectorNumberInformation>(m_Correctors); }
        }

        /// <summary>Corrector of the axis.</summary>
        public CorrectorNumberInformation GetCorrector(Axis _Axis)
        {
            return m_Correctors[_Axis];
        }
    }

    /// <summary>Error of the SLO (oscillation) function, placed at its code element.</summary>
    public class SLOException : InterpreterException
    {
        public SLOException(string _Message, CodeElement _CodeElement, object[] _Values)
            : base(_Message, _Values)
        {
            this.CodeElement = _CodeElement;
        }
    }

    /// <summary>Error of a function that the current mode does not allow.</summary>
    public class SpecificFunctionModeException : InterpreterException
    {
        public SpecificFunctionModeException(string _Message, object[] _Values)
            : base(_Message, _Values)
        {
        }

        /// <summary>Places the error at the code element.</summary>
        public void LoadFromCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }
    }

    /// <summary>Feed rate types: <see cref="EnumFeedMode"/> values under the names the move functions use.</summary>
    public static class FeedRateType
    {
        /// <summary>Feed per revolution (<see cref="EnumFeedMode.LengthByRotation"/>).</summary>
        public const EnumFeedMode RPM_PER_THREAD = EnumFeedMode.LengthByRotation;
    }

    /// <summary>Chamfer states of a move.</summary>
    public enum ChamferKind
    {
        ChamferNone
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference
{
    /// <summary>Reference move (G28): runs the modal function of the block first.</summary>
    public partial class MoveAxesToReferenceFunction
    {
        /// <summary>Interprets the modal function of the block (<see cref="ModalFunction"/>), when there is one, and adds its action blocks and errors to the result.</summary>
        protected void InterpretModalGeneral(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            if (this.ModalFunction == null)
                return;
            foreach (InterpreterResult l_Result in this.ModalFunction.Interprete(_InterpretationData).ToList())
            {
                foreach (ActionBlock l_Block in l_Result.ActionBlocks)
                    _Result.ActionBlocks.Add(l_Block);
                _Result.Errors.AddRange(l_Result.Errors);
            }
        }
    }

    /// <summary>Second reference move (G30): checks, arguments and the library of the machine.</summary>
    public partial class MoveAxesToSecondReferenceFunction
    {
        /// <summary>Result of a check of the reference axes.</summary>
        public enum ExceptionCode
        {
            None,
            OtherFunctionError
        }

        /// <summary>Message keys of the second reference move's errors.</summary>
        private static class Messages
        {
            internal static class InterpreterException
            {
                internal const string ISOAnalyzerExceptionPositionAxisNotDefined = nameof(ISOAnalyzerExceptionPositionAxisNotDefined);
                internal const string ISOAnalyzerExceptionLinearFunctionCAxisAndInterpolationCylindric = nameof(ISOAnalyzerExceptionLinearFunctionCAxisAndInterpolationCylindric);
                internal const string ISOAnalyzerExceptionRotaryAxisSecondReference = nameof(ISOAnalyzerExceptionRotaryAxisSecondReference);
            }
        }

        /// <summary>Sets the function of the result and its start state.</summary>
        protected void AnnotateFunction(SimpleFunction _Function, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            _Result.Function = _Function;
            _Result.StartState = _InterpretationData.GenerateSnapshotState();
        }

        /// <summary>Adds the errors of the channel state that forbid the move: C-axis cylindric interpolation.</summary>
        protected void CheckExceptions(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            if (_InterpretationData.InterpretionDataChannels[_InterpretationData.ActiveChannel].IsCAxisInterpolationActive)
                this.ComputeCAxisCylindricInterpolation(_InterpretationData, _Result);
        }

        /// <summary>Whether one of the given arguments names a rotary axis of the channel (<see cref="ExceptionCode.OtherFunctionError"/>).</summary>
        protected ExceptionCode CheckRotaryReferenceType(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            return this.RotaryReferenceArguments(_InterpretationData).Any() ? ExceptionCode.OtherFunctionError : ExceptionCode.None;
        }

        /// <summary>Adds an error for each given argument that names a rotary axis of the channel.</summary>
        protected void CheckReferenceAxesParameters(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            foreach (string l_Name in this.RotaryReferenceArguments(_InterpretationData))
            {
                InterpreterException l_Exception = new InterpreterException(Messages.InterpreterException.ISOAnalyzerExceptionRotaryAxisSecondReference, new object[] { l_Name });
                l_Exception.CodeElement = this.CodeElement;
                _Result.Errors.Add(l_Exception);
            }
        }

        private IEnumerable<string> RotaryReferenceArguments(InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataChannel l_Channel = _InterpretationData.InterpretionDataChannels[_InterpretationData.ActiveChannel];
            return this.Arguments.Where(a => a.Value != null && a.Value.HasValue)
                .Select(a => a.Key)
                .Where(n => { Tuple<int, Axis> l_Axis = l_Channel.GetAxis(n); return l_Axis != null && l_Axis.Item2.Type == EnumAxisType.RotaryAxis; })
                .ToList();
        }

        /// <summary>File name of the machine's library (<see cref="MachineDefinition.MachineTreeFileName"/>).</summary>
        protected string ComputeLibraryName(InterpretationDataGeneral _InterpretationData)
        {
            return _InterpretationData.MachineDefinition != null ? _InterpretationData.MachineDefinition.MachineTreeFileName : null;
        }
    }

    /// <summary>Codes of the functions the reference moves call.</summary>
    public static class FunctionCodes
    {
        /// <summary>Rapid move address (G, value 0).</summary>
        public const string G_00 = "G";
    }

    /// <summary>Words of the second reference position.</summary>
    public static class WordToken
    {
        public const string POSITIONREF2_I = "I";
        public const string POSITIONREF2_J = "J";
        public const string POSITIONREF2_K = "K";
        public const string POSITIONREF2_U = "U";
        public const string POSITIONREF2_V = "V";
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>Caption and arguments of a move function under the names the reference moves use.</summary>
    public abstract partial class MoveFunctionBase
    {
        private string m_FunctionCaption;

        /// <summary>Caption of the function; its type name unless set.</summary>
        public string FunctionCaption
        {
            get { return m_FunctionCaption ?? this.GetType().Name; }
            set { m_FunctionCaption = value; }
        }

        /// <summary>Axis values of the function (<see cref="MoveFunctionBase.AxisValues"/>).</summary>
        public IDictionary<string, FunctionParameter<double>> Arguments
        {
            get { return this.AxisValues; }
            set { this.AxisValues = value; }
        }
    }
}
