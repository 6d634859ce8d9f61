// Members the SwissDT38.5 and SwissDECO36TB_10 decoders call on a code element (SwissDT38.5-ISO-A.cs, SwissDT38.5_ISO_A.cs,
// SwissDT38_5ISO_A.DecodeG800Function.cs, SwissDT38_5ISO_A.DecodeG960AndG900.cs, SwissDeco36TB_10_ISOLanguage10.cs).
using System;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        private SyntaxAnalyserCodeElementState m_StateManager;

        /// <summary>Whether the element's address is the given word.</summary>
        public bool ValueIs(string _Word) { return this.CodeElement.Key.Value == _Word; }

        /// <summary>Marks the element as interpreted, unless the selection is made for non-selectable token classes.</summary>
        public void Select(bool nonSelectableTokenClasses)
        {
            if (!nonSelectableTokenClasses)
            {
                this.Processed = true;
            }
        }

        /// <summary>The value of the function word the element holds.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement FunctionValue { get { return this.CodeElement; } }

        /// <summary>Whether the element's address is the given axis letter.</summary>
        public bool IsAssignedAxis(Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.AxisToken _Axis) { return this.CodeElement.Key.Value == _Axis.ToString(); }

        /// <summary>The state flags the decoders keep on the element.</summary>
        public SyntaxAnalyserCodeElementState StateManager
        {
            get
            {
                if (this.m_StateManager == null)
                {
                    this.m_StateManager = new SyntaxAnalyserCodeElementState();
                }
                return this.m_StateManager;
            }
        }

        /// <summary>The identifier of the address group of the element: not determined.</summary>
        public int ByGroupIdentifier { get { throw new NotSupportedException("SyntaxAnalyserCodeElement.ByGroupIdentifier: target not determined"); } }
    }

    /// <summary>State flags of a code element.</summary>
    public class SyntaxAnalyserCodeElementState
    {
        /// <summary>Whether the element is still read as a variable.</summary>
        public bool IsVariable { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>The axis letters a G925 block of the SwissDECO36TB_10 dialect names (SwissDeco36TB_10_ISOLanguage10.cs).</summary>
    public enum AxisToken
    {
        A,
        A1,
        B,
        C,
        D,
        E,
        F,
        U,
        U1,
        V,
        W,
    }
}
