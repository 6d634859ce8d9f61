using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    internal static class SwissNanoCycleNames
    {
        extension(MacroFunctionBase _Cycle)
        {
            /// <summary>Stores a decoded parameter of the cycle under its name (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            public void AddParameterValue(string _Name, FunctionParameter _Parameter)
            {
                global::Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Parameter);
            }
        }
    }
}
