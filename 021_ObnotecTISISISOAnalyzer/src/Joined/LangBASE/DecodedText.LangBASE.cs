using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// A parameter a language decoder keeps on a function that the function does not declare, and that the decoder tests as
    /// text (empty when the block did not give it).
    /// </summary>
    public sealed class DecodedText<T>
    {
        private readonly FunctionParameter<T> parameter;

        private DecodedText(FunctionParameter<T> _Parameter) { this.parameter = _Parameter; }

        /// <summary>The parameter read from the block.</summary>
        public FunctionParameter<T> Parameter { get { return this.parameter; } }

        public static implicit operator DecodedText<T>(FunctionParameter<T> _Parameter) { return new DecodedText<T>(_Parameter); }

        /// <summary>The text of the value; null when the parameter holds none.</summary>
        public static implicit operator string(DecodedText<T> _Value)
        {
            return _Value == null || _Value.parameter == null || !_Value.parameter.HasValue ? null : System.Convert.ToString(_Value.parameter.Value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
