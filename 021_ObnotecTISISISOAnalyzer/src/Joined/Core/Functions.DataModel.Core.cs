using System.Collections.Generic;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>State the function classes read on the interpretation data under names InterpretationDataGeneral does not declare.</summary>
    public partial class InterpretationDataGeneral
    {
        /// <summary>Code element of the function being interpreted (<see cref="CurrentProcessingCodeElement"/>).</summary>
        public CodeElement FunctionCodeElement
        {
            get { return this.CurrentProcessingCodeElement; }
            set { this.CurrentProcessingCodeElement = value; }
        }

        /// <summary>Register of the axis of a channel in a direction (<see cref="GetAxisRegister(int, EnumAxisDirection)"/>).</summary>
        public AxisRegister GetAxisStatus(int _Channel, EnumAxisDirection _Direction)
        {
            return this.GetAxisRegister(_Channel, _Direction);
        }

    }


    /// <summary>Internal interpretation state of a channel.</summary>
    public class ChannelInternalData
    {
        /// <summary>Chamfer segment still to be emitted after the current move.</summary>
        public AxisSegment CurrentChamferSegment { get; set; }
    }

    /// <summary>Axis definition of an inclined plane.</summary>
    public class InclinedPlaneAxisDefinition
    {
        public InclinedPlaneAxisDefinition(InclinedPlaneParameter _Plane)
        {
            this.FirstAxis = _Plane.AxisRegisterX != null ? _Plane.AxisRegisterX.Axis : null;
        }

        /// <summary>First axis of the plane (the axis of its X register).</summary>
        public Axis FirstAxis { get; private set; }
    }

    public partial class InclinedPlaneParameter
    {
        /// <summary>Axes of the plane.</summary>
        public InclinedPlaneAxisDefinition AxisDefinition
        {
            get { return new InclinedPlaneAxisDefinition(this); }
        }
    }

    public partial class InterpretationDataChannel
    {
        /// <summary>Internal interpretation state of the channel.</summary>
        public ChannelInternalData DataInternal { get; } = new ChannelInternalData();

        /// <summary>State of the channel's axes (the channel itself).</summary>
        public InterpretationDataChannel MachineState
        {
            get { return this; }
        }


        /// <summary>Working plane of the channel (<see cref="WorkingPlane"/>).</summary>
        public EnumISOPlane Plane
        {
            get { return this.WorkingPlane; }
            set { this.WorkingPlane = value; }
        }

        /// <summary>Register of one of the channel's axes, or null.</summary>
        public AxisRegister GetAxisRegister(Axis _Axis)
        {
            AxisRegister register;
            return _Axis != null && this.AxisRegisters.TryGetValue(_Axis, out register) ? register : null;
        }

        /// <summary>The channel's axis registers (its physical axes).</summary>
        public IDictionary<Axis, AxisRegister> PhysicalAxes
        {
            get { return this.AxisRegisters; }
        }

        /// <summary>The channel works with the tools of the real machine.</summary>
        public bool UseRealMachineTools { get; set; }

        /// <summary>Programmed end point of the channel's last move in its plane.</summary>
        public Point m_OutPoint { get; set; }

        /// <summary>Zero of the part coordinate system of the channel in its plane.</summary>
        public Point PCSZero { get; set; }

        /// <summary>Moves of the channel are given in channel (not machine) coordinates.</summary>
        public bool ChannelMoveActive { get; set; }

        /// <summary>True when the moves of the channel are given in channel coordinates.</summary>
        public bool IsChannelMoveActive()
        {
            return this.ChannelMoveActive;
        }
    }

    public partial class AxisRegister
    {
        /// <summary>Adds an origin shifting to the axis (<see cref="AddingOriginShifting"/>).</summary>
        public void AddShifting(double _Value)
        {
            this.AddingOriginShifting += _Value;
        }

        /// <summary>Sets the program position of the axis.</summary>
        public void SetPosition(double _Position)
        {
            this.SetAbsoluteCoordinate(_Position, null);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    public partial class InterpreterResult
    {
        /// <summary>Code element the result comes from (<see cref="SourceCode"/>).</summary>
        public CodeElement SourceCodeElement
        {
            get { return this.SourceCode; }
            set { this.SourceCode = value; }
        }

        /// <summary>Records the code element of the channel interpreted next (<see cref="NextCodeElement"/>).</summary>
        public void SetNextChannel(CodeElement _CodeElement)
        {
            this.NextCodeElement = _CodeElement;
        }

        /// <summary>Line (position) when the result starts (<see cref="StartLine"/>).</summary>
        public int InitialPosition
        {
            get { return this.StartLine; }
            set { this.StartLine = value; }
        }

        /// <summary>Line (position) when the result ends (<see cref="EndLine"/>).</summary>
        public int FinalPosition
        {
            get { return this.EndLine; }
            set { this.EndLine = value; }
        }

    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Names the function classes use on the data model that it does not declare.</summary>
    public static class DataModelToolAxisNames
    {
        extension(MachineDefinition _Machine)
        {
            /// <summary>Tools of the machine by position (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            public IDictionary<int, ToolInformation> Components
            {
                get { return _Machine.ToolInformations; }
            }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>Configuration (quadrant 1 to 8) of the tool (<see cref="ToolInformation.Quadrant"/>).</summary>
            public int ConfigurationID
            {
                get { return _Tool.Quadrant; }
            }
        }

        extension(IDictionary<Axis, AxisRegister> _Registers)
        {
            /// <summary>Register of the axis, or null.</summary>
            public AxisRegister Singular(Axis _Axis)
            {
                AxisRegister register;
                return _Axis != null && _Registers.TryGetValue(_Axis, out register) ? register : null;
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>Direction of the axis (<see cref="Axis.Direction"/>).</summary>
            public EnumAxisDirection Key
            {
                get { return _Axis.Direction; }
            }

            /// <summary>The axis is a rotary axis.</summary>
            public bool IsRotary
            {
                get { return _Axis.Type == EnumAxisType.RotaryAxis; }
            }

            /// <summary>The axis counts positive towards its negative direction (counter-clockwise for a rotary axis).</summary>
            public bool IsDirectionCounterClock
            {
                get { return _Axis.AxisPositiveDirection < 0; }
            }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>Program position of the axis.</summary>
            public double? Position
            {
                get { return _Register.Value != null ? _Register.Value.ProgramCoordinate : null; }
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Names the function classes use for values of the data model's enumerations.</summary>
    public static class EnumNames
    {
        extension(EnumFeedMode)
        {
            /// <summary>Feed per minute (<see cref="EnumFeedMode.LengthByTime"/>).</summary>
            public static EnumFeedMode FeedModeMinute { get { return EnumFeedMode.LengthByTime; } }
            /// <summary>Feed per revolution (<see cref="EnumFeedMode.LengthByRotation"/>).</summary>
            public static EnumFeedMode FeedModeRotation { get { return EnumFeedMode.LengthByRotation; } }
            /// <summary>Feed in mm per revolution (<see cref="EnumFeedMode.LengthByRotation"/>).</summary>
            public static EnumFeedMode FeedModeMmPerRevolution { get { return EnumFeedMode.LengthByRotation; } }
            /// <summary>Feed per revolution (<see cref="EnumFeedMode.LengthByRotation"/>).</summary>
            public static EnumFeedMode FeedPerRevolution { get { return EnumFeedMode.LengthByRotation; } }
            /// <summary>Feed per revolution (<see cref="EnumFeedMode.LengthByRotation"/>).</summary>
            public static EnumFeedMode PerRevolution { get { return EnumFeedMode.LengthByRotation; } }
            /// <summary>Feed per revolution (<see cref="EnumFeedMode.LengthByRotation"/>).</summary>
            public static EnumFeedMode Revolution { get { return EnumFeedMode.LengthByRotation; } }
            /// <summary>Constant feed rate per time (<see cref="EnumFeedMode.LengthByTime"/>).</summary>
            public static EnumFeedMode ConstantRate { get { return EnumFeedMode.LengthByTime; } }
            /// <summary>Inches per minute (<see cref="EnumFeedMode.LengthByTime"/>).</summary>
            public static EnumFeedMode iPM_Unit { get { return EnumFeedMode.LengthByTime; } }
        }

        extension(EnumToolCompensation)
        {
            /// <summary>Left compensation (G41).</summary>
            public static EnumToolCompensation LC { get { return EnumToolCompensation.Left; } }
            /// <summary>Right compensation (G42).</summary>
            public static EnumToolCompensation RC { get { return EnumToolCompensation.Right; } }
            /// <summary>No compensation.</summary>
            public static EnumToolCompensation No { get { return EnumToolCompensation.None; } }
            /// <summary>Compensation off.</summary>
            public static EnumToolCompensation OFF { get { return EnumToolCompensation.None; } }
            /// <summary>No compensation.</summary>
            public static EnumToolCompensation iNone { get { return EnumToolCompensation.None; } }
        }
    }
}
