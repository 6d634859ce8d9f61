using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    /// <summary>
    /// Forms in which the move, mode and locking functions create an error that InterpreterException.cs does not declare.
    /// </summary>
    public partial class InterpreterException
    {
        /// <summary>Error given by its message number (text read with <see cref="StringResources.GetMessage"/>).</summary>
        public InterpreterException(int _MessageId, List<object> _Values)
            : this(StringResources.GetMessage(_MessageId), _Values != null ? _Values.ToArray() : null)
        {
        }

        /// <summary>Error with a detail text, raised by a function (placed at its code element).</summary>
        public InterpreterException(string _Message, string _Detail, SimpleFunction _Function)
            : this(_Message, new object[] { _Detail })
        {
            if (_Function != null)
                this.CodeElement = _Function.CodeElement;
        }
    }
}
