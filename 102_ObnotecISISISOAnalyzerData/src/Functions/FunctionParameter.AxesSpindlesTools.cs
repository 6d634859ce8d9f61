namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    /// <summary>Value of the parameter read by a cast, as the analyzer's functions do.</summary>
    public partial class FunctionParameter<T>
    {
        /// <summary>Value of the parameter (<see cref="Value"/>).</summary>
        public static explicit operator T(FunctionParameter<T> _Parameter)
        {
            return _Parameter.Value;
        }
    }
}
