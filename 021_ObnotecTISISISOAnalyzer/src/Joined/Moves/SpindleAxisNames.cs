using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation
{
    /// <summary>Name of the spindle axis mode function.</summary>
    public abstract partial class ActivationModeSpindleAxisBase
    {
        /// <summary>Name under which the function is shown.</summary>
        public string FunctionName { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;

    /// <summary>
    /// Names the spindle axis mode and RTCP functions use for the spindle, the axis registers, the tools and the machine
    /// channels; these join each name to the declared member or keep the value on the object.
    /// </summary>
    internal static class SpindleAxisNames
    {
        extension(Spindle _Spindle)
        {
            /// <summary>State of the spindle as the spindle axis mode sees it (kept on the spindle; <see cref="EnumSpindleState.None"/> until set).</summary>
            internal EnumSpindleState EnumSpindleState
            {
                get { return AttachedValues.Get<EnumSpindleState>(_Spindle, "EnumSpindleState"); }
                set { AttachedValues.Set(_Spindle, "EnumSpindleState", value); }
            }
        }

        extension(SpindleRegister _Register)
        {
            /// <summary>Signed speed of the spindle (<see cref="SpindleRegister.Value"/>).</summary>
            internal double CmdFeed { get { return _Register.Value; } set { _Register.Value = value; } }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Number of the active tool of the channel (<see cref="InterpretationDataChannel.ActiveToolNumber"/>).</summary>
            internal int SelectedToolActive { get { return _Channel.ActiveToolNumber != null ? _Channel.ActiveToolNumber.ActiveToolNumber : 0; } }
            /// <summary>Number of the last tool (T) of the channel (<see cref="InterpretationDataChannel.ActiveToolNumber"/>).</summary>
            internal int LastT { get { return _Channel.ActiveToolNumber != null ? _Channel.ActiveToolNumber.ActiveToolNumber : 0; } }
            /// <summary>Index of the turret head (spindle) of the channel (<see cref="InterpretationDataChannel.TurretHeadIndex"/>).</summary>
            internal int CurrentSpindleIndex { get { return _Channel.TurretHeadIndex; } }
            /// <summary>Number of the channel (<see cref="InterpretationDataChannel.Channel"/>).</summary>
            internal int IndexChannel { get { return _Channel.Channel; } }
        }

        extension(Axis _Axis)
        {
            /// <summary>Tag of the axis: its usual name (<see cref="MachineElementBase.UsualName"/>).</summary>
            internal string Tag { get { return _Axis.UsualName; } }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Whether the channel has a usable axis of that usual name.</summary>
            internal bool IsTagActive(string _Tag) { return _Channel.SearchChannelAxis(_Tag) != null; }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>Feed that corresponds to the axis velocity: the rapid feed of the axis (<see cref="Axis.RapidFeedSpeed"/>).</summary>
            internal double VelocityToFeed() { return _Register.Axis != null ? _Register.Axis.RapidFeedSpeed : 0.0; }
        }

        extension(SpindleFunction _Action)
        {
            /// <summary>Function that produced the action (<see cref="MachineAction.Function"/>).</summary>
            internal IFunction SourceFunction { get { return _Action.Function; } set { _Action.Function = value; } }
            /// <summary>Index of the action (<see cref="MachineAction.Position"/>).</summary>
            internal int ActionIndex { get { return _Action.Position; } set { _Action.Position = value; } }
            /// <summary>Acceleration of the spindle for the action.</summary>
            internal double Acceleration
            {
                get { return AttachedValues.Get<double>(_Action, "Acceleration"); }
                set { AttachedValues.Set(_Action, "Acceleration", value); }
            }
        }

        extension(StopSpindle _Function)
        {
            /// <summary>Code element the stop comes from (<see cref="SimpleFunction.CodeElement"/>).</summary>
            internal CodeElement OriginFunction { get { return _Function.CodeElement; } set { _Function.CodeElement = value; } }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>Geometry values of the tool by axis name (<see cref="ToolInformation.GeometryValues"/>).</summary>
            internal IDictionary<string, GeometryValues> Geometry { get { return _Tool.GeometryValues; } }
        }

        extension(GeometryValues _Values)
        {
            /// <summary>Geometry of the tool on the axis (<see cref="GeometryValues.ToolGeometry"/>).</summary>
            internal double Value { get { return _Values.ToolGeometry; } }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Tools of the machine (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, ToolInformation> ToolsInformation { get { return _Machine.ToolInformations; } }
            /// <summary>Options of the machine (its custom options, kept on the machine).</summary>
            internal MachineOptions Options { get { return MachineOptions.Of(_Machine); } }
        }

        extension(Channel _Channel)
        {
            /// <summary>Axes of the machine channel by direction (index in the channel, axis).</summary>
            internal Dictionary<EnumAxisDirection, Tuple<int, Axis>> AxisChannel
            {
                get
                {
                    Dictionary<EnumAxisDirection, Tuple<int, Axis>> l_Axes = new Dictionary<EnumAxisDirection, Tuple<int, Axis>>();
                    int l_Index = 0;
                    foreach (Axis l_Axis in _Channel.Axes.Values)
                    {
                        if (!l_Axes.ContainsKey(l_Axis.Direction))
                            l_Axes.Add(l_Axis.Direction, new Tuple<int, Axis>(l_Index, l_Axis));
                        l_Index++;
                    }
                    return l_Axes;
                }
            }

            /// <summary>The X axis of the channel that follows (slave position), with its zero and calibration.</summary>
            internal SlavePosition SlavePositionAxisX
            {
                get { return new SlavePosition(_Channel.Axes.Values.FirstOrDefault(a => a.Direction == EnumAxisDirection.X)); }
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>Short name of the axis (<see cref="MachineElementBase.Name"/>).</summary>
            internal string ShortName { get { return _Axis.Name; } }
            /// <summary>Zero of the axis: its machine reference (<see cref="Axis.ReferenceMachine"/>).</summary>
            internal double Zero { get { return _Axis.ReferenceMachine; } }
            /// <summary>Calibration of the axis (kept on the axis; 0 until set).</summary>
            internal double Calibrate
            {
                get { return AttachedValues.Get<double>(_Axis, "Calibrate"); }
                set { AttachedValues.Set(_Axis, "Calibrate", value); }
            }
        }

        extension(InterpreterException)
        {
            /// <summary>New error with that message and values.</summary>
            internal static InterpreterException NewField(string _Message, object[] _Values) { return new InterpreterException(_Message, _Values); }
            /// <summary>New error raised by an argument the mode does not accept.</summary>
            internal static InterpreterException BadModeArgument(string _Message, object[] _Values) { return new InterpreterException(_Message, _Values); }
        }
    }

    /// <summary>The X axis of a machine channel that follows another (slave position).</summary>
    public class SlavePosition
    {
        public SlavePosition(Axis _Axis)
        {
            this.Axis = _Axis;
        }

        public Axis Axis { get; private set; }
    }

    /// <summary>Options of a machine: its custom options (XML), kept on the machine.</summary>
    public class MachineOptions
    {
        private readonly MachineDefinition m_Machine;

        private MachineOptions(MachineDefinition _Machine)
        {
            m_Machine = _Machine;
        }

        internal static MachineOptions Of(MachineDefinition _Machine)
        {
            return new MachineOptions(_Machine);
        }

        /// <summary>Custom options of the machine (XML text); null until set.</summary>
        public string CustomOptions
        {
            get { return AttachedValues.Get<string>(m_Machine, nameof(CustomOptions)); }
            set { AttachedValues.Set(m_Machine, nameof(CustomOptions), value); }
        }
    }

    /// <summary>Keys of the extended options of a machine.</summary>
    public enum ExtendedOptionKey
    {
        EnableRTCPManageMillingMachine
    }

    /// <summary>Tests the extended options of a machine.</summary>
    public static class ExtendedOptionChecker
    {
        /// <summary>Whether the custom options (XML) hold an element named after the option key.</summary>
        public static bool TestCheckExtendedOption(string _CustomOptions, ExtendedOptionKey _Key)
        {
            if (string.IsNullOrEmpty(_CustomOptions))
                return false;
            System.Xml.XmlDocument l_Document = new System.Xml.XmlDocument();
            l_Document.XmlResolver = null;
            l_Document.LoadXml(_CustomOptions);
            return l_Document.GetElementsByTagName(_Key.ToString()).Count > 0;
        }
    }

    /// <summary>New interpreter errors and the code elements they are placed at.</summary>
    public static class Factory
    {
        public static InterpreterException CreateIntepreterException(string _Message, object[] _Values)
        {
            return new InterpreterException(_Message, _Values);
        }

        public static CodeElement CreateCodeElementInError(SimpleFunction _Function)
        {
            return _Function.CodeElement;
        }

        public static StopSpindle CreateStopSpindle()
        {
            return new StopSpindle();
        }
    }

    /// <summary>Controllers of the interpretation (view model side), by type.</summary>
    public static class FactoryBaseMvvm
    {
        public static T GetController<T>() where T : new()
        {
            return new T();
        }
    }

    /// <summary>Controller of the channels' interpretation data: the number of tool places per spindle.</summary>
    public class InterpretationDataChannelsController
    {
        /// <summary>Tool places per spindle; not part of the source: reading it throws NotSupportedException.</summary>
        public int ITEMSINSPINDLE
        {
            get { throw new NotSupportedException("Constant ITEMSINSPINDLE is not available."); }
        }
    }

    /// <summary>Stand-in for the messages of the RTCP functions, which are not part of the source: every read throws NotSupportedException.</summary>
    internal static class ResourcesFunctionsMessages
    {
        internal static string InterpreterExceptionInitRTCPOKGantry { get { throw new NotSupportedException("Resource InterpreterExceptionInitRTCPOKGantry is not available."); } }
        internal static string FuncExp { get { throw new NotSupportedException("Resource FuncExp is not available."); } }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>The machine structures the functions read through their code elements.</summary>
    public sealed class FactorySingleton
    {
        public static FactorySingleton Instance { get; } = new FactorySingleton();

        public MachineStructureCache Cache { get; } = new MachineStructureCache();
    }

    /// <summary>Cache of the machine structure being interpreted (<see cref="Machine"/>, set by whoever runs the analysis).</summary>
    public sealed class MachineStructureCache
    {
        /// <summary>Machine structure being interpreted.</summary>
        public MachineDefinition Machine { get; set; }

        /// <summary>Machine structure of the program the code element belongs to (<see cref="Machine"/>).</summary>
        public MachineDefinition GetMachineStructure(CodeElement _CodeElement)
        {
            return this.Machine;
        }

        /// <summary>Machine structure of the program the code element belongs to (<see cref="Machine"/>).</summary>
        public MachineDefinition GetMachineStructure_(CodeElement _CodeElement)
        {
            return this.Machine;
        }
    }
}

namespace Obnotec.TISIS.ExtendedOption.Saver
{
    /// <summary>Saves the extended (custom) options of a machine.</summary>
    public static class SystemSaver
    {
        /// <summary>Keeps the options text as the custom options of the machine.</summary>
        public static void Save(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition _Machine, string _Options)
        {
            Obnotec.TISIS.ISOAnalyzer.Functions.Mode.MachineOptions.Of(_Machine).CustomOptions = _Options;
        }
    }
}
