// The spindle and axis model the resource graph's point builders read
// (ResourceGraphTools), written from those callers over the analyzer's data: spindle mode functions,
// spindle synchronization ratio, maximal feedrates, axis observations of a movement, the analyzer
// output's channels and the program's action layouts.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.Controls.ResourceGraph
{
    /// <summary>The step that set a spindle position: its main action is the position's machine action.</summary>
    internal sealed class SpindlePositionSource
    {
        public SpindlePositionSource(MachineAction _MainAction)
        {
            MainAction = _MainAction;
        }

        public MachineAction MainAction { get; }
    }

    /// <summary>
    /// A spindle mode as a kind of analyzer function: a spindle function's source function equals the
    /// mode when it is of one of the mode's function types.
    /// </summary>
    internal sealed class SpindleModeFunction
    {
        private readonly Type[] m_FunctionTypes;

        public SpindleModeFunction(params Type[] _FunctionTypes)
        {
            m_FunctionTypes = _FunctionTypes;
        }

        public bool Matches(IFunction _Function)
        {
            return _Function != null && m_FunctionTypes.Any(t => t.IsInstanceOfType(_Function));
        }

        public static bool operator ==(IFunction _Function, SpindleModeFunction _Mode)
        {
            return _Mode is not null && _Mode.Matches(_Function);
        }

        public static bool operator !=(IFunction _Function, SpindleModeFunction _Mode)
        {
            return !(_Function == _Mode);
        }

        public override bool Equals(object _Other)
        {
            return ReferenceEquals(this, _Other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>The spindle modes the graph tells apart.</summary>
    internal static class SpindleModeFunctions
    {
        /// <summary>Spindle turned clockwise (M3 in its machine forms).</summary>
        public static readonly SpindleModeFunction Clockwise = new SpindleModeFunction(typeof(SetSpindleRotationSpeedClockWise), typeof(SetSpindleRotationSpeedClockWisePTO));

        /// <summary>Spindle in tapping (rigid) mode.</summary>
        public static readonly SpindleModeFunction RigidMode = new SpindleModeFunction(typeof(SetSpindleRotationSpeedTapping));

        /// <summary>End of the rigid mode: no function of the analyzer stands for it, so no function matches.</summary>
        public static readonly SpindleModeFunction RigidModeOff = new SpindleModeFunction();
    }

    /// <summary>Kinds of axes the graph compares with an axis's type.</summary>
    internal static class AxisTypes
    {
        public const EnumAxisType Spindle = EnumAxisType.SpindleAxis;
    }

    /// <summary>The master and follower spindles of a synchronization and its ratio (the function's polygoning parameters).</summary>
    internal sealed class SpindleSynchronizationInfo
    {
        private readonly Obnotec.ISIS.ISOAnalyzer.Data.PolygoningParameters m_Parameters;

        public SpindleSynchronizationInfo(Obnotec.ISIS.ISOAnalyzer.Data.PolygoningParameters _Parameters)
        {
            m_Parameters = _Parameters;
        }

        public Spindle Master => m_Parameters.MasterSpindle;

        public Spindle Follower => m_Parameters.SlaveSpindle;

        public int SynchronizationNumerator => m_Parameters.SpindleToolNumeratorRatio;

        public int SynchronizationDenominator => m_Parameters.SpindleToolDeniminatorRatio;
    }

    /// <summary>A range of speeds.</summary>
    internal sealed class SpeedRange
    {
        public SpeedRange(double _MinValue, double _MaxValue)
        {
            MinValue = _MinValue;
            MaxValue = _MaxValue;
        }

        public double MinValue { get; }

        public double MaxValue { get; }
    }

    /// <summary>The actions of a program's channels laid out on the time line, by channel number.</summary>
    internal sealed class ProgramChannelLayout
    {
        public Dictionary<int, List<Tuple<double, MachineAction>>> Layouts { get; } = new Dictionary<int, List<Tuple<double, MachineAction>>>();
    }

    internal static class ResourceGraphModelExtensions
    {
        extension(Axis _Axis)
        {
            internal bool IsZ()
            {
                return _Axis.Direction == EnumAxisDirection.Z;
            }
        }

        extension(MachineAction _Action)
        {
            /// <summary>The function the action was made by.</summary>
            internal IFunction MainAction
            {
                get { return _Action.Function; }
            }

            /// <summary>
            /// Maximal speed of what the action drives: the spindle's maximal rotation speed for a spindle
            /// function, the fastest rapid feed of the moved axes for a movement.
            /// </summary>
            internal double GetMaximalFeedrate()
            {
                if (_Action is SpindleFunction spindleFunction)
                    return spindleFunction.Spindle?.MaximumRotationSpeed ?? 0;
                if (_Action is Movement movement && movement.AxisSegments != null && movement.AxisSegments.Count != 0)
                    return movement.AxisSegments.Max(s => s.GetMaximalFeedrate());
                return 0;
            }
        }

        extension(SpindleFunction _Function)
        {
            /// <summary>The synchronization the function sets (null when it sets none).</summary>
            internal SpindleSynchronizationInfo GetSpindle()
            {
                return _Function.PolygoningParameters == null ? null : new SpindleSynchronizationInfo(_Function.PolygoningParameters);
            }

            /// <summary>The speed range of the function's spindle.</summary>
            internal SpeedRange GetFeedrates()
            {
                return new SpeedRange(_Function.Spindle?.MinimumRotationSpeed ?? 0, _Function.Spindle?.MaximumRotationSpeed ?? 0);
            }
        }

        extension(Movement _Movement)
        {
            /// <summary>The movement's axis segments, as observed on the programmed (theoretical) path.</summary>
            internal IEnumerable<AxisSegment> GetTheoreticalObservation()
            {
                return (IEnumerable<AxisSegment>)_Movement.AxisSegments ?? Enumerable.Empty<AxisSegment>();
            }

            /// <summary>True when the movement runs with a constant cutting speed.</summary>
            internal bool WithConstantSpeed
            {
                get { return _Movement.ConstantCuttingSpeedValue != null; }
            }
        }

        extension(AxisSegment _Segment)
        {
            /// <summary>The axis's maximal (rapid) feedrate.</summary>
            internal double GetMaximalFeedrate()
            {
                return _Segment.Axis?.RapidFeedSpeed ?? 0;
            }

            /// <summary>Maximal milling feedrate per revolution of a spindle axis: its source is not in the code.</summary>
            internal double GetMillingMaxFeedratePerRevolution()
            {
                throw new NotSupportedException("The maximal milling feedrate per revolution is not available.");
            }
        }

        extension(AxisRegister _Register)
        {
            internal double GetMaximalFeedrate()
            {
                return _Register.Axis?.RapidFeedSpeed ?? 0;
            }
        }

        extension(SpindleRegister _Register)
        {
            /// <summary>The spindle's maximal rotation speed.</summary>
            internal double GetMaxRPM()
            {
                return _Register.Spindle?.MaximumRotationSpeed ?? 0;
            }
        }

        extension(InterpretationDataGeneral _Data)
        {
            internal Dictionary<Spindle, SpindleRegister> GetSpindles()
            {
                return _Data.Spindles;
            }
        }

        extension(ISOAnalyzerOutput _Output)
        {
            /// <summary>The results by channel (<see cref="ISOAnalyzerOutput.ChannelResults"/>).</summary>
            internal List<ISOAnalyzerChannelResult> Channels
            {
                get { return _Output.ChannelResults; }
            }
        }

        extension(ISOAnalyzerChannelResult _Result)
        {
            /// <summary>The interpretation results of the channel.</summary>
            internal List<InterpreterResult> ObjectInterpretation
            {
                get { return _Result.Results; }
            }
        }

        extension(ProgramViewModel _ViewModel)
        {
            /// <summary>The machine actions of the analyzed steps of each channel, with their start time.</summary>
            internal ProgramChannelLayout GetChannel()
            {
                ProgramChannelLayout layout = new ProgramChannelLayout();
                ISOAnalyzerOutput output = _ViewModel.GetISOAnalyzerOutput();
                if (output?.ChannelResults == null)
                    return layout;
                foreach (ISOAnalyzerChannelResult channel in output.ChannelResults)
                {
                    List<Tuple<double, MachineAction>> actions = (channel.AnalyzedSteps ?? new List<Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep>())
                        .SelectMany(s => s.Actions)
                        .Select(a => new Tuple<double, MachineAction>(a.StartTime, a))
                        .ToList();
                    if (layout.Layouts.TryGetValue(channel.Channel, out List<Tuple<double, MachineAction>> existing))
                        existing.AddRange(actions);
                    else
                        layout.Layouts.Add(channel.Channel, actions);
                }
                return layout;
            }
        }
    }
}
