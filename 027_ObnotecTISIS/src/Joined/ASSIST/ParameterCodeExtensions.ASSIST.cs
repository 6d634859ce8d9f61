// The EvoDECO axis management assistant reads a parameter's code as Code.CodeProgramming (the code as it is
// programmed); the parameter's Code is that programmed text itself. The coolant assistants read a function
// parameter's name as PropertyName (its ParameterName).
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    internal static class ParameterCodeExtensions
    {
        extension(string _Code)
        {
            /// <summary>The code as it is programmed.</summary>
            internal string CodeProgramming
            {
                get { return _Code; }
            }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>The name of the function parameter (ParameterName).</summary>
            internal string PropertyName
            {
                get { return _Parameter.ParameterName; }
            }
        }
    }
}
