// How the PTO M14x decoder (PtoLanguageBase.DecodeM14xPTOFunction.cs) makes a syntax error and names the element it is about.
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions
{
    public partial class SyntaxException
    {
        /// <summary>A syntax error with the given message and message values.</summary>
        public static SyntaxException CreateInstance(string _Message, object[] _Values) { return new SyntaxException(_Message, _Values); }

        /// <summary>Adds an element the error is about (<see cref="CodeElements"/>).</summary>
        public void AddComponent(CodeElement _Element) { this.CodeElements.Add(_Element); }
    }
}
