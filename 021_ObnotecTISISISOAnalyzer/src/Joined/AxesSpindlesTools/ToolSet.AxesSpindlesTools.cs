using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    /// <summary>Builds the errors of the tool selection.</summary>
    internal static class InterpreterExceptionFactory
    {
        internal static InterpreterException CreateGeneralException(string _Message, object[] _Values)
        {
            return new InterpreterException(_Message, _Values);
        }
    }

    public partial class ToolSetFunction
    {
        /// <summary>The channel is a lathe (turning) channel: machine data the channel does not carry.</summary>
        private bool GetIsLatheChannel()
        {
            throw new NotSupportedException("The target of ToolSetFunction.GetIsLatheChannel is not determined.");
        }
    }

    /// <summary>Names the tool selection uses for members of the shared data types.</summary>
    internal static class ToolSetNames
    {
        extension(LockElement _LockElement)
        {
            /// <summary>Axis the locked axis is linked to (<see cref="LockElement.LeaderAxis"/>).</summary>
            internal Axis LinkedAxis { get { return _LockElement.LeaderAxis; } }

            /// <summary>Channel (path) of the locked axis (<see cref="MachineElementBase.PathNumber"/> of <see cref="LockElement.FollowerAxis"/>).</summary>
            internal int ChannelIndex { get { return _LockElement.FollowerAxis.PathNumber; } }
        }

        extension(CodeElement _CodeElement)
        {
            /// <summary>Channel of the code element: not carried by the element.</summary>
            internal int ChannelIndex
            {
                get { throw new NotSupportedException("The target of CodeElement.ChannelIndex is not determined."); }
            }
        }

        extension(GeometryValues _Values)
        {
            /// <summary>Total geometry of the entry (<see cref="GeometryValues.GetGlobalGeometry"/>).</summary>
            internal double Value { get { return _Values.GetGlobalGeometry(); } }

            /// <summary>Type of the axis of the entry: not carried by the entry.</summary>
            internal EnumAxisType AxisType
            {
                get { throw new NotSupportedException("The target of GeometryValues.AxisType is not determined."); }
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>Type of the axis (<see cref="Axis.Type"/>).</summary>
            internal EnumAxisType AxisType { get { return _Axis.Type; } }

            /// <summary>Rotation direction of the axis as a vector (<see cref="Axis.RotaryAxisDirection"/>).</summary>
            internal Vector3D Orientation
            {
                get
                {
                    List<double> l_Direction = _Axis.RotaryAxisDirection;
                    return new Vector3D(l_Direction[0], l_Direction[1], l_Direction[2]);
                }
            }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>Length of the tool (<see cref="ToolInformation.Length1"/>).</summary>
            internal double Length { get { return _Tool.Length1; } }
        }

        extension(Channel _Channel)
        {
            /// <summary>Position calculators of the channel (<see cref="Channel.Positions"/>).</summary>
            internal List<PositionCalculator> Calculators { get { return _Channel.Positions; } }
        }

        extension(PositionCalculator _Calculator)
        {
            /// <summary>Number of the calculator, which tools refer to (<see cref="PositionCalculator.Number"/>).</summary>
            internal int ToolIndex { get { return _Calculator.Number; } }

            /// <summary>Usual name of the rotary axis of the calculator (<see cref="PositionCalculator.RotaryAxisUsualName"/>).</summary>
            internal string AxisName { get { return _Calculator.RotaryAxisUsualName; } }

            /// <summary>The calculator is bound to tools: not carried by the calculator.</summary>
            internal bool IsToolBased
            {
                get { throw new NotSupportedException("The target of PositionCalculator.IsToolBased is not determined."); }
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Initialisation of function instances from their code element.</summary>
    internal static class InterpretationUtils
    {
        /// <summary>Binds the function to the code element it was parsed from (<see cref="SimpleFunction.SetFunctionCodeElement"/>).</summary>
        internal static void InitializeFunctionFromCodeElement(SimpleFunction _Function, CodeElement _CodeElement)
        {
            _Function.SetFunctionCodeElement(_CodeElement);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Rotating head that orients the tool: the channel it belongs to, its rotary register and angle.</summary>
    public class OrientationHead
    {
        /// <summary>Channel the head belongs to.</summary>
        public int ChannelIndex { get; set; }

        /// <summary>Register of the rotary axis of the head.</summary>
        public AxisRegister RotationRegister { get; set; }

        /// <summary>Angle of the head, in degrees.</summary>
        public double Angle { get; set; }

        /// <summary>Rotation by the angle (degrees) about the axis.</summary>
        public Matrix3D GetRotationMatrix(Vector3D _Axis, double _Angle)
        {
            Matrix3D l_Matrix = Matrix3D.Identity;
            l_Matrix.Rotate(new Quaternion(_Axis, _Angle));
            return l_Matrix;
        }
    }

    /// <summary>State of the position calculator of a rotary axis: its centre and the last angle it was applied at.</summary>
    public class AxisRegisterCalculator
    {
        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public double LastAngle { get; set; }
    }

    public partial class AxisRegister
    {
        /// <summary>Position calculator of the axis.</summary>
        public AxisRegisterCalculator Calculator { get; set; } = new AxisRegisterCalculator();

        /// <summary>Position of the axis (<see cref="ActualValue"/>).</summary>
        public IAxisCoordinateValue ActualPosition
        {
            get { return this.ActualValue; }
        }
    }

    public partial class ActiveToolValue
    {
        /// <summary>Tool number (<see cref="ActiveToolNumber"/>).</summary>
        public int PostCodeTool
        {
            get { return this.ActiveToolNumber; }
            set { this.ActiveToolNumber = value; }
        }

        /// <summary>Geometry (corrector) number (<see cref="ActiveGeometry"/>).</summary>
        public int PostCodeGeometry
        {
            get { return this.ActiveGeometry; }
            set { this.ActiveGeometry = value; }
        }
    }

    public partial class InterpretationDataChannel
    {
        /// <summary>First usable axis of the given type (<see cref="Axis.Type"/>), or null.</summary>
        public Tuple<int, Axis> GetAxisByType(EnumAxisType _Type)
        {
            return this.UsableAxes.Select(_Pair => _Pair.Value).FirstOrDefault(_Value => _Value.Item2.Type == _Type);
        }
    }

    public partial class InterpretationDataGeneral
    {
        /// <summary>The interpretation space: this state, whose channels the tool selection walks.</summary>
        public InterpretationDataGeneral InterpretationSpace
        {
            get { return this; }
        }

        /// <summary>Spindle each channel uses with each tool, by tool key then channel.</summary>
        public Dictionary<int, Dictionary<int, int>> ToolChannelMap { get; } = new Dictionary<int, Dictionary<int, int>>();

        /// <summary>Spindle selected on the channel (<see cref="InterpretationDataChannel.SelectedSpindle"/>).</summary>
        public int GetChannelSpindle(int _Channel)
        {
            return this.Channels[_Channel].SelectedSpindle;
        }

        /// <summary>Rotating head that orients the tool, or null when the machine has none.</summary>
        public OrientationHead OrientationHead { get; set; }
    }
}
