// Names under which the DECO dialects give a syntax error the element it is about (EvoDECO2032PTO_10, SwissDECO36_9,
// EvoDECO16BPTO_11): each is the exception's CodeElement.
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

    public partial class SyntaxException
    {
        /// <summary>The element the warning is about (<see cref="ISOAnalyzerException.CodeElement"/>).</summary>
        public CodeElement AdditionalInformation
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>The element the error is about (<see cref="ISOAnalyzerException.CodeElement"/>; EvoDECO16BPTO_11.cs).</summary>
        public CodeElement CodeElementId
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>The element the error is about (<see cref="ISOAnalyzerException.CodeElement"/>; SwissDECO36_9.cs).</summary>
        public CodeElement Value
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }
    }
}
