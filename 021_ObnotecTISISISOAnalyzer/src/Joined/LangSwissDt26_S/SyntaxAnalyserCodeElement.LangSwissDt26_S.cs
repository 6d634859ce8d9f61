// What the SwissDT26-NCE decoders read and set on a syntax element.
// Throwing members (target not determined): GetSearchedElementCode, Flags.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Whether the element is still to be interpreted (not yet handled by a decoder).</summary>
        public bool LexemeToInterpret { get { return !this.Processed; } set { this.Processed = !value; } }

        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CodeRow { get { return this.CodeElement; } }

        /// <summary>The language element code the dialect gave the element (DisabledFunction once a decoder consumed it).</summary>
        public int EnumeratedElementCode { get; set; }

        /// <summary><see cref="EnumeratedElementCode"/>.</summary>
        public int GetEnumeratedElementCode() { return this.EnumeratedElementCode; }

        /// <summary>Whether the element's value is written with a minus sign.</summary>
        public bool IsNegative() { return this.CodeElement.Value.Value.TrimStart().StartsWith("-"); }

        public int GetSearchedElementCode() { throw new NotSupportedException("SyntaxAnalyserCodeElement.GetSearchedElementCode: target not determined"); }

        /// <summary>The element's data as the SwissDT26NCE_SISO G5x decoder reads its flags.</summary>
        public SyntaxAnalyserCodeElement CodeElementData { get { return this; } }

        public int Flags { get { throw new NotSupportedException("SyntaxAnalyserCodeElement.Flags: target not determined"); } }
    }

    /// <summary>
    /// An element the SwissDT26NCE_SISO G907 decoder reads as an address code: <see cref="CodeType"/> is the code element it
    /// reads the parameter from, <see cref="isConsumed"/> marks it as handled.
    /// </summary>
    public class SyntaxAnalyserAddressCode : SyntaxAnalyserCodeElement
    {
        public CodeElement CodeType { get { return this.CodeElement; } }

        public bool isConsumed { get { return this.Processed; } set { this.Processed = value; } }
    }
}
