// Names MoveFunction.Interpolator5AxesAndSpindleAxis.cs (Interpolator5Axes, ActivateSpindleAxis, SearchOtherAxisRegister) uses on the data model; each joins
// the declared member that stands for it, or is plain data where none stands for it.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>Mode a channel executes its program in: normally, or through the TDI transform one shot or continuously.</summary>
    public enum EnumInterpreterMode
    {
        NORMAL,
        TDI_SHOT,
        TDI_CONTINUOUS,
    }

    /// <summary>How a channel executes its program.</summary>
    public class ChannelExecutionInfo
    {
        /// <summary>Mode the channel executes in.</summary>
        public EnumInterpreterMode InterpreterMode { get; set; }
    }

    /// <summary>Interpolation values of a movement.</summary>
    public class MovementInterpolator
    {
        private readonly Movement m_Movement;

        internal MovementInterpolator(Movement _Movement)
        {
            this.m_Movement = _Movement;
        }

        /// <summary>Length of the path the interpolator computes (<see cref="Movement.Length"/>).</summary>
        public double ComputedLength
        {
            get { return this.m_Movement.Length; }
            set { this.m_Movement.Length = value; }
        }
    }

    /// <summary>Configuration an axis register or a spindle register is active with.</summary>
    public class RegisterActiveConfiguration
    {
        internal RegisterActiveConfiguration(Axis _Axis)
        {
            this.Axis = _Axis;
        }

        /// <summary>The axis configured.</summary>
        public Axis Axis { get; private set; }

        /// <summary>Sense the axis is configured in: <see cref="EnumAxisDirection.Negative"/> (REVERSED) when its positive direction is negative, else <see cref="EnumAxisDirection.Positive"/> (NORMAL).</summary>
        public EnumAxisDirection ConfigurationDirection
        {
            get { return this.Axis != null && this.Axis.AxisPositiveDirection < 0 ? EnumAxisDirection.Negative : EnumAxisDirection.Positive; }
        }
    }

    public abstract partial class MoveFunction
    {
        /// <summary>Largest travel a spindle may be programmed with when it is activated as an axis (plain data, set by nothing in the source).</summary>
        public double LargoMinimoDesplazamiento { get; set; }
    }

    /// <summary>Names MoveFunction.Interpolator5AxesAndSpindleAxis.cs uses on the data model.</summary>
    internal static class MoveFunction6Names
    {
        extension(EnumAxisDirection)
        {
            /// <summary>Axis configured reversed: <see cref="EnumAxisDirection.Negative"/>.</summary>
            internal static EnumAxisDirection REVERSED { get { return EnumAxisDirection.Negative; } }

            /// <summary>Axis configured normal: <see cref="EnumAxisDirection.Positive"/>.</summary>
            internal static EnumAxisDirection NORMAL { get { return EnumAxisDirection.Positive; } }
        }

        extension(IFunction _Function)
        {
            /// <summary>Code the errors of the function are tied to: its code element (<see cref="IFunction.CodeElement"/>).</summary>
            internal object UniqueCode { get { return _Function.CodeElement; } }
        }

        extension(AxisSegment _Segment)
        {
            /// <summary>Travel of the segment: end value less start value.</summary>
            internal double Length() { return _Segment.EndValue - _Segment.StartValue; }

            /// <summary>Travel of the segment: end value less start value.</summary>
            internal double ComputeLength() { return _Segment.EndValue - _Segment.StartValue; }
        }

        extension(Movement _Movement)
        {
            /// <summary>Interpolation values of the movement.</summary>
            internal MovementInterpolator Interpolator { get { return new MovementInterpolator(_Movement); } }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Rotary axes usable in the channel.</summary>
            internal List<Tuple<int, Axis>> GetAllAvailableRotainAxes()
            {
                return _Channel.UsableAxes.Select(_Entry => _Entry.Value).Where(_Entry => _Entry.Item2 != null && _Entry.Item2.Type == EnumAxisType.RotaryAxis).ToList();
            }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>Configuration of the axis of the register.</summary>
            internal RegisterActiveConfiguration ActiveConfiguration { get { return new RegisterActiveConfiguration(_Register.Axis); } }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    /// <summary>Codes of the interpreter's problems.</summary>
    public enum EnumInterpreterException
    {
        /// <summary>The axis a PTO activation works on must be a spindle.</summary>
        PTO_AXIS_MUST_BE_SPINDLE,
    }

    /// <summary>A problem of a step the interpreter does not carry out, with its code.</summary>
    public class NotImplementedProblemException : InterpreterException
    {
        public NotImplementedProblemException(string _Message, int _Code, object[] _Values) : base(_Message, _Values)
        {
            this.Code = _Code;
        }

        /// <summary>Code of the problem (<see cref="EnumInterpreterException"/>).</summary>
        public int Code { get; private set; }
    }

    /// <summary>Texts of the common language resources; the texts are not part of the source, so every read throws.</summary>
    internal static class ComnLang
    {
        internal static string getText(int _Id)
        {
            throw new NotSupportedException("Common language text " + _Id + " is not available.");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    /// <summary>
    /// Activation of a spindle as an open axis (milling machines, MoveFunction.Interpolator5AxesAndSpindleAxis.cs): the plain (non-PTO) activation of
    /// <see cref="ActivationModeSpindleAxisIso"/>; the machine files write the axis with mode "Axis".
    /// </summary>
    public class ActivationModeSpindleAxisOpen : ActivationModeSpindleAxisIso
    {
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ActivationModeSpindleAxisOpen l_Function = new ActivationModeSpindleAxisOpen();
            l_Function.FunctionCodeElement = _FunctionCodeElement;
            return l_Function;
        }
    }

    public partial class ActivationModeSpindleAxisPto
    {
        /// <summary>Problem raised when the axis of the PTO activation is not a spindle (set by <see cref="ActivateSpindleOfPto"/>).</summary>
        public InterpreterException SpindleOfPtoException { get; set; }

        /// <summary>Activates the PTO on a spindle, with the problem to raise when its axis is not a spindle.</summary>
        public void ActivateSpindleOfPto(InterpreterException _Exception)
        {
            this.SpindleOfPtoException = _Exception;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;

    public partial class InterpretationDataChannel
    {
        /// <summary>How the channel executes its program.</summary>
        public ChannelExecutionInfo ExecutionInfo { get; set; } = new ChannelExecutionInfo();
    }
}
