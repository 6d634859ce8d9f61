using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>
    /// Names under which the constant surface speed decoder (ISOLanguageBase.DecodeConstantSurfaceSpeedFunctionON.cs) reads a parsed element: its code as
    /// written, its value expression and whether another decoder has already consumed it.
    /// </summary>
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Code of the element as written in the program, address and value together (for example "G96"): <see cref="ElementContent"/>.</summary>
        public string SyntaxCode { get { return this.ElementContent; } }

        /// <summary>Parts of the element's definition by kind: its value (<see cref="FunctionDefinitionParameter.VALUE_KEY"/>) is the value expression of the wrapped code element.</summary>
        public IReadOnlyDictionary<FunctionDefinitionParameter, object> DefinitionParameter
        {
            get
            {
                return new Dictionary<FunctionDefinitionParameter, object> { { FunctionDefinitionParameter.VALUE_KEY, new AnalyzedExpresion(this.CodeElement) } };
            }
        }

        /// <summary>
        /// <see cref="Processed"/> as the decoder's parity: <see cref="FunctionParity.Even"/> for an element already consumed,
        /// <see cref="FunctionParity.Odd"/> for one still free.
        /// </summary>
        public FunctionParity ValueFunctionOptionParity
        {
            get { return this.Processed ? FunctionParity.Even : FunctionParity.Odd; }
            set { this.Processed = value == FunctionParity.Even; }
        }
    }

    /// <summary>Whether a decoder has consumed an element (<see cref="SyntaxAnalyserCodeElement.ValueFunctionOptionParity"/>).</summary>
    public enum FunctionParity
    {
        /// <summary>Not consumed yet.</summary>
        Odd,
        /// <summary>Consumed.</summary>
        Even
    }

    /// <summary>Parts of an element's definition (<see cref="SyntaxAnalyserCodeElement.DefinitionParameter"/>).</summary>
    public enum FunctionDefinitionParameter
    {
        /// <summary>The element's value.</summary>
        VALUE_KEY
    }

    /// <summary>The value expression of a parsed element: the code element a typed parameter is read from.</summary>
    public sealed class AnalyzedExpresion
    {
        public AnalyzedExpresion(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>The code element that holds the expression.</summary>
        public CodeElement CodeElement { get; }
    }
}
