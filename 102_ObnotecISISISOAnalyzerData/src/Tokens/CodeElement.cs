/*
 * Pairs a key token with a value token, each linked back to this element, and tags the pair with a
 * type that defaults to Code. Equality looks only at the key text and the type, which is also how
 * Block compares its elements.
 */
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Tokens
{
    public partial class CodeElement
    {
        public CodeElement()
        {
            this.Key = new Token();
            // Each token is given a reference back to the element that owns it.
            this.Key.CodeElement = this;

            this.Value = new Token();
            this.Value.CodeElement = this;

            Type = EnumCodeElementType.Code;
        }

        public Token Key { get; set; }

        public Token Value { get; set; }

        public Block Block { get; set; }

        public EnumCodeElementType Type { get; set; }

        public override string ToString()
        {
            return string.Format("{0}:{1}", this.Key.Value, this.Value.Value);
        }

        public override bool Equals(object obj)
        {
            if (obj != null && this.GetType().Equals(obj.GetType()))
            {
                CodeElement element = (CodeElement)obj;
                // The value token is not compared, so two elements that differ only in their value
                // count as equal.
                if (!this.Key.Value.Equals(element.Key.Value) ||
                    this.Type != element.Type)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
    }
}
