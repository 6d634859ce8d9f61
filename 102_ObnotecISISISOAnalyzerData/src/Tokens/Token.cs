using System;
namespace Obnotec.ISIS.ISOAnalyzer.Data.Tokens
{
    /// <summary>
    /// Token of the nc code.
    /// </summary>
    public class Token
    {
        // Fields
        private int length;
        private int offset;
        private string value;
        private EnumTokenType type;
        private CodeElement codeElement;

        // Constructors
        public Token()
        {
            this.length = 0;
            this.offset = 0;
            // Value starts empty and not null, so callers can read it before any assignment.
            this.value = string.Empty;
            // A new token stays Unidentified until a type is set; the code element stays null.
            this.type = EnumTokenType.Unidentified;
        }

        // Properties
        /// <summary>
        /// Gets or sets the length of the string value.
        /// </summary>
        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// Gets or sets the offset of the start of the string value.
        /// </summary>
        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        /// <summary>
        /// Gets or sets the string value of the token.
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Gets or sets the type of the token.
        /// </summary>
        public EnumTokenType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets the associated code element.
        /// </summary>
        public CodeElement CodeElement
        {
            get { return codeElement; }
            set { codeElement = value; }
        }
    }
}
