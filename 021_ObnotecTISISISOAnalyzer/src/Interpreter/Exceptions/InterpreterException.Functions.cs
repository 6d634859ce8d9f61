using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    /// <summary>
    /// Names under which the function classes fill the exception declared in InterpreterException.cs and ISOAnalyzerException (code element, line, message and its values), and the few values they keep on it that it does not declare.
    /// </summary>
    public partial class InterpreterException
    {
        /// <summary>Under the name the functions use.</summary>
        public void SetSource(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetParameterElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Under the name the functions use.</summary>
        public void AddParameter(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SourceInformation(int _LineNumber)
        {
            this.LineNumber = _LineNumber;
        }

        /// <summary>Under the name the functions use.</summary>
        public void UpdateLineNumber(int _LineNumber)
        {
            this.LineNumber = _LineNumber;
        }

        /// <summary><see cref="Message"/> under the name the functions use.</summary>
        public string MessageKey
        {
            get { return this.Message; }
        }

        /// <summary><see cref="Values"/> under the name the functions use.</summary>
        public object[] MessageParameters
        {
            get { return this.Values; }
        }

        /// <summary>Turns the message values into their texts.</summary>
        public static object[] ConvertParametersToString(List<object> _Parameters)
        {
            return _Parameters.Select(p => (object)(p == null ? null : p.ToString())).ToArray();
        }

        /// <summary>Identifier of the function that raised the exception.</summary>
        public string FunctionId { get; set; }

        /// <summary>Further message arguments added after the exception was created.</summary>
        public List<object> MessageArguments { get; set; } = new List<object>();

        /// <summary>Under the name the functions use.</summary>
        public void AddMessageArguments(string _Argument)
        {
            this.MessageArguments.Add(_Argument);
        }
    }
}
