using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    public abstract partial class MoveFunction
    {
        /// <summary>Position in the program of the function the exceptions it raises point to.</summary>
        public int BeginPosition { get; set; }
    }

    /// <summary>Hidden texts of the error messages of the moves; the packed data is not part of the source, so every read throws.</summary>
    internal static class ErrorsMessages
    {
        internal static string GetErrorMessage(int _Id)
        {
            throw new NotSupportedException("Packed string " + _Id + " is not available.");
        }
    }

    /// <summary>Named numeric limits of the moves; their values are not part of the source, so every read throws.</summary>
    internal static class Maths
    {
        internal static double SMALL_VALUE { get { throw new NotSupportedException("Maths.SMALL_VALUE is not available."); } }

        internal static double LARGE_VALUE { get { throw new NotSupportedException("Maths.LARGE_VALUE is not available."); } }
    }

    /// <summary>Conversion of the register position of an axis (MoveFunction.MaterialSpindleAndAxisMovement.cs); not in the source.</summary>
    internal static class MFirst
    {
        internal static double From(double _Value) { throw new NotSupportedException("MFirst.From is not in the source."); }
    }

    /// <summary>Conversion of the end of a segment (MoveFunction.MaterialSpindleAndAxisMovement.cs); not in the source.</summary>
    internal static class MEnd
    {
        internal static double From(double _Value) { throw new NotSupportedException("MEnd.From is not in the source."); }
    }

    /// <summary>Names the move functions use on the data model; each joins the declared member.</summary>
    internal static class MoveFunctionNames
    {
        extension(string _Text)
        {
            /// <summary>The texts are equal, whatever their case.</summary>
            internal bool UpperCaseEquals(string _Other) { return string.Equals(_Text, _Other, StringComparison.OrdinalIgnoreCase); }
        }

        extension(EnumSpindleMode)
        {
            /// <summary>Spindle turning in speed: <see cref="EnumSpindleMode.Speed"/>.</summary>
            internal static EnumSpindleMode Rotating { get { return EnumSpindleMode.Speed; } }

            /// <summary>Spindle turning in speed, synchronised: <see cref="EnumSpindleMode.Speed"/>.</summary>
            internal static EnumSpindleMode RotatingSynchro { get { return EnumSpindleMode.Speed; } }
        }

        extension(SpindleRegister _Register)
        {
            /// <summary>Number of the spindle (<see cref="Spindle.Number"/>).</summary>
            internal int Number { get { return _Register.Spindle.Number; } }

            /// <summary>Radius of the work piece on the spindle (<see cref="SpindleRegister.PartRadius"/>).</summary>
            internal double WorkPieceWorkingRadius { get { return _Register.PartRadius; } }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Usable axis of the channel whose axis belongs to the spindle of a number.</summary>
            internal Tuple<int, Axis> GetSpindleCommunicationAxis(int _SpindleNumber)
            {
                foreach (KeyValuePair<EnumAxisDirection, Tuple<int, Axis>> l_Entry in _Channel.UsableAxes)
                {
                    if (l_Entry.Value.Item2.AssociateSpindle != null && l_Entry.Value.Item2.AssociateSpindle.Number == _SpindleNumber)
                    {
                        return l_Entry.Value;
                    }
                }
                return null;
            }

            /// <summary>Register of the axis of a name on the channel; null when the channel has none.</summary>
            internal AxisRegister GetAxisRegister(string _AxisName)
            {
                return _Channel.AxisRegisters.FirstOrDefault(_Entry => _Entry.Key.Name == _AxisName).Value;
            }

            /// <summary>Sets a machine variable of the channel (<see cref="InterpretationDataChannel.SetGlobalOneChannelVariableValue"/>).</summary>
            internal void SetMachineVariable(VariableValue _Value) { _Channel.SetGlobalOneChannelVariableValue(_Value); }
        }

        extension(VariableValue)
        {
            /// <summary>New variable of a number with a value.</summary>
            internal static VariableValue Create(int _Number, double _Value) { return new VariableValue(_Number, _Value); }
        }

        extension(Movement _Movement)
        {
            /// <summary>Inclined (rotary) plane of the movement (<see cref="Movement.InclinedPlane"/>).</summary>
            internal InclinedPlaneActive RotaryStages { get { return _Movement.InclinedPlane; } }

            /// <summary>Length of the path of the movement (<see cref="Movement.GetCurvLength"/>).</summary>
            internal double Distance { get { return _Movement.GetCurvLength(); } }

            /// <summary>Sets the feed (<see cref="Movement.Feed"/>).</summary>
            internal void SetFeedValue(double _Feed) { _Movement.Feed = _Feed; }

            /// <summary>Sets the feed mode (<see cref="Movement.FeedMode"/>).</summary>
            internal void SetFeedMode(EnumFeedMode _FeedMode) { _Movement.FeedMode = _FeedMode; }

            /// <summary>Code element of the function the movement comes from.</summary>
            internal CodeElement LineOfCode { get { return _Movement.Function != null ? _Movement.Function.CodeElement : null; } }
        }

        extension(ConstantSurfaceSpeedParameter _Parameter)
        {
            /// <summary>Spindle speed keeping the surface speed at a working radius (<see cref="ConstantSurfaceSpeedParameter.CalculateSpindleSpeed"/>, which takes a diameter).</summary>
            internal double ConvertParameterToFeedValue(double _WorkingRadius) { return _Parameter.CalculateSpindleSpeed(2 * _WorkingRadius); }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>Program coordinate of the register (<see cref="AxisRegister.Value"/>).</summary>
            internal double AddressPosition { get { return _Register.Value.ProgramCoordinate; } }
        }

        extension(AxisSegment _Segment)
        {
            /// <summary>End value of the segment (<see cref="AxisSegment.EndValue"/>).</summary>
            internal double End { get { return _Segment.EndValue; } }
        }

        extension(IDictionary<Axis, AxisRegister> _Registers)
        {
            /// <summary>Moves the register of the axis of a direction to an absolute coordinate.</summary>
            internal void SetValuesPosition(EnumAxisDirection _Direction, double _Coordinate)
            {
                AxisRegister l_Register = _Registers.FirstOrDefault(_Entry => _Entry.Key.Direction == _Direction).Value;
                if (l_Register != null)
                {
                    l_Register.SetAbsoluteCoordinate(_Coordinate, null);
                }
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Kind of channel.</summary>
    public enum EnumChannelType
    {
        /// <summary>A main channel.</summary>
        Main,
        /// <summary>A secondary channel.</summary>
        Secondary,
    }

    /// <summary>Settings of a channel the functions read.</summary>
    public class ChannelSettings
    {
        /// <summary>Kind of the channel.</summary>
        public EnumChannelType ChannelType { get; set; }
    }

    public partial class InterpretationDataChannel
    {
        /// <summary>Settings of the channel.</summary>
        public ChannelSettings ChannelSettings { get; set; } = new ChannelSettings();

        /// <summary>Spindle register of the channel; null while the channel has none.</summary>
        public SpindleRegister SpindleRegister { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    /// <summary>A warning of the interpreter: an exception filed as a warning.</summary>
    public class InterpreterWarning : InterpreterException
    {
        public InterpreterWarning(string _Message, object[] _Values) : base(_Message, _Values)
        {
        }
    }

    /// <summary>A calculation gave no valid value (infinite or not a number).</summary>
    public class InterpreterCalculNotValid : InterpreterException
    {
        public InterpreterCalculNotValid(string _Message, Block _Block, object[] _Values) : base(_Message, _Block, _Values)
        {
        }
    }

    public partial class InterpreterException
    {
        /// <summary>Position in the program the exception points to.</summary>
        public int BeginPosition { get; set; }
    }
}

namespace Singletons
{
    internal static partial class StringResources
    {
        internal static string DefaultFeedValue { get { throw new NotSupportedException("Resource DefaultFeedValue is not available."); } }

        internal static string StringsCodingError { get { throw new NotSupportedException("Resource StringsCodingError is not available."); } }

        internal static string StringG94FeedCantBeCalculated { get { throw new NotSupportedException("Resource StringG94FeedCantBeCalculated is not available."); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{

    /// <summary>More names the move functions use on the data model.</summary>
    internal static class MoveFunctionToolAxisNames
    {
        extension(ActiveToolValue _Tool)
        {
            /// <summary>Number of the active tool (<see cref="ActiveToolValue.ActiveToolNumber"/>).</summary>
            internal int Traslation { get { return _Tool.ActiveToolNumber; } }

            /// <summary>Geometry (wear) number of the active tool (<see cref="ActiveToolValue.ActiveGeometry"/>).</summary>
            internal int TraslationWear { get { return _Tool.ActiveGeometry; } }
        }

        extension(Axis _Axis)
        {
            /// <summary>Reference position of the axis in program coordinates (<see cref="Axis.ReferenceProgram"/>).</summary>
            internal double Position { get { return _Axis.ReferenceProgram; } }
        }

        extension(SpindleRegister _Register)
        {
            /// <summary>Name of the rotary axis of the spindle (<see cref="Spindle.AssociateRotaryAxisName"/>).</summary>
            internal string Axis { get { return _Register.Spindle != null ? _Register.Spindle.AssociateRotaryAxisName : null; } }
        }

        extension(CodeElement _CodeElement)
        {
            /// <summary>Text of the code element: its address followed by its value (e.g. G123).</summary>
            internal string Text { get { return _CodeElement.Key.Value + _CodeElement.Value.Value; } }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    public partial class InterpreterException
    {
        /// <summary>Exception without a message.</summary>
        public InterpreterException() : this(string.Empty, null)
        {
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
    public abstract partial class CircularMoveFunction
    {
        /// <summary>Keys of the localized names of the parameters of the circular moves; the texts are hidden.</summary>
        private static class IsoAnalyzerStrings
        {
            internal const string ISOAnalyzerCircularMoveFunctionRadiusName = nameof(ISOAnalyzerCircularMoveFunctionRadiusName);
            internal const string ISOAnalyzerCircularMoveFunctionXCenterCircleCoordinateName = nameof(ISOAnalyzerCircularMoveFunctionXCenterCircleCoordinateName);
            internal const string ISOAnalyzerCircularMoveFunctionYCenterCircleCoordinateName = nameof(ISOAnalyzerCircularMoveFunctionYCenterCircleCoordinateName);
            internal const string ISOAnalyzerCircularMoveFunctionZCenterCircleCoordinateName = nameof(ISOAnalyzerCircularMoveFunctionZCenterCircleCoordinateName);

            /// <summary>Localized text of a key; the texts are not part of the source, so every read throws.</summary>
            internal static string GetString(string _Key)
            {
                throw new NotSupportedException("Resource " + _Key + " is not available.");
            }
        }

        /// <summary>Tool step a suspended circular move resumes with: not in the source.</summary>
        private object ProcessTool(InterpretationDataChannel _InterpretationData)
        {
            throw new NotSupportedException("CircularMoveFunction.ProcessTool is not in the source.");
        }
    }
}

namespace Singletons
{
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

    internal static partial class InstanceHolder10111
    {
        internal static EnumISOPlane Get(InterpretationDataChannel _Channel) { return Invoke(_Channel); }
    }
}
