using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>Builds the errors of the spindle speed functions.</summary>
    internal static class ExceptionManager
    {
        internal static InterpreterException GenerateException(string _Message, object[] _Values)
        {
            return new InterpreterException(_Message, _Values);
        }
    }

    /// <summary>
    /// Names the spindle functions use for members of the shared data types, joined to the members that stand for them.
    /// </summary>
    internal static class SpindleDataNames
    {
        extension(Dictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, SpindleRegister> _Registers)
        {
            /// <summary>First register that matches, or null (the registers are the values of the dictionary).</summary>
            internal SpindleRegister FirstOrDefault(Func<SpindleRegister, bool> _Predicate)
            {
                return _Registers.Values.FirstOrDefault(_Predicate);
            }

            /// <summary>Removes the register (keyed by its spindle).</summary>
            internal bool Remove(SpindleRegister _Register)
            {
                return _Register != null && _Register.Spindle != null && _Registers.Remove(_Register.Spindle);
            }
        }

        extension(EnumSpindleMode)
        {
            /// <summary>Constant surface speed (G96): a mode of its own, beside position and speed.</summary>
            internal static EnumSpindleMode ConstantSurfaceSpeed { get { return (EnumSpindleMode)2; } }

            /// <summary>Constant surface speed along the path: a mode of its own.</summary>
            internal static EnumSpindleMode ConstantSurfaceSpeedPath { get { return (EnumSpindleMode)3; } }

            /// <summary>Constant surface speed along the tool vector: a mode of its own.</summary>
            internal static EnumSpindleMode ConstantSurfaceSpeedVector { get { return (EnumSpindleMode)4; } }
        }

        extension(EnumUnit)
        {
            /// <summary>Metric: <see cref="EnumUnit.MM"/>.</summary>
            internal static EnumUnit Metric { get { return EnumUnit.MM; } }
        }

        extension(EnumCircularDirectionG96)
        {
            /// <summary><see cref="EnumCircularDirectionG96.Clockwise"/>.</summary>
            internal static EnumCircularDirectionG96 ClockWise { get { return EnumCircularDirectionG96.Clockwise; } }

            /// <summary><see cref="EnumCircularDirectionG96.CounterClockwise"/>.</summary>
            internal static EnumCircularDirectionG96 CounterClockWise { get { return EnumCircularDirectionG96.CounterClockwise; } }
        }

        extension(EnumSpindleType)
        {
        }

        extension(EnumSpindleState)
        {
            /// <summary>Spindle turning: <see cref="EnumSpindleState.Speed"/>.</summary>
            internal static EnumSpindleState Rotating { get { return EnumSpindleState.Speed; } }
        }

        extension(ConstantSurfaceSpeedParameter _Parameter)
        {
            /// <summary>Direction of the spindle (<see cref="ConstantSurfaceSpeedParameter.CircularDirection"/>).</summary>
            internal EnumCircularDirectionG96 Direction
            {
                get { return _Parameter.CircularDirection; }
                set { _Parameter.CircularDirection = value; }
            }

            /// <summary>Spindle speed at the given radial position (<see cref="ConstantSurfaceSpeedParameter.CalculateSpindleSpeed"/>).</summary>
            internal double Input(double _RadialPosition)
            {
                return _Parameter.CalculateSpindleSpeed(_RadialPosition);
            }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>Position the axis is at (<see cref="AxisRegister.Value"/>).</summary>
            internal IAxisCoordinateValue FinalPosition { get { return _Register.Value; } }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle _Spindle)
        {
            /// <summary>Acceleration of the spindle: the time it takes between two speeds (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle.SpindleSpeedingDurationFunction"/>).</summary>
            internal SpindleAcceleration Acceleration { get { return new SpindleAcceleration(_Spindle); } }

            /// <summary>Channel (path) of the spindle (<see cref="MachineElementBase.PathNumber"/>).</summary>
            internal int ChannelId { get { return _Spindle.PathNumber; } }
        }

        extension(Channel _Channel)
        {
            /// <summary>Names of the spindles of the channel (the keys of <see cref="Channel.Spindles"/>).</summary>
            internal List<string> SpindleNames { get { return _Channel.Spindles.Keys.ToList(); } }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Tools of the machine by number (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, ToolInformation> ToolTable { get { return _Machine.ToolInformations; } }
        }

        extension(MCode _MCode)
        {
            /// <summary>M code that carries the parameter of this one (<see cref="MCode.NextMCode"/>).</summary>
            internal MCode Parameter
            {
                get { return _MCode.NextMCode; }
                set { _MCode.NextMCode = value; }
            }
        }

        extension(MCode _MCode)
        {
            /// <summary>Number of the M code (<see cref="MCode.Number"/>).</summary>
            internal int Value
            {
                get { return _MCode.Number; }
                set { _MCode.Number = value; }
            }
        }

        extension(MCodeChannel _Channel)
        {
            /// <summary>Sets the M code the channel decodes (<see cref="MCodeChannel.DecodingMCode"/>).</summary>
            internal void Add(MCode _MCode)
            {
                _Channel.DecodingMCode = _MCode;
            }
        }

        extension(MachineAction _Action)
        {
            /// <summary>Block holding the action alone (<see cref="MachineAction.GetActionBlock()"/>).</summary>
            internal T GetActionBlock<T>() where T : ActionBlock
            {
                return (T)_Action.GetActionBlock();
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle _Spindle)
        {
            /// <summary>Letter (name) of the spindle (<see cref="MachineElementBase.Name"/>).</summary>
            internal string Letter { get { return _Spindle.Name; } }
        }

        extension(GenericMCodeAction _Action)
        {
            /// <summary>Function that made the action (<see cref="MachineAction.Function"/>).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction Source
            {
                get { return _Action.Function; }
                set { _Action.Function = value; }
            }
        }
    }

    /// <summary>Spindle word of a spindle action: the spindle letter, its speed and the value programmed.</summary>
    public class SpindleRealParameter
    {
        public SpindleRealParameter(string _Letter, double _Speed, double _Value)
        {
            this.Letter = _Letter;
            this.Speed = _Speed;
            this.Value = _Value;
        }

        public string Letter { get; private set; }

        public double Speed { get; private set; }

        public double Value { get; private set; }
    }

    public partial class StopSpindle
    {
        /// <summary>Message of a spindle that cannot be stopped (resource, not part of the source).</summary>
        private static string ErrorExecutingStopSpindle
        {
            get { throw new NotSupportedException("Resource ErrorExecutingStopSpindle is not available."); }
        }
    }

    public partial class SetSpindleRotationSpeedClockwiseMachineAsia
    {
        /// <summary>Number of the spindle the function is programmed for.</summary>
        public int FunctionSpindleNumber { get; set; }

        /// <summary>Code element of the function, where its errors are located (<see cref="SimpleFunction.CodeElement"/>).</summary>
        private Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement LayoutDetailLine
        {
            get { return this.CodeElement; }
        }

        /// <summary>Messages of the interpreter (resources, not part of the source).</summary>
        private static class Exceptions
        {
            internal static class InterpreterError
            {
                internal static string CannotSelectSpindle
                {
                    get { throw new NotSupportedException("Resource CannotSelectSpindle is not available."); }
                }
            }
        }
    }

    /// <summary>Acceleration of a spindle, as the time it takes from one speed to another.</summary>
    internal sealed class SpindleAcceleration
    {
        private readonly Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle m_Spindle;

        internal SpindleAcceleration(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle _Spindle)
        {
            this.m_Spindle = _Spindle;
        }

        /// <summary>Time from one speed to the other (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle.SpindleSpeedingDurationFunction"/>).</summary>
        internal double ComputeTime(double _FromSpeed, double _ToSpeed)
        {
            return this.m_Spindle.SpindleSpeedingDurationFunction(_FromSpeed, _ToSpeed);
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    public partial class ConstantSurfaceSpeedParameter
    {
        /// <summary>Current spindle speed of the constant surface speed.</summary>
        public double CurrentSpeedZ { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    public partial class InterpreterResult
    {
        /// <summary>Locates the result at a code element (<see cref="CodeElement"/>).</summary>
        public void SetFunctionService(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Transmission between a spindle and its motor (ratio and sense).</summary>
    public class SpindleTransmission
    {
        private readonly SpindleRegister m_Register;
        private double m_Ratio = 1.0;
        private bool m_NegativeRatio;

        /// <summary>Direct transmission (ratio 1).</summary>
        public SpindleTransmission()
        {
        }

        /// <summary>The transmission of a register (<see cref="SpindleRegister.TransmissionRatio"/>).</summary>
        internal SpindleTransmission(SpindleRegister _Register)
        {
            this.m_Register = _Register;
        }

        public double Ratio
        {
            get { return this.m_Register != null ? this.m_Register.TransmissionRatio : this.m_Ratio; }
            set { if (this.m_Register != null) this.m_Register.TransmissionRatio = value; else this.m_Ratio = value; }
        }

        public bool NegativeRatio
        {
            get { return this.m_Register != null ? this.m_Register.NegativeTransmissionRatio : this.m_NegativeRatio; }
            set { if (this.m_Register != null) this.m_Register.NegativeTransmissionRatio = value; else this.m_NegativeRatio = value; }
        }
    }

    public partial class SpindleRegister
    {
        /// <summary>The motor turns the spindle the other way round.</summary>
        public bool NegativeTransmissionRatio { get; set; }

        /// <summary>Transmission of the spindle (<see cref="TransmissionRatio"/>, <see cref="NegativeTransmissionRatio"/>).</summary>
        public SpindleTransmission Transmission
        {
            get { return new SpindleTransmission(this); }
            set
            {
                this.TransmissionRatio = value.Ratio;
                this.NegativeTransmissionRatio = value.NegativeRatio;
            }
        }
    }

    public partial class AxisRegister
    {
        /// <summary>Feed rate of the axis.</summary>
        public double Feedrate { get; set; }

        /// <summary>Input of the constant surface speed on the axis.</summary>
        public double ConstantSurfaceSpeedInputValue { get; set; }

        /// <summary>Sets the input of the constant surface speed on the axis (<see cref="ConstantSurfaceSpeedInputValue"/>).</summary>
        public void ConstantSurfaceSpeedInput(double _Input, InterpretationDataChannel _Channel)
        {
            this.ConstantSurfaceSpeedInputValue = _Input;
        }
    }

    /// <summary>Spindle speed limit programmed on a channel (the maximum speed of its constant surface speed, G50/G92 S).</summary>
    public class SpindleSpeedLimits
    {
        private readonly InterpretationDataChannel m_Channel;

        internal SpindleSpeedLimits(InterpretationDataChannel _Channel)
        {
            this.m_Channel = _Channel;
        }

        private double? Limit
        {
            get
            {
                if (!this.m_Channel.FunctionData.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
                {
                    return null;
                }
                double l_Maximum = this.m_Channel.GetFunctionData<ConstantSurfaceSpeedParameter>().MaximumSpeed;
                return l_Maximum > 0.0 ? l_Maximum : null;
            }
        }

        /// <summary>A limit is programmed on the channel.</summary>
        public bool IsLimited(double _Speed)
        {
            return this.Limit.HasValue;
        }

        /// <summary>The programmed limit exceeds the given speed.</summary>
        public bool Exceeds(double _Speed)
        {
            double? l_Limit = this.Limit;
            return l_Limit.HasValue && l_Limit.Value > _Speed;
        }
    }

    public partial class InterpretationDataGeneral
    {
        /// <summary>The interpretation state itself, as the spindle functions read the current line from it.</summary>
        public InterpretationDataGeneral Data
        {
            get { return this; }
        }

        /// <summary>Code element being interpreted (<see cref="CurrentProcessingCodeElement"/>).</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement LayoutDetailLine
        {
            get { return this.CurrentProcessingCodeElement; }
        }
    }

    public partial class InterpretationDataChannel
    {
        /// <summary>Spindle speed limit programmed on the channel.</summary>
        public SpindleSpeedLimits SpindleSpeedLimits
        {
            get { return new SpindleSpeedLimits(this); }
        }
    }
}
