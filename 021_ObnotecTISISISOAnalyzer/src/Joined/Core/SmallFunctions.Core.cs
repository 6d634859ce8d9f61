using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

// Members the smaller function classes of the core closure call under names their classes do not declare.
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    /// <summary>Stand-in for the texts of the chips removal functions, which are not part of the source: every read throws NotSupportedException.</summary>
    internal static class ChipsRemovalTexts
    {
        internal static string ISOAnalyzerG928_RemoveChipsFacingDescription { get { throw new NotSupportedException("Resource ISOAnalyzerG928_RemoveChipsFacingDescription is not available."); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>Named constants of the linear moves; their values are not part of the source, so every read throws.</summary>
    internal static class Constants
    {
        /// <summary>Message: the coordinates of a GODEL move mix absolute and centre forms (hidden text).</summary>
        internal static string GODEL_Coordinates_Mixing { get { throw new NotSupportedException("Constants.GODEL_Coordinates_Mixing is not available."); } }

        /// <summary>Message: the coordinates of a GODEL move are not given (hidden text).</summary>
        internal static string GODEL_Coordinates_Not_Informed { get { throw new NotSupportedException("Constants.GODEL_Coordinates_Not_Informed is not available."); } }

        /// <summary>Message: the coordinates of a GODEL move are incomplete (hidden text).</summary>
        internal static string GODEL_Coordinates_Incomplete { get { throw new NotSupportedException("Constants.GODEL_Coordinates_Incomplete is not available."); } }

        /// <summary>New computed coordinate of an axis word of a function, tied to the function's code element.</summary>
        internal static Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> CreateCoordinate(string _Name, double _Value, SimpleFunction _Function)
        {
            return new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(_Name, _Value, _Function.CodeElement);
        }

        internal static class ChannelCodes
        {
            internal static int PhysicalSpace { get { throw new NotSupportedException("Constants.ChannelCodes.PhysicalSpace is not available."); } }
        }
    }

    /// <summary>Stand-in for the exception texts of the linear moves, which are not part of the source: every read throws NotSupportedException.</summary>
    internal static class Exceptions
    {
        internal static string X0_VALUE_ERROR { get { throw new NotSupportedException("Resource X0_VALUE_ERROR is not available."); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    public abstract partial class LinearMoveFunction
    {
        /// <summary>The move computes its axis values from centre points (the angle form); its flag tells whether it did.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> ComputedAxis { get; set; } = new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>(nameof(ComputedAxis));

        /// <summary>Second coordinate programmed with the angle form; null when not given.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double> ParameterY { get; set; }

        /// <summary>Records the move as the function the channel is computing (<see cref="InterpretationDataChannel.FunctionInstance"/>).</summary>
        public void RegisterInChannel(InterpretationDataChannel _Channel)
        {
            _Channel.FunctionInstance = this;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    public partial class InterpreterResult
    {
        /// <summary>Errors of a result (<see cref="Errors"/>).</summary>
        public static List<InterpreterException> GetExceptions(InterpreterResult _Result)
        {
            return _Result.Errors;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class InterpretationDataChannel
    {
        /// <summary>Makes the channel the selected one (<see cref="Selected"/>).</summary>
        public void Activate()
        {
            this.Selected = true;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Creates the parameter lists of the interpreter's messages.</summary>
    internal static class InterpreterExceptionCreator
    {
        /// <summary>New, empty list of message parameters.</summary>
        internal static List<object> ListMessageParams()
        {
            return new List<object>();
        }
    }

    /// <summary>Names the function classes use on the axis registers.</summary>
    internal static class FunctionRegisterNames
    {
        extension(AxisRegister _Register)
        {
            /// <summary>Moves the register to an absolute coordinate on a channel (<see cref="AxisRegister.SetAbsoluteCoordinate"/>).</summary>
            internal void SetPosition(double _Coordinate, InterpretationDataChannel _Channel) { _Register.SetAbsoluteCoordinate(_Coordinate, _Channel); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    public partial class SetSpindleRotationSpeedCounterClockWiseMachineAsia
    {
        /// <summary>Index of the spindle the function was programmed for.</summary>
        public int SpindleIndex { get; set; }
    }

    public abstract partial class SetSpindleRotationSpeed
    {
        /// <summary>Converts a programmed rotation speed (rpm) into the unit the spindle movement uses: not in the source.</summary>
        protected double ConvertRotationSpeedFunction(InterpretationDataGeneral _InterpretationData, object _CodeElement, double _Speed)
        {
            throw new NotSupportedException("SetSpindleRotationSpeed.ConvertRotationSpeedFunction is not in the source.");
        }

        /// <summary>Records the result of the speed function on the interpretation: not in the source.</summary>
        protected void interpreterResult_Result(SimpleFunction _Function, InterpretationDataGeneral _InterpretationData)
        {
            throw new NotSupportedException("SetSpindleRotationSpeed.interpreterResult_Result is not in the source.");
        }
    }
}
