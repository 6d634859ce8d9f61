using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The exporter and the function classes name the name of a function parameter (Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter) by another name than it declares.
    /// </summary>
    internal static class FunctionParameterNames
    {
        extension(FunctionParameter _Parameter)
        {
            /// <summary><see cref="ParameterName"/> under the name the functions use.</summary>
            internal string Name
            {
                get { return _Parameter.ParameterName; }
            }
        }
    }
}
