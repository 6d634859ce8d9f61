using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    /// <summary>The parameter checks of the inclined thread milling.</summary>
    public partial class InclinedThreadMilling
    {
        /// <summary>Whether the parameter was programmed.</summary>
        private static bool _IsParameterDefined(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>The names of the parameters, separated by commas, for a message.</summary>
        private static string _GetParameterNumberAsString(List<object> _Parameters)
        {
            return string.Join(", ", _Parameters);
        }

        /// <summary>The exception for a missing or out of range parameter, with the parameter names as its argument.</summary>
        private static InterpreterException _CreateParameterOutOfRangeException(string _Message, string _Parameters)
        {
            return new InterpreterException(_Message, new object[] { _Parameters });
        }
    }
}
