// A whole-number value of a variable, as G920 reads spindle numbers (Int32Value, ToInt32Value, ThreatAsInt32Value).
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Whole-number value; it converts to and from <see cref="int"/>, so it compares as one.</summary>
    public struct Int32Value : IEquatable<Int32Value>
    {
        private readonly int m_Value;

        public Int32Value(int _Value)
        {
            this.m_Value = _Value;
        }

        public static implicit operator Int32Value(int _Value)
        {
            return new Int32Value(_Value);
        }

        public static implicit operator int(Int32Value _Value)
        {
            return _Value.m_Value;
        }

        /// <summary>The value itself.</summary>
        public Int32Value ThreatAsInt32Value()
        {
            return this;
        }

        public bool Equals(Int32Value _Other)
        {
            return this.m_Value == _Other.m_Value;
        }

        public override bool Equals(object _Other)
        {
            return _Other is Int32Value l_Other && this.Equals(l_Other);
        }

        public override int GetHashCode()
        {
            return this.m_Value;
        }

        public override string ToString()
        {
            return this.m_Value.ToString();
        }
    }

    public partial class VariableValue
    {
        /// <summary>The value of the variable as a whole number; the fractional part is truncated.</summary>
        public Int32Value ToInt32Value()
        {
            return new Int32Value((int)this.Value);
        }
    }
}
