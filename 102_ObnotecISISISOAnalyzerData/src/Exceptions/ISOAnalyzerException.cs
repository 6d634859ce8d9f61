/*
 * Abstract base exception for the analyzer that records where a problem arose as a token, code
 * element and block, plus an optional array of values passed with the message. Assigning Token
 * fills CodeElement from that token, and assigning CodeElement fills Block from it, so one
 * assignment sets all three levels.
 */
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Exceptions
{
    public abstract partial class ISOAnalyzerException : Exception
    {
        public ISOAnalyzerException()
        {
        }

        public ISOAnalyzerException(String _Message, Object[] _Values = null) : base(_Message)
        {
            this.Values = _Values;
        }

        private Tokens.Block m_Block;
        private Tokens.CodeElement m_CodeElement;
        private Tokens.Token m_Token;
        private object[] m_Values;

        public Tokens.Block Block { get { return m_Block; } set { m_Block = value; } }
        public Tokens.CodeElement CodeElement
        {
            get { return m_CodeElement; }
            set
            {
                m_CodeElement = value;
                if(m_CodeElement != null)
                    this.Block = m_CodeElement.Block;
            }
        }
        public Tokens.Token Token
        {
            get { return m_Token; }
            set
            {
                // Passing null clears CodeElement, but Block keeps whatever value it held before,
                // because the CodeElement setter only copies a non-null element's block.
                m_Token = value;
                if (m_Token != null)
                    this.CodeElement = m_Token.CodeElement;
                else
                    this.CodeElement = null;
            }
        }

        /// <summary>
        /// Only the constructor sets this, so it stays null when no values are given.
        /// </summary>
        public Object[] Values { get { return m_Values; } private set { m_Values = value; } }
    }
}
