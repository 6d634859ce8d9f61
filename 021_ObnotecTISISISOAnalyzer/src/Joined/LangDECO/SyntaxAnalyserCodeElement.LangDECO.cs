namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>Values the DECO dialects keep on a decoded element that it does not declare.</summary>
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Comma flag of the element, cleared by EvoDECO10ISO_10.DecodeG952Function.cs on the element it read.</summary>
        public bool CommaFlag { get; set; }

        /// <summary>Text of the element's value with its blanks removed (EvoDECO10ISO_10.ApplyAxisSwitchingCodes.cs).</summary>
        public string OriginalCodeWithoutEmptyCharacters
        {
            get
            {
                string l_Text = this.CodeElement != null && this.CodeElement.Value != null ? this.CodeElement.Value.Value : null;
                return l_Text == null ? string.Empty : string.Concat(l_Text.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries));
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>An element given as the values of a syntax error message (SwissDECO36TB_10.cs: <c>new SyntaxException(text, element)</c>).</summary>
        public static implicit operator object[](SyntaxAnalyserCodeElement _Element)
        {
            return new object[] { _Element };
        }
    }
}
