using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.ISIS.ISOAnalyzer
{
    /// <summary>
    /// Helpers the groove cycles call as ISIS.ISOAnalyzer.Global: whether a parameter was given, the
    /// register of an axis, and the code element an exception comes from.
    /// </summary>
    internal static class Global
    {
        /// <summary>True when the parameter was given in the block (<see cref="FunctionParameter.HasValue"/>).</summary>
        internal static bool IsMemberDefined(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Register of the axis of the given direction in the given channel (<see cref="InterpretationDataGeneral.GetAxisRegister(int, EnumAxisDirection)"/>).</summary>
        internal static AxisRegister FindAxisRegister(InterpretationDataGeneral _InterpretationData, int _Channel, EnumAxisDirection _Direction)
        {
            return _InterpretationData.GetAxisRegister(_Channel, _Direction);
        }

        /// <summary>Ties the exception to the code element it comes from (<see cref="InterpreterException.SetSource"/>).</summary>
        internal static void AddCallStackInformation(InterpreterException _Exception, CodeElement _CodeElement)
        {
            _Exception.SetSource(_CodeElement);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    /// <summary>
    /// Helpers the drilling cycles build their exceptions with.
    /// </summary>
    internal static class ExceptionsHelper
    {
        /// <summary>New exception with the given message key and values.</summary>
        internal static InterpreterException GetInterpretationDataException(string _Message, object[] _Values)
        {
            return new InterpreterException(_Message, _Values);
        }

        /// <summary>Code element of the function the exception is raised for.</summary>
        internal static CodeElement GetConflictingCodeElement(SimpleFunction _Function)
        {
            return _Function.CodeElement;
        }
    }

    /// <summary>
    /// Exception raised when a mandatory parameter of a function is missing: the missing-parameter
    /// message with the parameter's name, tied to the function.
    /// </summary>
    public class FunctionParameterMandatoryException : InterpreterException
    {
        public FunctionParameterMandatoryException(string _ParameterName, SimpleFunction _Function)
            : base(Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources.MissingFunctionParameter, new object[] { _ParameterName })
        {
            this.AddFunction(_Function);
        }
    }

    public partial class InterpreterException
    {
        /// <summary><see cref="SourceInformation"/> under the name the drilling cycles use.</summary>
        public void SetInterpretationPartIndexIfIsSetException(int _LineNumber)
        {
            this.SourceInformation(_LineNumber);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>
    /// Values of the activation parameter of the oscillation chip breaker (G939).
    /// </summary>
    public enum EnumOscilationChipBreakersActions
    {
        OFF,
        ON
    }
}
