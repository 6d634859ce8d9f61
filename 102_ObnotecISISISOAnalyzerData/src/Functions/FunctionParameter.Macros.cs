namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    public partial class FunctionParameter<T>
    {
        /// <summary>
        /// Parameter of the given name holding the given value, with no code element: the form in which the
        /// analyzer's macros write the axis words of the moves they build.
        /// </summary>
        public FunctionParameter(string _ParameterName, T _Value) : this(_ParameterName, _Value, null)
        {
        }
    }
}
