using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    /// <summary>
    /// Names under which the macros build an interpreter exception and tie it to the code element,
    /// block or function it comes from.
    /// </summary>
    public partial class InterpreterException
    {
        /// <summary>New exception with the given message key and values.</summary>
        public static InterpreterException Create(string _Message, object[] _Values)
        {
            return new InterpreterException(_Message, _Values);
        }

        /// <summary><see cref="SetSource"/> under the name the macros use.</summary>
        public void AddRelatedCodeElement(CodeElement _CodeElement)
        {
            this.SetSource(_CodeElement);
        }

        /// <summary><see cref="SetSource"/> under the name the macros use.</summary>
        public void SetConflictingCodeElement(CodeElement _CodeElement)
        {
            this.SetSource(_CodeElement);
        }

        /// <summary><see cref="SetSource"/> under the name the macros use.</summary>
        public void SetFunction(CodeElement _CodeElement)
        {
            this.SetSource(_CodeElement);
        }

        /// <summary><see cref="SetSource"/> under the name the macros use.</summary>
        public void AssignExpressionElement(CodeElement _CodeElement)
        {
            this.SetSource(_CodeElement);
        }

        /// <summary><see cref="SetSource"/> under the name the macros use.</summary>
        public void SetAvailableReferenceCodElement(CodeElement _CodeElement)
        {
            this.SetSource(_CodeElement);
        }

        /// <summary>Ties the exception to the code element of the function that raised it.</summary>
        public void AddFunction(SimpleFunction _Function)
        {
            this.SetSource(_Function.CodeElement);
            this.FunctionId = _Function.GetType().Name;
        }

        /// <summary>Ties the exception to the block it was raised in.</summary>
        public void ProcessInformation(Block _Block)
        {
            this.Block = _Block;
        }

        /// <summary>Records the type of the function that raised the exception (<see cref="FunctionId"/>).</summary>
        public void CreateExceptionData(Type _FunctionType)
        {
            this.FunctionId = _FunctionType.Name;
        }
    }
}
