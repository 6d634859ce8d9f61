// A parameter as the DECO dialects' decoders keep it on a function: the parameter read from the block, a default
// parameter named after its address (written as the address text), or a plain default value the decoder writes itself.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>A parameter a DECO dialect decoded for a function, a default parameter named by its address, or a default value.</summary>
    public sealed class DecodedValue<T>
    {
        public DecodedValue(FunctionParameter<T> _Parameter)
        {
            this.Parameter = _Parameter;
        }

        /// <summary>The parameter; its name is the address it was decoded from (none for a default value).</summary>
        public FunctionParameter<T> Parameter { get; }

        /// <summary>True when the parameter holds a value.</summary>
        public bool HasValue { get { return this.Parameter != null && this.Parameter.HasValue; } }

        public static implicit operator DecodedValue<T>(FunctionParameter<T> _Parameter)
        {
            return _Parameter == null ? null : new DecodedValue<T>(_Parameter);
        }

        /// <summary>A default value written by the decoder, not read from the block.</summary>
        public static implicit operator DecodedValue<T>(T _Value)
        {
            return new DecodedValue<T>(new FunctionParameter<T>(null, _Value));
        }

        /// <summary>A default parameter named after its address, that holds no value.</summary>
        public static implicit operator DecodedValue<T>(string _Address)
        {
            return new DecodedValue<T>(new FunctionParameter<T>(_Address));
        }

        public static implicit operator FunctionParameter<T>(DecodedValue<T> _Value)
        {
            return _Value == null ? null : _Value.Parameter;
        }

        public override string ToString()
        {
            return this.Parameter != null && this.Parameter.HasValue ? this.Parameter.ToString() : string.Empty;
        }
    }
}
