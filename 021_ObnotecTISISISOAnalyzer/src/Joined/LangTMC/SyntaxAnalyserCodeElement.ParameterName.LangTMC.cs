namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>Names under which the TMC base-language decoders (TMCISOLanguageBase.DecodeG935Function.cs, .DecodeG961Function.cs) read a decoded word.</summary>
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Name of the parameter the word gives: the address (key) text of the wrapped code element.</summary>
        public string FunctionParameterName { get { return this.CodeElement.Key.Value; } }

        /// <summary>Whether the word's value is an expression, to be interpreted when the program runs (<see cref="IsWordValueExpression"/>).</summary>
        public bool ToInterpreted { get { return this.IsWordValueExpression; } }
    }
}
