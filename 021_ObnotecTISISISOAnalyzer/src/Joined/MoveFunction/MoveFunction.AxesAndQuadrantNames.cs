// Names MoveFunction.AxesAndQuadrant.cs (AddMissingAxes, InitCorrectorNumberUsualAxis, ChangeQuadrant) uses on the data model; each joins
// the declared member that stands for it, or is plain data where none stands for it.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>
    /// Named values of the moves' configuration. The quadrant numbers are what their names say (the quadrants of an arc,
    /// one to eight); the multipliers, the shift block size and the "none" marker are not part of the source, so reading
    /// them throws.
    /// </summary>
    internal static class ConfigConstants
    {
        internal const int QUADRANT_ONE = 1;
        internal const int QUADRANT_TWO = 2;
        internal const int QUADRANT_THREE = 3;
        internal const int QUADRANT_FOUR = 4;
        internal const int QUADRANT_FIVE = 5;
        internal const int QUADRANT_SIX = 6;
        internal const int QUADRANT_SEVEN = 7;
        internal const int QUADRANT_EIGHT = 8;

        internal static double DIAMETER { get { throw new NotSupportedException("ConfigConstants.DIAMETER is not available."); } }

        internal static double RADIUS { get { throw new NotSupportedException("ConfigConstants.RADIUS is not available."); } }

        internal static int LIMIT_OF_SHIFTS_VALUES_FOR_EVERY_ONE { get { throw new NotSupportedException("ConfigConstants.LIMIT_OF_SHIFTS_VALUES_FOR_EVERY_ONE is not available."); } }

        internal static bool NO_HAY { get { throw new NotSupportedException("ConfigConstants.NO_HAY is not available."); } }
    }

    /// <summary>Computed axis values of a move.</summary>
    internal static class AxisValue
    {
        /// <summary>New computed value of an axis.</summary>
        internal static FunctionParameter<double> GetNewCompAxisValue(string _AxisName, double _Value, CodeElement _CodeElement)
        {
            return new FunctionParameter<double>(_AxisName, _Value, _CodeElement);
        }
    }

    /// <summary>Axis registers of the interpretation, found by axis name and channel.</summary>
    public class AxisRegisterTable
    {
        private readonly InterpretationDataGeneral m_Data;

        internal AxisRegisterTable(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        /// <summary>Register of the axis of a name in a channel (<see cref="InterpretationDataGeneral.GetAxisRegister(int, string)"/>).</summary>
        public AxisRegister GetAxis(string _AxisName, int _Channel)
        {
            return this.m_Data.GetAxisRegister(_Channel, _AxisName);
        }
    }

    /// <summary>A linear axis the wheel (claper wheel) drives from an angular axis.</summary>
    public class ClaperWheelAxis
    {
        internal ClaperWheelAxis(Axis _Axis)
        {
            this.MachineAxis = _Axis;
        }

        /// <summary>The machine axis.</summary>
        public Axis MachineAxis { get; private set; }

        /// <summary>Name of the axis.</summary>
        public string Axis { get { return this.MachineAxis.Name; } }

        /// <summary>Name of the angular axis the axis is associated with (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis.AssociatedAxis"/>).</summary>
        public string AngularAxis { get { return this.MachineAxis.AssociatedAxis != null ? this.MachineAxis.AssociatedAxis.Name : null; } }

        /// <summary>Channel (path) of the axis, in which its register is found.</summary>
        public int UNumber { get { return this.MachineAxis.PathNumber; } }

        /// <summary>The axis is programmed in diameter (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis.UX"/>).</summary>
        public bool UX { get { return this.MachineAxis.UX; } }
    }

    public abstract partial class MoveFunction
    {
        /// <summary>
        /// The two linear axes the wheel (claper wheel) drives from the angular axis C of the current channel: the usable axes
        /// of the channel whose associated axis is the C axis. False when the channel has no C axis or fewer than two such axes.
        /// </summary>
        protected bool GetClaperWheelAxisFromAngularAxisInC(InterpretationDataGeneral _InterpretationData, out Tuple<ClaperWheelAxis, ClaperWheelAxis> _ClaperWheelAxes)
        {
            _ClaperWheelAxes = null;
            InterpretationDataChannel l_Channel = _InterpretationData.Channels[_InterpretationData.Channel];
            Tuple<int, Axis> l_AngularAxis = l_Channel.SearchChannelAxis(EnumAxisDirection.C);
            if (l_AngularAxis == null)
            {
                return false;
            }
            List<Axis> l_Driven = l_Channel.UsableAxes.Select(_Entry => _Entry.Value.Item2)
                .Where(_Axis => _Axis != null && _Axis.AssociatedAxis == l_AngularAxis.Item2).ToList();
            if (l_Driven.Count < 2)
            {
                return false;
            }
            _ClaperWheelAxes = Tuple.Create(new ClaperWheelAxis(l_Driven[0]), new ClaperWheelAxis(l_Driven[1]));
            return true;
        }
    }

    /// <summary>Names MoveFunction.AxesAndQuadrant.cs uses on the data model.</summary>
    internal static class MoveFunction2Names
    {
        extension(IDictionary<string, FunctionParameter<double>> _Values)
        {
            /// <summary>A value of the axis is computed.</summary>
            internal bool ContainsAxis(string _AxisName) { return _AxisName != null && _Values.ContainsKey(_AxisName); }

            /// <summary>Sets the computed value of the axis.</summary>
            internal void AddOrReplace(string _AxisName, FunctionParameter<double> _Value) { _Values[_AxisName] = _Value; }
        }

        extension(Axis _Axis)
        {
            /// <summary>Name the registers know the axis by (<see cref="MachineElementBase.Name"/>).</summary>
            internal string IdAxis { get { return _Axis.Name; } }
        }

        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>Axis registers of the interpretation.</summary>
            internal AxisRegisterTable Axes { get { return new AxisRegisterTable(_Data); } }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>Programmed (absolute) position of the register (<see cref="AxisRegister.Value"/>).</summary>
            internal double APRO { get { return _Register.Value.ProgramCoordinate; } }
        }

        extension(ActiveToolValue _Tool)
        {
            /// <summary>Shift (geometry corrector) number of the active tool (<see cref="ActiveToolValue.ActiveGeometry"/>).</summary>
            internal int NumberOfShift { get { return _Tool.ActiveGeometry; } }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Usable axes of the channel, by direction, whose corrector index the moves record (<see cref="InterpretationDataChannel.UsableAxes"/>).</summary>
            internal IEnumerable<KeyValuePair<EnumAxisDirection, Tuple<int, Axis>>> AxesWithCorrectorIndex { get { return _Channel.UsableAxes; } }
        }

        extension(Movement _Movement)
        {
            /// <summary>Corrector numbers of the usual axes of the movement (<see cref="Movement.CorrectorNumbers"/>).</summary>
            internal Dictionary<Axis, CorrectorNumberInformation> UsualAxesOnMove { get { return _Movement.CorrectorNumbers; } }
        }

        extension(InterpreterResult _Result)
        {
            /// <summary>Corrector numbers of the usual axes of the result (<see cref="InterpreterResult.CorrectorNumbers"/>).</summary>
            internal Dictionary<Axis, CorrectorNumberInformation> UsualAxesOnMove { get { return _Result.CorrectorNumbers; } }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Values of the axes computed in the interpretation, by axis index; an axis without a value reads <see cref="NotComputed"/>.</summary>
    public class ComputedAxisValueTable
    {
        /// <summary>Value an axis without a computed value reads.</summary>
        public const double NotComputed = -9999;

        /// <summary>Computed values by axis index.</summary>
        public Dictionary<int, double> Values { get; } = new Dictionary<int, double>();

        /// <summary>Computed value of the axis of an index; <see cref="NotComputed"/> when it has none.</summary>
        public double GetAxisValue(int _Index)
        {
            double l_Value;
            return this.Values.TryGetValue(_Index, out l_Value) ? l_Value : NotComputed;
        }
    }

    public partial class InterpretationDataGeneral
    {
        /// <summary>Values of the axes computed in the interpretation.</summary>
        public ComputedAxisValueTable ComputedAxisValues { get; set; } = new ComputedAxisValueTable();
    }

    public partial class InterpretationDataChannel
    {
        /// <summary>The first axis of the channel has a computed value (set by <see cref="UniRp"/>).</summary>
        public bool UniRpActive { get; set; }

        /// <summary>Records whether the first axis of the channel has a computed value.</summary>
        public void UniRp(bool _Computed)
        {
            this.UniRpActive = _Computed;
        }
    }

    public partial class AxisRegister
    {
        /// <summary>Applicative information the register holds (recorded on the corrector numbers of the moves).</summary>
        public object ApplicativeInformation { get; set; }
    }
}
