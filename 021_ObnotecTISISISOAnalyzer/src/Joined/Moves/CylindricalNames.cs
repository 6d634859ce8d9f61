using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;

    /// <summary>
    /// Names the cylindrical interpolation function uses for its parameter, the channel, the registers, the machine
    /// and the actions it builds; these join each name to the declared member or keep the value on the object.
    /// </summary>
    internal static class CylindricalNames
    {
        extension(CylindricalInterpolationFunction _Function)
        {
            /// <summary>Value of the part radius parameter (<see cref="CylindricalInterpolationFunction.PartRadius"/>) when it is set.</summary>
            internal double? GetFunctionParameterValue(MethodBase _Method)
            {
                return _Function.PartRadius != null && _Function.PartRadius.HasValue ? _Function.PartRadius.Value : null;
            }

            /// <summary>Value of the part radius parameter (<see cref="CylindricalInterpolationFunction.PartRadius"/>), evaluated on the interpretation data.</summary>
            internal double GetFunctionParameterValue(MethodBase _Method, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
            {
                return _Function.GetFunctionParameterValue<double>(_Function.PartRadius, _InterpretationData, _Result);
            }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Usable axis of the channel in that direction, as (direction, axis); null when there is none.</summary>
            internal Tuple<KeyValuePair<EnumAxisDirection, Axis>> SelectRotaryAxisBySpindleDirection(EnumAxisDirection _Direction)
            {
                Tuple<int, Axis> l_Axis;
                if (!_Channel.PlaneAxesDirections.TryGetValue(_Direction, out l_Axis) || l_Axis == null)
                    return null;
                return new Tuple<KeyValuePair<EnumAxisDirection, Axis>>(new KeyValuePair<EnumAxisDirection, Axis>(_Direction, l_Axis.Item2));
            }

            /// <summary>Time of the channel as a date (<see cref="InterpretationDataChannel.CurrentTime"/> seconds from the start).</summary>
            internal DateTime CreateContextDateTime() { return DateTime.MinValue.AddSeconds(_Channel.CurrentTime); }
        }

        extension(Axis _Axis)
        {
            /// <summary>Number of the spindle associated with the axis (<see cref="Axis.AssociateSpindle"/>); 0 when none.</summary>
            internal int Number { get { return _Axis.AssociateSpindle != null ? _Axis.AssociateSpindle.Number : 0; } }
            /// <summary>Letter (name) of the axis (<see cref="MachineElementBase.Name"/>).</summary>
            internal string Letter { get { return _Axis.Name; } }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Spindles of all channels of the machine, with their numbers.</summary>
            internal List<SpindleEntry> Spindles
            {
                get
                {
                    return _Machine.Channels.Values.SelectMany(c => c.Spindles.Values).Select(s => new SpindleEntry(s)).ToList();
                }
            }
        }

        extension(MachineAction _Action)
        {
            /// <summary>Number of the action.</summary>
            internal int Number
            {
                get { return AttachedValues.Get<int>(_Action, "Number"); }
                set { AttachedValues.Set(_Action, "Number", value); }
            }

            /// <summary>Date (time of the channel) of the action.</summary>
            internal DateTime DateTime
            {
                get { return AttachedValues.Get<DateTime>(_Action, "DateTime"); }
                set { AttachedValues.Set(_Action, "DateTime", value); }
            }

            /// <summary>Adds the action to the last action block of the result (a new one when it has none).</summary>
            internal MachineAction AttachToParent(InterpreterResult _Result)
            {
                ActionBlock l_Block = _Result.ActionBlocks.LastOrDefault();
                if (l_Block == null)
                {
                    l_Block = new ActionBlock();
                    _Result.ActionBlocks.Add(l_Block);
                }
                l_Block.MachineActions.Add(_Action);
                AttachedValues.Set(_Action, "ActionBlock", l_Block);
                return _Action;
            }

            /// <summary>Sets the function the action is timed with (<see cref="MachineAction.Function"/>) and returns the action block holding the action.</summary>
            internal ActionBlock AttachTimingReference(IFunction _Function)
            {
                _Action.Function = _Function;
                return AttachedValues.Get<ActionBlock>(_Action, "ActionBlock") ?? new ActionBlock(_Action);
            }
        }

        extension(SpindleFunction _Action)
        {
            /// <summary>Position (index) of the action (<see cref="MachineAction.Position"/>).</summary>
            internal int? StartPosition { get { return _Action.Position; } set { _Action.Position = value.GetValueOrDefault(); } }
            /// <summary>Control word of the spindle action and its value.</summary>
            internal Tuple<string, Numeric> Control
            {
                get { return AttachedValues.Get<Tuple<string, Numeric>>(_Action, "Control"); }
                set { AttachedValues.Set(_Action, "Control", value); }
            }
            /// <summary>Extended option of the action.</summary>
            internal long ExtendedOption
            {
                get { return AttachedValues.Get<long>(_Action, "ExtendedOption"); }
                set { AttachedValues.Set(_Action, "ExtendedOption", value); }
            }
        }

        extension(ActionBlock _Block)
        {
            /// <summary>Sets the function of every action of the block (<see cref="MachineAction.Function"/>).</summary>
            internal void AttachToFunction(IFunction _Function)
            {
                foreach (MachineAction l_Action in _Block.MachineActions)
                    l_Action.Function = _Function;
            }

            /// <summary>Adds the actions of the other block that this block does not hold yet.</summary>
            internal void AttachAction(ActionBlock _Other)
            {
                foreach (MachineAction l_Action in _Other.MachineActions.ToList())
                    if (!_Block.MachineActions.Contains(l_Action)) _Block.MachineActions.Add(l_Action);
            }
        }

        extension(EnumUnitType _Unit)
        {
            /// <summary>The unit itself, as the unit of a numeric value.</summary>
            internal EnumUnitType TypeNumericUnitDefinition() { return _Unit; }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>Whether no configured resolution is set (<see cref="AxisRegister.ConfiguredResolution"/>).</summary>
            internal bool NotExistConfiguratedResolution() { return _Register.ConfiguredResolution == null; }

            /// <summary>Sets the configured resolution; the flag says whether it is the linear (cylindrical) increment.</summary>
            internal void SetConfiguredResolution(object _Value, bool _IsLinearIncrement, EnumUnitType _Unit = EnumUnitType.None)
            {
                _Register.ConfiguredResolution = _Value == null ? null : Convert.ToDecimal(_Value);
                _Register.ConfiguredResolutionIsLinearIncrement = _IsLinearIncrement;
            }

            /// <summary>Sets the real resolution; the flag says whether it is the linear (cylindrical) increment.</summary>
            internal void SetRealResolution(object _Value, bool _IsLinearIncrement, EnumUnitType _Unit = EnumUnitType.None)
            {
                _Register.RealResolution = _Value == null ? null : Convert.ToDecimal(_Value);
                _Register.RealResolutionIsLinearIncrement = _IsLinearIncrement;
            }

            /// <summary>Sets the ratio of the configured resolution.</summary>
            internal void SetConfiguredResolutionRatio(InterpretationDataChannel _Channel, bool _IsLinearIncrement, object _Ratio)
            {
                _Register.ConfiguredResolutionRatio = _Ratio == null ? null : Convert.ToDouble(_Ratio);
            }

            /// <summary>Sets the ratio of the real resolution.</summary>
            internal void SetRealResolutionRatio(InterpretationDataChannel _Channel, bool _IsLinearIncrement, object _Ratio)
            {
                _Register.RealResolutionRatio = _Ratio == null ? null : Convert.ToDouble(_Ratio);
            }

            /// <summary>Sets both resolution ratios from the resolutions: the configured and the real resolution over the rotary ones.</summary>
            internal void SetResolutionRatio(InterpretationDataChannel _Channel, bool _IsLinearIncrement)
            {
                if (_Register.RotaryConfiguredResolution.GetValueOrDefault() != 0)
                    _Register.ConfiguredResolutionRatio = (double)_Register.ConfiguredResolution.GetValueOrDefault() / _Register.RotaryConfiguredResolution.Value;
                if (_Register.RotaryRealResolution.GetValueOrDefault() != 0)
                    _Register.RealResolutionRatio = (double)_Register.RealResolution.GetValueOrDefault() / _Register.RotaryRealResolution.Value;
            }
        }
    }

    /// <summary>A spindle of the machine with its number.</summary>
    public class SpindleEntry
    {
        public SpindleEntry(Spindle _Spindle)
        {
            this.Value = _Spindle;
        }

        public int Number { get { return this.Value.Number; } }
        public Spindle Value { get; private set; }
    }

    /// <summary>A numeric value with its unit.</summary>
    public class Numeric
    {
        public Numeric(double _Value, EnumUnitType _Unit)
        {
            this.Value = _Value;
            this.Unit = _Unit;
        }

        public double Value { get; private set; }
        public EnumUnitType Unit { get; private set; }
    }

    /// <summary>Stand-in for the application configuration, whose values are not part of the source: every read throws NotSupportedException.</summary>
    internal static class ApplicationConfiguration
    {
        internal static string ExtendedOptionToneDigitalControlId
        {
            get { throw new NotSupportedException("Setting ExtendedOptionToneDigitalControlId is not available."); }
        }
    }

    /// <summary>
    /// Rotary axis states of a spindle as the cylindrical interpolation tells them apart: off and on are the states of
    /// <see cref="EnumRotaryAxisState"/>; the parking states (activation refused for a radius above the maximum, and
    /// its end) are kept as two further flags of the state.
    /// </summary>
    internal static class RotaryAxisStates
    {
        internal const EnumRotaryAxisState Off = EnumRotaryAxisState.None;
        internal const EnumRotaryAxisState On = EnumRotaryAxisState.RotaryAxis;
        internal const EnumRotaryAxisState ParkingOn = (EnumRotaryAxisState)0x0008;
        internal const EnumRotaryAxisState ParkingOff = (EnumRotaryAxisState)0x0010;
    }

    internal static class CylindricalRotaryAxisStateNames
    {
        extension(EnumRotaryAxisState)
        {
            /// <summary>Parking state of the cylindrical interpolation (<see cref="RotaryAxisStates.ParkingOn"/>).</summary>
            internal static EnumRotaryAxisState ParkingOn { get { return RotaryAxisStates.ParkingOn; } }
        }
    }
}
